using System;
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Framework.Licensing;
using System.ComponentModel;
using GarteTo.Controls.Licensing;


namespace GarteTo.Controls
{
    /// <summary>
    /// Represents the color editor.
    /// </summary>
    [LicenseOption("Win8UIControls")]
    [TemplatePart(Name = LayoutRootName, Type = typeof(Grid))]
    [TemplatePart(Name = RootName, Type = typeof(FrameworkElement))]
    public class ColorEditor : Control
    {
        private const string LayoutRootName = "LayoutRoot";
        private const string RootName = "Root";

        /// <summary>
        /// Separate from the ColorList lock, so each control type validates its licence on its own.
        /// </summary>
        private static object licenseSyncObject = new object();
        private static GarteToLicenseInfo licenseInfo;
        private Grid layoutRoot;
        private FrameworkElement root;
        private readonly ColorEditorModel model;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorEditor"/> class.
        /// </summary>
        public ColorEditor()
        {
            this.DefaultStyleKey = typeof(ColorEditor);

            TrialHelper.ValidateLicense(
                typeof(ColorEditor),
                licenseSyncObject,
                ref licenseInfo);

            // The model starts at white while the Color property defaults to default(Color); the
            // two only agree after the first change on either side.
            this.model = new ColorEditorModel { Color = Colors.White };
            // The model lives as long as the control and is never unsubscribed, since the control
            // owns it.
            this.model.PropertyChanged += this.ModelPropertyChanged;
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application
        /// code or internal processes (such as a rebuilding layout pass) call
        /// <see cref="Windows.UI.Xaml.Controls.Control.ApplyTemplate"/>.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.layoutRoot = this.GetTemplateChild(LayoutRootName) as Grid;

            // Binding the model as DataContext lets the template parts edit the model directly;
            // the model then pushes changes back through ModelPropertyChanged.
            this.root = this.GetTemplateChild(RootName) as FrameworkElement;
            if (this.root != null)
                this.root.DataContext = this.model;

            if (licenseInfo.IsTrial)
                TrialHelper.SetTrialMode(this, this.layoutRoot);
        }

        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The inequality check stops the two-way sync from bouncing: model to Color raises
            // OnColorChanged, which finds the colours equal and does not write the model again.
            if (e.PropertyName == "Color" && this.Color != this.model.Color)
                this.Color = this.model.Color;
        }

        /// <summary>
        /// Identifies the <see cref="Color"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register(
            "Color",
            typeof(Color),
            typeof(ColorEditor),
            new PropertyMetadata(default(Color), OnColorPropertyChanged));

        /// <summary>
        /// Gets the model of the control.
        /// </summary>
        public ColorEditorModel Model
        {
            get { return this.model; }
        }

        /// <summary>
        /// Selected color.
        /// </summary>
        public Color Color
        {
            get { return (Color)this.GetValue(ColorProperty); }
            set { this.SetValue(ColorProperty, value); }
        }

        private static void OnColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var editor = (ColorEditor)d;
            editor.OnColorChanged(new PropertyChangedEventArgs<Color>(e.OldValue, e.NewValue));
        }

        /// <summary>
        /// Occurs when <see cref="Color"/> has been changed
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<Color>> ColorChanged;
        private void OnColorChanged(PropertyChangedEventArgs<Color> e)
        {
            var h = this.ColorChanged;
            if (h != null) h(this, e);
            // Same guard as in ModelPropertyChanged; without it a Color set from the model would
            // write the identical value back into the model. The event is raised before the model
            // is updated, so handlers still see the old model colour.
            if (e.NewValue != this.model.Color)
                this.model.Color = e.NewValue;
        }
    }
}
