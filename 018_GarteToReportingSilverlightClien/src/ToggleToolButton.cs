/*
 * A toggle button with two extra dependency properties, alternate content for the disabled state
 * and tooltip text, for its style to bind to. It adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class ToggleToolButton : ToggleButton
    {
        #region Static fields

        /// <summary>
        /// Registered with no metadata, so DisabledContent is null until set.
        /// </summary>
        public static readonly DependencyProperty DisabledContentProperty =
            DependencyProperty.Register("DisabledContent", typeof (object), typeof (ToggleToolButton), null);

        /// <summary>
        /// TooltipText defaults to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty TooltipTextProperty =
            DependencyProperty.Register("TooltipText", typeof (string), typeof (ToggleToolButton),
                                        new PropertyMetadata(""));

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
