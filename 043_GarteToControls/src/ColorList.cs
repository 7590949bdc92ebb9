using GarteTo.WinRT.Framework.Licensing;

using System;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using System.Collections.Generic;

using GarteTo.Controls.Licensing;

namespace GarteTo.Controls
{
    /// <summary>
    /// Represents the ListBox control with color items.
    /// </summary>
    [LicenseOption("Win8UIControls")]
    [TemplatePart(Name = LayoutRootName, Type = typeof(Grid))]
    public class ColorList : Control
    {
        private const string LayoutRootName = "LayoutRoot";

        /// <summary>
        /// Lock object shared by every ColorList instance, so the licence check is serialized
        /// across instances of this type.
        /// </summary>
        private static object licenseSyncObject = new object();
        /// <summary>
        /// Filled in by ValidateLicense through the ref argument; shared by all ColorList instances
        /// and read again in OnApplyTemplate.
        /// </summary>
        private static GarteToLicenseInfo licenseInfo;
        private Grid layoutRoot;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorList"/> class.
        /// </summary>
        public ColorList()
        {
            // Ties the control to its default style, which supplies the template holding the
            // LayoutRoot part.
            this.DefaultStyleKey = typeof(ColorList);

            // Runs before any template is applied, so licenseInfo is already set by the time
            // OnApplyTemplate reads IsTrial.
            TrialHelper.ValidateLicense(
                typeof(ColorList),
                licenseSyncObject,
                ref licenseInfo);
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application
        /// code or internal processes (such as a rebuilding layout pass) call
        /// <see cref="Windows.UI.Xaml.Controls.Control.ApplyTemplate"/>.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A template without a LayoutRoot Grid leaves layoutRoot null rather than throwing;
            // that null is passed on to SetTrialMode.
            this.layoutRoot = this.GetTemplateChild(LayoutRootName) as Grid;
            // Trial marking is reapplied each time a template is applied, because the new template
            // replaces the previous visual tree.
            if (licenseInfo.IsTrial)
                TrialHelper.SetTrialMode(this, this.layoutRoot);
        }

        /// <summary>
        /// Identifies the <see cref="StandardColors"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StandardColorsProperty =
            DependencyProperty.Register(
            "StandardColors",
            typeof(IEnumerable<Color>),
            typeof(ColorList),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Color"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register(
            "Color",
            typeof(Color),
            typeof(ColorList),
            new PropertyMetadata(default(Color), OnColorPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="ItemSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemSizeProperty =
            DependencyProperty.Register(
            "ItemSize",
            typeof(double),
            typeof(ColorList),
            new PropertyMetadata(0d));

        /// <summary>
        /// StandardColors dependency property.
        /// </summary>
        public IEnumerable<Color> StandardColors
        {
            get { return (IEnumerable<Color>)this.GetValue(StandardColorsProperty); }
            set { this.SetValue(StandardColorsProperty, value); }
        }

        /// <summary>
        /// Selected color property.
        /// </summary>
        public Color Color
        {
            get { return (Color)this.GetValue(ColorProperty); }
            set { this.SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// Called only when the stored value actually changes, so setting the same colour raises no
        /// ColorChanged.
        /// </summary>
        private static void OnColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var list = (ColorList)d;
            list.OnColorChanged(new PropertyChangedEventArgs<Color>(e.OldValue, e.NewValue));
        }

        /// <summary>
        /// Occurs when <see cref="Color"/> has been changed
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<Color>> ColorChanged;

        private void OnColorChanged(PropertyChangedEventArgs<Color> e)
        {
            // Copies the delegate first so a handler removed on another thread between the check
            // and the call cannot cause a null call.
            var h = ColorChanged;
            if (h != null) h(this, e);
        }

        /// <summary>
        /// A color item size.
        /// </summary>
        public double ItemSize
        {
            get { return (double)GetValue(ItemSizeProperty); }
            set { SetValue(ItemSizeProperty, value); }
        }
    }
}
