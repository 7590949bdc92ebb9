/*
 * Drives a control's visual states from its focus and pointer events. The constructor hooks six
 * events on the control, and each handler flips one flag and calls UpdateVisualState. That method
 * maps the flags onto "Focused" or "Unfocused" and onto one of "Disabled", "Pressed",
 * "PointerOver" or "Normal". A static helper also mirrors the arrow keys for right-to-left layout.
 */
namespace GarteTo.Controls
{
    using Windows.System;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Input;

    [ExcludeDocumentation]
    public class InteractionHelper
    {
        public static void Activate(Control control)
        {
            // The new instance is not stored anywhere; the handlers attached in its constructor
            // keep it reachable through the control's events.
            new InteractionHelper(control);
        }

        public InteractionHelper(Control control)
        {
            this.Control = control;
            this.UseGroupFocus = true;
            this.UseGroupCommon = true;
            control.GotFocus += new RoutedEventHandler(this.OnGotFocus);
            control.LostFocus += new RoutedEventHandler(this.OnLostFocus);
            control.PointerMoved += new PointerEventHandler(this.OnPointerMoved);
            control.PointerExited += new PointerEventHandler(this.OnPointerExited);
            control.PointerPressed += new PointerEventHandler(this.OnPointerPressed);
            control.PointerReleased += new PointerEventHandler(this.OnPointerReleased);
            // Applies the starting states without transitions before any event has set a flag, so
            // a new control shows "Unfocused" and either "Normal" or "Disabled".
            this.UpdateVisualState(false);
        }

        public Control Control { get; private set; }
        public bool UseGroupFocus { get; set; }
        public bool UseGroupCommon { get; set; }
        public bool IsFocused { get; set; }
        public bool IsPointerOver { get; set; }
        public bool IsPointerPressed { get; set; }

        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            this.IsFocused = true;
            this.UpdateVisualState(true);
        }

        private void OnLostFocus(object sender, RoutedEventArgs e)
        {
            this.IsFocused = false;
            this.UpdateVisualState(true);
        }

        private void OnPointerReleased(object sender, PointerRoutedEventArgs e)
        {
            this.IsPointerPressed = false;
            this.UpdateVisualState(true);
        }

        private void OnPointerPressed(object sender, PointerRoutedEventArgs e)
        {
            this.IsPointerPressed = true;
            this.UpdateVisualState(true);
        }

        private void OnPointerExited(object sender, PointerRoutedEventArgs e)
        {
            this.IsPointerOver = false;
            this.UpdateVisualState(true);
        }

        private void OnPointerMoved(object sender, PointerRoutedEventArgs e)
        {
            // This runs on every move, not only on entry, so the visual state is re-applied
            // repeatedly while the pointer stays over the control.
            this.IsPointerOver = true;
            this.UpdateVisualState(true);
        }

        public void UpdateVisualState(bool useTransitions)
        {
            // The focus group and the common group are set independently, and either can be
            // switched off through UseGroupFocus or UseGroupCommon.
            if (this.UseGroupFocus)
                VisualStateManager.GoToState(this.Control, this.IsFocused ? "Focused" : "Unfocused", useTransitions);
            if (!this.UseGroupCommon)
                return;
            // IsEnabled is read only when this method runs, and it outranks every pointer flag, so
            // a disabled control shows "Disabled" even while pressed.
            if (!this.Control.IsEnabled)
            {
                VisualStateManager.GoToState(this.Control, "Disabled", useTransitions);
            }
            else
            {
                // Pressed wins over PointerOver, so a press with the pointer inside gives
                // "Pressed", and after release with the pointer still inside, "PointerOver"
                // returns.
                if (this.IsPointerPressed)
                    VisualStateManager.GoToState(this.Control, "Pressed", useTransitions);
                else if (this.IsPointerOver)
                    VisualStateManager.GoToState(this.Control, "PointerOver", useTransitions);
                else
                    VisualStateManager.GoToState(this.Control, "Normal", useTransitions);
            }
        }

        public static VirtualKey GetLogicalKey(FlowDirection flowDirection, VirtualKey originalKey)
        {
            var key = originalKey;
            // Only Left and Right are swapped, and only for right-to-left flow; for example, Left
            // in a right-to-left layout returns Right, while Up or Down pass through unchanged.
            if (flowDirection == FlowDirection.RightToLeft)
            {
                switch (originalKey)
                {
                    case VirtualKey.Left:
                        key = VirtualKey.Right;
                        break;
                    case VirtualKey.Right:
                        key = VirtualKey.Left;
                        break;
                }
            }
            return key;
        }
    }
}
