/*
 * Panel button with content for its disabled look, tooltip text, and a processing-animation
 * visibility that also switches the button off while it is visible. PerformClick lets code raise
 * the same click a user would.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace GarteTo.Reporting.WPF.Controls
{
    /// <summary>
    /// Код для кнопок панели
    /// </summary>
    public class ToolButton : System.Windows.Controls.Button
    {
        public static readonly DependencyProperty DisabledContentProperty =
            DependencyProperty.Register("DisabledContent", typeof (Object), typeof (ToolButton), null);

        public static readonly DependencyProperty TooltipTextProperty =
            DependencyProperty.Register("TooltipText", typeof (String), typeof (ToolButton),
                                        new PropertyMetadata(""));

        /// <summary>
        /// Registered as attached, so it can also be set on other elements; the callback disables
        /// whatever FrameworkElement it is set on while the value is Visible.
        /// </summary>
        public static readonly DependencyProperty ProcessingAnimationVisibilityProperty =
            DependencyProperty.RegisterAttached("ProcessingAnimationVisibility", typeof (Visibility),
                                                typeof (ToolButton),
                                                new PropertyMetadata(Visibility.Hidden,
                                                                     OnProcessingAnimationVisibilityChanged));

        public Object DisabledContent
        {
            get { return GetValue(DisabledContentProperty); }
            set { SetValue(DisabledContentProperty, value); }
        }

        public String TooltipText
        {
            get { return (String) GetValue(TooltipTextProperty); }
            set { SetValue(TooltipTextProperty, value); }
        }

        static void OnProcessingAnimationVisibilityChanged(DependencyObject sender,
                                                           DependencyPropertyChangedEventArgs e)
        {
            // Hidden and Collapsed both re-enable the element, overwriting any IsEnabled value set
            // elsewhere.
            if ((Visibility) e.NewValue == Visibility.Visible)
                ((FrameworkElement) sender).IsEnabled = false;
            else
                ((FrameworkElement) sender).IsEnabled = true;
        }

        public Visibility ProcessingAnimationVisibility
        {
            get { return (Visibility) GetValue(ProcessingAnimationVisibilityProperty); }
            set { SetValue(ProcessingAnimationVisibilityProperty, value); }
        }

        public void PerformClick()
        {
            // OnClick raises Click and runs any bound Command, as ButtonBase does for a real
            // click.
            OnClick();
        }

        #region Constructors

        public ToolButton()
        {
        }

        #endregion
    }
}
