/*
 * Extends ToggleButton with two dependency properties for styling: DisabledContent, registered
 * without metadata so its default is null, and TooltipText, which defaults to an empty string.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class ToggleToolButton : ToggleButton
    {
		public static readonly DependencyProperty DisabledContentProperty =
			DependencyProperty.Register("DisabledContent", typeof(object), typeof(ToggleToolButton), null);

		public static readonly DependencyProperty TooltipTextProperty =
            DependencyProperty.Register("TooltipText", typeof(string), typeof(ToggleToolButton), new PropertyMetadata(""));


		/// <summary>
		/// Both values are stored through the dependency property system, so styles and bindings
		/// can set them like any other property.
		/// </summary>
		public object DisabledContent
		{
			get
			{
				return GetValue(DisabledContentProperty);
			}
			set
			{
				SetValue(DisabledContentProperty, value);
			}
		}

        public string TooltipText
        {
            get
            {
                return (string)GetValue(TooltipTextProperty);
            }
            set
            {
                SetValue(TooltipTextProperty, value);
            }
        }

		
    }
}
