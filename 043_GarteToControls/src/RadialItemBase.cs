/*
 * Base control for radial menu items. After the template is applied it finds LayoutRoot and
 * provides geometry helpers that turn a radius factor and an angle in radians into points inside
 * that element. From these it builds ring sectors and small arrow triangles for Path data. Sector
 * count and radius factors come from ParentMenu when one is set, otherwise from the RadialMenuBase
 * defaults. The geometry helpers need OnApplyTemplate to have found LayoutRoot with explicit Width
 * and Height.
 */
using System;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Shapes;

namespace GarteTo.Controls
{
    [TemplatePart(Name = LayoutRootName, Type = typeof(FrameworkElement))]
    [TemplateVisualState(GroupName = GroupHover, Name = StateUnhover)]
    [TemplateVisualState(GroupName = GroupHover, Name = StateHoverBody)]
    [TemplateVisualState(GroupName = GroupHover, Name = StateHoverRing)]
    [TemplateVisualState(GroupName = GroupMode, Name = StateNone)]
    [TemplateVisualState(GroupName = GroupMode, Name = StateSubmenu)]
    public class RadialItemBase : Control
    {
        private const string LayoutRootName = "LayoutRoot";
        public const string GroupHover = "HoverStates";
        public const string StateUnhover = "Unhover";
        public const string StateHoverBody = "HoverBody";
        public const string StateHoverRing = "HoverRing";
        public const string GroupMode = "ModeStates";
        public const string StateNone = "None";
        public const string StateSubmenu = "Submenu";

        /// <summary>
        /// Идентифицирует свойство ParentMenu.
        /// </summary>
        public static readonly DependencyProperty ParentMenuProperty = DependencyProperty.Register(
            "ParentMenu",
            typeof(RadialMenu),
            typeof(RadialItemBase),
            new PropertyMetadata(default(RadialMenu), OnParentMenuPropertyChanged));

        /// <summary>
        /// Идентифицирует свойство Index.
        /// </summary>
        public static readonly DependencyProperty IndexProperty = DependencyProperty.Register(
            "Index",
            typeof(int),
            typeof(RadialItemBase),
            new PropertyMetadata(0, OnIndexChanged));

        /// <summary>
        /// Идентифицирует свойство ToolTip.
        /// </summary>
        public static readonly DependencyProperty ToolTipProperty = DependencyProperty.Register(
            "ToolTip", typeof(string), typeof(RadialItemBase), new PropertyMetadata(default(string)));

        /// <summary>
        /// Null until the template is applied, or if the template has no FrameworkElement named
        /// LayoutRoot. GetPoint and GetSector dereference it without a check.
        /// </summary>
        protected FrameworkElement LayoutRoot { get; set; }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.LayoutRoot = this.GetTemplateChild(LayoutRootName) as FrameworkElement;
        }

        /// <summary>
        /// Ignores a null path, so derived templates may leave out optional Path parts.
        /// </summary>
        protected void UpdateData(Path path, PathGeometry geometry)
        {
            if (path != null)
            {
                path.Data = geometry;
            }
        }

        /// <summary>
        /// Builds a closed triangle whose tip lies 3 pixels beyond radius factor times size along
        /// angle, with base corners 3 pixels inside at angle ±0.05 rad. For example, size 100 and
        /// factor 0.9 put the tip 93 pixels from the center and the base corners at 87.
        /// </summary>
        protected PathGeometry GetArrowGeometry(double factor, double angle)
        {
            var center = this.GetPoint(factor, angle, 3);
            var bottomRight = this.GetPoint(factor, angle + 0.05, -3);
            var bottomLeft = this.GetPoint(factor, angle - 0.05, -3);
            return new PathGeometry
            {
                Figures = new PathFigureCollection
                {
                    new PathFigure
                    {
                        IsClosed = true,
                        IsFilled = true,
                        StartPoint = center,
                        Segments = new PathSegmentCollection
                        {
                            new LineSegment { Point = bottomRight },
                            new LineSegment { Point = bottomLeft },
                            new LineSegment { Point = center }
                        }
                    }
                }
            };
        }

        protected PathGeometry GetSectorGeometry(double startFactor, double endFactor, double startAngle, double endAngle)
        {
            var path = new PathGeometry
            {
                Figures = new PathFigureCollection()
            };

            path.Figures.Add(this.GetSector(startFactor, endFactor, startAngle, endAngle));
            return path;
        }

        /// <summary>
        /// Traces an annular sector: from the inner radius at startAngle, a line out to the outer
        /// radius, a clockwise arc to endAngle, a line back in, and a counterclockwise arc home.
        /// Because IsLargeArc is false, the shape follows the angles only for spans under π
        /// radians.
        /// </summary>
        private PathFigure GetSector(double startFactor, double endFactor, double startAngle, double endAngle)
        {
            // This is the same size that GetPoint uses, so the arc radii size*factor pass exactly
            // through the points GetPoint computes.
            var size = Math.Min(this.LayoutRoot.Width, this.LayoutRoot.Height) / 2;
            var result = new PathFigure
            {
                IsClosed = true,
                IsFilled = true,
                StartPoint = this.GetPoint(startFactor, startAngle),
                Segments = new PathSegmentCollection
                {
                    new LineSegment { Point = this.GetPoint(endFactor, startAngle) },
                    new ArcSegment
                    {
                        IsLargeArc = false,
                        SweepDirection = SweepDirection.Clockwise,
                        Size = new Windows.Foundation.Size(size * endFactor, size * endFactor),
                        Point = this.GetPoint(endFactor, endAngle)
                    },
                    new LineSegment { Point = this.GetPoint(startFactor, endAngle) },
                    new ArcSegment
                    {
                        IsLargeArc = false,
                        SweepDirection = SweepDirection.Counterclockwise,
                        Size = new Windows.Foundation.Size(size * startFactor, size * startFactor),
                        Point = this.GetPoint(startFactor, startAngle),
                    }
                }
            };
            return result;
        }

        /// <summary>
        /// The angle is in radians from the positive x axis and turns clockwise on screen, because
        /// y grows downward. With Width 200 and Height 100: size 50 and center (100,50), so factor
        /// 1 at angle 0 gives (150,50) and at π/2 gives (100,100). factorOffset adds pixels after
        /// scaling.
        /// </summary>
        protected Point GetPoint(double factor, double angle, double factorOffset = 0)
        {
            var size = Math.Min(this.LayoutRoot.Width, this.LayoutRoot.Height) / 2;
            var centerX = this.LayoutRoot.Width / 2;
            var centerY = this.LayoutRoot.Height / 2;
            return new Point(centerX + (Math.Cos(angle) * (size * factor + factorOffset)), centerY + (Math.Sin(angle) * (size * factor + factorOffset)));
        }

        public RadialMenu ParentMenu
        {
            get { return (RadialMenu)this.GetValue(ParentMenuProperty); }
            set { this.SetValue(ParentMenuProperty, value); }
        }

        private static void OnParentMenuPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadialItemBase)d).OnParentMenuChanged();
        }

        /// <summary>
        /// Hook for derived items. It runs on every ParentMenu change, including when the value is
        /// set to null.
        /// </summary>
        protected virtual void OnParentMenuChanged()
        {
        }

        /// <summary>
        /// Falls back to the RadialMenuBase default while no ParentMenu is set, so geometry can
        /// still be computed for an item that is not attached to a menu.
        /// </summary>
        protected int SectorCount
        {
            get
            {
                if (this.ParentMenu != null)
                {
                    return this.ParentMenu.SectorCount;
                }

                return RadialMenuBase.DefaultSectorCount;
            }
        }

        protected double CenterRadiusFactor
        {
            get
            {
                if (this.ParentMenu != null)
                {
                    return this.ParentMenu.CenterRadiusFactor;
                }

                return RadialMenuBase.DefaultCenterRadiusFactor;
            }
        }

        protected double RingRadiusFactor
        {
            get
            {
                if (this.ParentMenu != null)
                {
                    return this.ParentMenu.RingRadiusFactor;
                }

                return RadialMenuBase.DefaultRingRadiusFactor;
            }
        }

        public int Index
        {
            get { return (int)this.GetValue(IndexProperty); }
            set { this.SetValue(IndexProperty, value); }
        }

        /// <summary>
        /// Raised after every Index change with the old and new values, wrapped as typed int
        /// arguments.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<int>> IndexChanged;

        private void OnIndexChanged(PropertyChangedEventArgs<int> e)
        {
            this.IndexChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Converts the boxed old and new values into PropertyChangedEventArgs&lt;int&gt; and
        /// forwards them to the instance, which raises IndexChanged.
        /// </summary>
        private static void OnIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RadialItemBase).OnIndexChanged(new PropertyChangedEventArgs<int>(e.OldValue, e.NewValue));
        }

        public string ToolTip
        {
            get
            {
                return (string)this.GetValue(ToolTipProperty);
            }

            set
            {
                this.SetValue(ToolTipProperty, value);
            }
        }

        /// <summary>
        /// Empty by default; derived items override it to drive the hover and mode visual states
        /// declared on the class.
        /// </summary>
        public virtual void UpdateVisualState(bool useTransition)
        {
        }
    }
}
