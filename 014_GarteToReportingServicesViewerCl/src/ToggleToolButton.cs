/*
 * Adds two dependency properties, DisabledContent and TooltipText, to a toggle button so templates
 * and bindings can use them. It adds no behaviour beyond the base ToggleButton.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class ToggleToolButton : ToggleButton
    {
        /// <summary>
        /// Registered with no metadata, so its default value is null.
        /// </summary>
        public static readonly DependencyProperty DisabledContentProperty =
            DependencyProperty.Register("DisabledContent", typeof(object), typeof(ToggleToolButton), null);

        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty TooltipTextProperty =
            DependencyProperty.Register("TooltipText", typeof (string), typeof (ToggleToolButton), new PropertyMetadata(""));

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
        public ToggleToolButton()
        {}
    }
}
