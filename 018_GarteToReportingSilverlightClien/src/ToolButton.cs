/*
 * A button with two extra dependency properties, alternate content for the disabled state and
 * tooltip text, for its style to bind to; it adds no behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class ToolButton : Button
    {
        #region Static fields

        /// <summary>
        /// No default metadata, so DisabledContent reads null until set.
        /// </summary>
        public static readonly DependencyProperty DisabledContentProperty =
            DependencyProperty.Register("DisabledContent", typeof (object), typeof (ToolButton), null);

        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty TooltipTextProperty =
            DependencyProperty.Register("TooltipText", typeof (string), typeof (ToolButton), new PropertyMetadata(""));

        #endregion

        #region GetSet

        public object DisabledContent
        {
            get { return GetValue(DisabledContentProperty); }
            set { SetValue(DisabledContentProperty, value); }
        }

        public string TooltipText
        {
            get { return (string) GetValue(TooltipTextProperty); }
            set { SetValue(TooltipTextProperty, value); }
        }

        #endregion
    }
}
