/*
 * A templated control with a single Text property, empty by default, for its default style's
 * template to display; it has no logic beyond setting its style key.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace GarteTo.WinRT.Viewer.Controls.CustomItems
{
	public sealed class NoReportPresenter : Control
	{
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", 
			typeof(string), 
			typeof(NoReportPresenter),
			new PropertyMetadata(""));

		public NoReportPresenter()
			: base()
		{
			this.DefaultStyleKey = typeof(NoReportPresenter);
		}

		public string Text
		{ 
			get
			{
				return (string)GetValue(TextProperty);
			}
			set
			{
				SetValue(TextProperty,value);
			}
		}
	}
}
