/*
 * Adds the same DisabledContent and TooltipText dependency properties as ToggleToolButton to a
 * button, plus PerformClick to trigger a click from code.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class ToolButton : Button
    {
        /// <summary>
        /// Registered with no metadata, so its default value is null.
        /// </summary>
        public static readonly DependencyProperty DisabledContentProperty =
            DependencyProperty.Register("DisabledContent", typeof(object), typeof(ToolButton), null);

        public static readonly DependencyProperty TooltipTextProperty =
            DependencyProperty.Register("TooltipText", typeof (string), typeof (ToolButton), new PropertyMetadata(""));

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

        /// <summary>
        /// Calls the protected OnClick directly, so the button's click handling runs without any
        /// pointer or keyboard input.
        /// </summary>
        public void PerformClick()
        {
            OnClick();
        }
    }
}
