/*
 * A templated control that turns a pointer position inside it into XValue and YValue, each clamped
 * to 0 to 1, and moves a template pointer element to show that position. A primary-pointer press
 * captures the pointer and sets the values, moves update them while the drag lasts, and release or
 * cancel ends it. Changes to XValue, YValue or SupportY, and applying the template, reposition the
 * pointer; with SupportY false only the horizontal value follows input and the marker sits at
 * mid-height. The constructor validates a license, and in trial mode the template root is passed
 * to TrialHelper.SetTrialMode.
 */
namespace GarteTo.Controls
{
    using System;
    using GarteTo.Controls.Licensing;
    using GarteTo.WinRT.Framework.Licensing;
    using Windows.Foundation;
    using Windows.UI.Input;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Input;
    using Windows.UI.Xaml.Media;

    [TemplatePart(Name = LayoutRootName, Type = typeof(Grid))]
    [TemplatePart(Name = PointerName, Type = typeof(FrameworkElement))]
    [LicenseOption("Win8UIControls")]
    public class ColorPlane : Control
    {
        #region Constants and Fields

        public static readonly DependencyProperty ColorLineProperty =
            DependencyProperty.Register("ColorLine", typeof(Brush), typeof(ColorPlane), null);

        public static readonly DependencyProperty ColorOverlayProperty =
            DependencyProperty.Register("ColorOverlay", typeof(Brush), typeof(ColorPlane), null);

        /// <summary>
        /// Horizontal position as a fraction of the width, with 0 at the left edge.
        /// </summary>
        public static readonly DependencyProperty XValueProperty =
            DependencyProperty.Register("XValue", typeof(double), typeof(ColorPlane), new PropertyMetadata(0.0, OnXValueChanged));

        /// <summary>
        /// Vertical fraction measured from the bottom: UpdatePosition and UpdateValues both flip
        /// it, so 1 is the top edge.
        /// </summary>
        public static readonly DependencyProperty YValueProperty =
            DependencyProperty.Register("YValue", typeof(double), typeof(ColorPlane), new PropertyMetadata(0.0, OnYValueChanged));

        public static readonly DependencyProperty SupportYProperty =
            DependencyProperty.Register("SupportY", typeof(bool), typeof(ColorPlane), new PropertyMetadata(true, OnSupportYChanged));

        /// <summary>
        /// Shared by all instances: ValidateLicense takes this lock object and receives licenseInfo
        /// by reference.
        /// </summary>
        private static object licenseSyncObject = new Object();
        private static GarteToLicenseInfo licenseInfo;

        private const string LayoutRootName = "LayoutRoot";
        private const string PointerName = "Pointer";

        private Grid layoutRoot;
        private FrameworkElement pointer;
        /// <summary>
        /// Set between a primary press and its release or cancel; moves are ignored outside that
        /// span, and a second press is ignored inside it.
        /// </summary>
        private bool isMouseDown;

        #endregion

        public ColorPlane()
        {
            TrialHelper.ValidateLicense(typeof(ColorPlane), licenseSyncObject, ref licenseInfo);
        }

        #region Public Properties

        public Brush ColorLine
        {
            get { return (Brush)GetValue(ColorLineProperty); }
            set { SetValue(ColorLineProperty, value); }
        }

        public Brush ColorOverlay
        {
            get { return (Brush)GetValue(ColorOverlayProperty); }
            set { SetValue(ColorOverlayProperty, value); }
        }

        public double XValue
        {
            get { return (double)GetValue(XValueProperty); }
            set { SetValue(XValueProperty, value); }
        }

        /// <summary>
        /// Static callback required by the dependency property system; it forwards to the instance
        /// overload.
        /// </summary>
        private static void OnXValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as ColorPlane;
            control.OnXValueChanged((double)e.NewValue, (double)e.OldValue);
        }

        private void OnXValueChanged(double newValue, double oldValue)
        {
            UpdatePosition();
        }


        public double YValue
        {
            get { return (double)GetValue(YValueProperty); }
            set { SetValue(YValueProperty, value); }
        }

        private static void OnYValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as ColorPlane;
            control.OnYValueChanged((double)e.NewValue, (double)e.OldValue);
        }

        private void OnYValueChanged(double newValue, double oldValue)
        {
            UpdatePosition();
        }

        public bool SupportY
        {
            get { return (bool)GetValue(SupportYProperty); }
            set { SetValue(SupportYProperty, value); }
        }

        private static void OnSupportYChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as ColorPlane;
            control.OnSupportYChanged((bool)e.NewValue, (bool)e.OldValue);
        }

        private void OnSupportYChanged(bool newValue, bool oldValue)
        {
            UpdatePosition();
        }

        #endregion

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Either part may be absent; a null pointer makes UpdatePosition do nothing.
            layoutRoot = GetTemplateChild(LayoutRootName) as Grid;
            pointer = GetTemplateChild(PointerName) as FrameworkElement;

            // Value changes made before the template existed found no pointer, so the position is
            // applied here.
            UpdatePosition();

            if (licenseInfo.IsTrial)
            {
                TrialHelper.SetTrialMode(this, layoutRoot);
            }
        }

        /// <summary>
        /// Centers the pointer on the point for the current values; Canvas.Left and Canvas.Top take
        /// effect only when its parent is a Canvas. Example: width 200, XValue 0.25 and a 20-wide
        /// pointer give left 200*0.25-10 = 40.
        /// </summary>
        private void UpdatePosition()
        {
            if (pointer != null)
            {
                Canvas.SetLeft(pointer, ActualWidth * XValue - pointer.ActualWidth / 2.0);

                if (SupportY)
                {
                    // YValue is flipped here: height 100, YValue 0.8 and a 10-high pointer give
                    // top 100*0.2-5 = 15.
                    Canvas.SetTop(pointer, ActualHeight * (1.0 - YValue) - pointer.ActualHeight / 2.0);
                }
                else
                {
                    Canvas.SetTop(pointer, ActualHeight * 0.5 - pointer.ActualHeight / 2.0);
                }
            }
        }

        /// <summary>
        /// Maps the pointer's root position into local coordinates with the inverse of this
        /// control's transform to the root, then divides by the size and clamps. Example: local X
        /// 250 on a 200-wide control gives 1.25, which is clamped to 1.
        /// </summary>
        private void UpdateValues(PointerRoutedEventArgs e)
        {
            var point = e.GetCurrentPoint(null);
            var local = this.TransformToVisual(null).Inverse;
            var localPoint = local.TransformPoint(point.Position);

            XValue = Math.Max(0.0, Math.Min(1.0, localPoint.X / ActualWidth));
            if (SupportY)
            {
                // Inverted so that the top edge gives 1 and the bottom edge 0, matching
                // UpdatePosition.
                YValue = 1.0 - Math.Max(0.0, Math.Min(1.0, localPoint.Y / ActualHeight));
            }
        }

        protected override void OnPointerPressed(PointerRoutedEventArgs e)
        {
            if (!isMouseDown)
            {
                // Only the primary pointer starts a drag; capturing it keeps move events coming
                // while the pointer is outside the control.
                if (e.GetCurrentPoint(this).Properties.IsPrimary)
                {
                    isMouseDown = true;
                    CapturePointer(e.Pointer);
                    UpdateValues(e);
                    e.Handled = true;
                }
            }
        }

        protected override void OnPointerReleased(PointerRoutedEventArgs e)
        {
            if (isMouseDown)
            {
                if (e.GetCurrentPoint(this).Properties.IsPrimary)
                {
                    // Releases every capture this control holds, not just the pressed pointer's.
                    ReleasePointerCaptures();
                    isMouseDown = false;
                    e.Handled = true;
                }
            }
        }

        protected override void OnPointerMoved(PointerRoutedEventArgs e)
        {
            if (isMouseDown)
            {
                if (e.GetCurrentPoint(this).Properties.IsPrimary)
                {
                    UpdateValues(e);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Clears the drag flag so later moves stop updating the values; the event is not marked
        /// handled.
        /// </summary>
        protected override void OnPointerCanceled(PointerRoutedEventArgs e)
        {
            base.OnPointerCanceled(e);
            isMouseDown = false;
        }

        /// <summary>
        /// Recomputes the pointer offsets, which depend on ActualWidth and ActualHeight.
        /// </summary>
        private void SizeChangedEventHandler(object sender, SizeChangedEventArgs e)
        {
            UpdatePosition();
        }
    }
}
