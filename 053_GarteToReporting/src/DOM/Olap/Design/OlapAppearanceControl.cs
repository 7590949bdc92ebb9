/*
 * Shows a pivot table's style regions as a clickable, scaled grid and lets the user pick the
 * region whose style is being edited. All drawing, hit testing and style data live in an
 * AppearanceControlGrid. The control passes its properties straight through to that grid, raises
 * the grid's two events again as its own, and redraws after any change. Each paint renders the
 * grid into an off-screen bitmap the size of the control and then copies that bitmap to the
 * screen. Mouse-up selects a region, and resizing rescales the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarteTo.Reporting.DOM.Olap.Design
{
    /// <summary>
    /// Provides the control of the pivot table appearance setting.
    /// </summary>
	internal partial class OlapAppearanceControl : UserControl
    {
        /// <summary>
        /// Starts from a newly constructed StyleSheet, and every public property of this control
        /// reads or writes through this grid.
        /// </summary>
        AppearanceControlGrid _grid = new AppearanceControlGrid(new StyleSheet());

        public OlapAppearanceControl()
        {
            InitializeComponent();

            // Sizes the grid to the control's dimensions, which InitializeComponent has just set
            // to 648 by 305.
            _grid.CalculateScale(Width, Height);
            _grid.SelectedRegionChanged += _grid_SelectedRegionChanged;
            _grid.StyleSheetModified += _grid_StyleSheetModified;

            // With these flags, OnPaint does all the drawing in one buffered pass, with no
            // separate background erase that could flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        void _grid_StyleSheetModified(object sender, EventArgs e)
        {
            OnStyleSheetModified();
        }

        void _grid_SelectedRegionChanged(object sender, EventArgs e)
        {
            OnSelectedRegionChanged();
        }

        public event EventHandler SelectedRegionChanged;

        /// <summary>
        /// Uses this control as the sender rather than the grid, so listeners never see the grid
        /// itself.
        /// </summary>
        private void OnSelectedRegionChanged()
        {
            if (SelectedRegionChanged != null)
                SelectedRegionChanged(this, EventArgs.Empty);
        }

        public event EventHandler StyleSheetModified;

        private void OnStyleSheetModified()
        {
            if (StyleSheetModified != null)
                StyleSheetModified(this, EventArgs.Empty);
        }

        public StyleSheet StyleSheet
        {
            get
            {
                return _grid.StyleSheet;
            }
            set
            {
                // Invalidates so the grid is drawn with the new style sheet on the next paint.
                _grid.StyleSheet = value;
                Invalidate();
            }
        }

        public PivotStyleContainer PivotStyles
        {
            get
            {
                return _grid.StyleContainer;
            }
        }

        public PivotTableStyleRegion SelectedRegion
        {
            get
            {
                return _grid.SelectedRegion;
            }
            set
            {
                // Redraws so that the highlighted region matches the new selection.
                _grid.SelectedRegion = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PaintControl(e.Graphics, e.ClipRectangle);
            base.OnPaint(e);
        }

        /// <summary>
        /// A new bitmap of the full control size is created and disposed on every paint. The clip
        /// area on screen is filled white, the grid paints into the bitmap, and the bitmap is drawn
        /// at the origin over the whole control.
        /// </summary>
        private void PaintControl(Graphics graphics, Rectangle clipRectangle)
        {
            using (var bitmap = new Bitmap(Width, Height))
            using (var g = Graphics.FromImage(bitmap))
            {
                graphics.FillRectangle(Brushes.White, clipRectangle);
                _grid.Paint(g);

                graphics.DrawImage(bitmap, 0, 0);
            }
        }

        private void OlapAppearanceControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Turns the pixel position into a grid cell; the grid decides which region, if any,
            // that cell selects.
            _grid.SelectRegionFromCellAt(e.X, e.Y);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            // Rescales the grid to the new width and height so its cells keep filling the control.
            _grid.CalculateScale(Width, Height);
            Invalidate();
        }

        /// <summary>
        /// Returns the WrappedStyle of the selected style. 
        /// </summary>
        public object WrappedStyle
        {
            get { return _grid.SelectedWrappedStyle; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the control allows style selection. 
        /// </summary>
        public bool AllowSelection
        {
            get
            {
                return _grid.AllowSelection;
            }
            set
            {
                _grid.AllowSelection = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the string creating for the new style names.
        /// </summary>
        public string StyleNamePrefix
        {
            get { return _grid.StyleNamePrefix; }
            set { _grid.StyleNamePrefix = value; }
        }
    }
}
