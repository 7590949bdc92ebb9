/*
 * Toggle button that only carries two values for its style to bind: DisabledContent, an object
 * with no default, and TooltipText, a string that defaults to empty. Neither property has a change
 * callback, so setting one only stores the value, and any visible effect depends on the template
 * applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class ToggleToolButton : ToggleButton
    {
        #region DisabledContent Dependency Property
        public static readonly DependencyProperty
            DisabledContentProperty = DependencyProperty.Register(
            "DisabledContent",
            typeof (object),
            typeof (ToggleToolButton),
            null);

        /// <summary>
        /// Reads return null until a value is set.
        /// </summary>
        public object DisabledContent
        {
            get { return GetValue(DisabledContentProperty); }
            set { this.SetValue(DisabledContentProperty, value); }
        }
        #endregion

        #region TooltipText Dependency Property
        /// <summary>
        /// Identifieds the <see cref="TooltipText">TooltipText</see> dependency property.
        /// </summary>
        public static readonly DependencyProperty TooltipTextProperty =
            DependencyProperty.Register("TooltipText", typeof (string),
                typeof (ToggleToolButton),
                new PropertyMetadata(""));

        public string TooltipText
        {
            get { return (string) GetValue(TooltipTextProperty); }
            set { SetValue(TooltipTextProperty, value); }
        }
        #endregion
    }
}
