/*
 * A templated control that shows an error caption and text. Text is set from outside, while
 * Caption is filled from LocalizationManager under the key "Common.ServerErrorCaption", with
 * "Server Error" passed alongside.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Windows.Foundation;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.ViewModel;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Controls.Primitives;
using GarteTo.WinRT.Viewer.Commands;
using GarteTo.WinRT.Viewer.Localization;

namespace GarteTo.WinRT.Viewer.Controls.CustomItems
{
	public sealed class ErrorPresenter : Control
	{
		public static readonly DependencyProperty CaptionProperty =
			DependencyProperty.Register("Caption", typeof(string), typeof(ErrorPresenter), null);

		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(ErrorPresenter), null);

		public ErrorPresenter()
			: base()
		{
			DefaultStyleKey = typeof(ErrorPresenter);
		}

		public string Caption
		{
			get
			{
				return (string)GetValue(CaptionProperty);
			}
			set
			{
				SetValue(CaptionProperty, value);
			}
		}

		public string Text
		{
			get
			{
				return (string)GetValue(TextProperty);
			}
			set
			{
				SetValue(TextProperty, value);
			}
		}

		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// Runs on every template application, so any Caption assigned before the template
			// loads is replaced here.
			Caption = LocalizationManager.GetLocalizedString("Common.ServerErrorCaption", "Server Error");
		}
	}
}
