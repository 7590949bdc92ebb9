/*
 * Button with extra dependency properties for its style to bind: DisabledContent, TooltipText
 * (empty by default) and ProcessingAnimationVisibility, whose callback disables the element while
 * the value is Visible. PerformClick lets code trigger the same handling as a user click.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;


namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class ToolButton : Button
    {
        #region DisabledContent Dependency Property
        /// <summary>
        /// There is no default and no change callback; the value is only stored for the template to
        /// use.
        /// </summary>
        public static readonly DependencyProperty DisabledContentProperty = DependencyProperty.Register(
            "DisabledContent", 
            typeof (object), 
            typeof (ToolButton), 
            null);
        public object DisabledContent
        {
            get { return GetValue(DisabledContentProperty); }
            set { SetValue(DisabledContentProperty, value); }
        }
        #endregion
        #region TooltipText Dependency Property

        public static readonly DependencyProperty TooltipTextProperty =
            DependencyProperty.Register("TooltipText", typeof (string), typeof (ToolButton),
                new PropertyMetadata(""));

        public string TooltipText
        {
            get { return (string) GetValue(TooltipTextProperty); } 
            set { SetValue(TooltipTextProperty, value); }
        }
        #endregion
        #region ProcessingAnimationVisibility Dependency property

        /// <summary>
        ///   Identifieds the <see cref="ProcessingAnimationVisibility">ProcessingAnimationVisibility</see> dependency property
        /// </summary>
        public static readonly DependencyProperty ProcessingAnimationVisibilityProperty
            = DependencyProperty.RegisterAttached("ProcessingAnimationVisibility", typeof (Visibility),
                typeof (ToolButton),
                new PropertyMetadata(Visibility.Hidden,
                    (sender, e) =>
                    {
                        // The property is registered as attached, so the sender may be any
                        // FrameworkElement. Any value other than Visible sets IsEnabled to true,
                        // overriding an earlier false, and the Hidden default never runs this
                        // callback, so IsEnabled starts unchanged.
                        if ((Visibility) e.NewValue == Visibility.Visible)
                            (sender as FrameworkElement).IsEnabled = false;
                        else
                            (sender as FrameworkElement).IsEnabled = true;
                    }));

        /// <summary>
        ///   Gets or sets the visibility of the eclipse processing animation
        /// </summary>
        public Visibility ProcessingAnimationVisibility
        {
            get { return (Visibility) GetValue(ProcessingAnimationVisibilityProperty); }
            set { SetValue(ProcessingAnimationVisibilityProperty, value); }
        }

        #endregion
        /// <summary>
        /// Calls Button.OnClick, which raises Click and runs any bound Command just as a mouse
        /// click would.
        /// </summary>
        public void PerformClick()
        {
            OnClick();
        }
    }
}
