using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Shapes;

namespace GarteTo.Controls
{
    /// <summary>
    /// One sector of a radial menu: a body that runs its command and a ring that opens its submenu.
    /// The template draws the sector in the parts named below; their geometry follows Index.
    /// </summary>
    [TemplatePart(Name = BodyPathName, Type = typeof(Path))]
    [TemplatePart(Name = RingPathName, Type = typeof(Path))]
    [TemplatePart(Name = ArrowPathName, Type = typeof(Path))]
    public class RadialItem : RadialItemBase
    {
        private const string BodyPathName = "BodyPath";
        private const string RingPathName = "RingPath";
        private const string ArrowPathName = "ArrowPath";

        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label", typeof(string), typeof(RadialItem), new PropertyMetadata(null));

        public static readonly DependencyProperty SubmenuProperty = DependencyProperty.Register(
            "Submenu", typeof(RadialMenu), typeof(RadialItem), new PropertyMetadata(null, OnSubmenuChanged));

        public static readonly DependencyProperty CloseOnClickProperty = DependencyProperty.Register(
            "CloseOnClick", typeof(bool), typeof(RadialItem), new PropertyMetadata(true));

        public static readonly DependencyProperty BodyBrushProperty = DependencyProperty.Register(
            "BodyBrush", typeof(Brush), typeof(RadialItem), new PropertyMetadata(null));

        public static readonly DependencyProperty RingModeProperty = DependencyProperty.Register(
            "RingMode", typeof(RadialRingMode), typeof(RadialItem), new PropertyMetadata(RadialRingMode.None));

        private Path bodyPath;
        private Path ringPath;
        private Path arrowPath;

        public RadialItem()
        {
            DefaultStyleKey = typeof(RadialItem);
            // Another index means other angles, so the sector is drawn again.
            IndexChanged += (sender, e) => RefreshLayout();
            UpdateVisualState(false);
        }

        /// <summary>
        /// Text under the sector; it is the tooltip when no ToolTip is set.
        /// </summary>
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// The menu a ring press opens.
        /// </summary>
        public RadialMenu Submenu
        {
            get { return (RadialMenu)GetValue(SubmenuProperty); }
            set { SetValue(SubmenuProperty, value); }
        }

        /// <summary>
        /// Whether a body press closes the whole menu after the command ran.
        /// </summary>
        public bool CloseOnClick
        {
            get { return (bool)GetValue(CloseOnClickProperty); }
            set { SetValue(CloseOnClickProperty, value); }
        }

        /// <summary>
        /// Background of the tooltip shown for this item.
        /// </summary>
        public Brush BodyBrush
        {
            get { return (Brush)GetValue(BodyBrushProperty); }
            set { SetValue(BodyBrushProperty, value); }
        }

        /// <summary>
        /// What a press on the ring does.
        /// </summary>
        public RadialRingMode RingMode
        {
            get { return (RadialRingMode)GetValue(RingModeProperty); }
            set { SetValue(RingModeProperty, value); }
        }

        /// <summary>
        /// A collapsed item takes no presses.
        /// </summary>
        public bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
        }

        /// <summary>
        /// Occurs when the item's body is pressed.
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// Runs the item's command as a body press does.
        /// </summary>
        public void Press()
        {
            OnClick();
        }

        public void OnClick()
        {
            var handler = Click;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            bodyPath = GetTemplateChild(BodyPathName) as Path;
            ringPath = GetTemplateChild(RingPathName) as Path;
            arrowPath = GetTemplateChild(ArrowPathName) as Path;
            RefreshLayout();
        }

        protected override void OnParentMenuChanged()
        {
            base.OnParentMenuChanged();
            // The sector count and radii come from the parent menu.
            RefreshLayout();
        }

        public override void UpdateVisualState(bool useTransition)
        {
            VisualStateManager.GoToState(this, Submenu != null ? StateSubmenu : StateNone, useTransition);
        }

        private static void OnSubmenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadialItem)d).UpdateVisualState(true);
        }

        private void RefreshLayout()
        {
            if (LayoutRoot == null || SectorCount <= 1)
            {
                return;
            }
            // Sector 0 is centred on the top of the circle, the others follow clockwise.
            double sectorAngle = 2 * Math.PI / SectorCount;
            double startAngle = -Math.PI / 2 - sectorAngle / 2 + Index * sectorAngle;
            double endAngle = startAngle + sectorAngle;
            UpdateData(bodyPath, GetSectorGeometry(CenterRadiusFactor, RingRadiusFactor, startAngle, endAngle));
            UpdateData(ringPath, GetSectorGeometry(RingRadiusFactor, 1, startAngle, endAngle));
            UpdateData(arrowPath, GetArrowGeometry((RingRadiusFactor + 1) / 2, (startAngle + endAngle) / 2));
        }
    }
}
