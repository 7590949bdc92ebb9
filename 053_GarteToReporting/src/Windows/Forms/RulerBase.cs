/*
 * Abstract WinForms ruler control that holds page geometry (start, length, margins, unit size,
 * step, divisions) and a selection range, and repaints when any of them changes. Paint events are
 * routed to the virtual Draw method, which subclasses override. Mouse events go to abstract
 * handlers that each subclass must supply, along with conversions between internal units and
 * coordinates. Geometry setters queue a repaint through InternalInvalidate, while selection
 * setters repaint at once with Refresh. BeginUpdate and EndUpdate keep a nesting counter, and
 * EndUpdate repaints when delayedInvalidate is set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Reporting.Designer;

namespace GarteTo.Reporting.Windows.Forms
{
    [ToolboxItem(false)]
    internal abstract class RulerBase : Control
    {
        protected const int BorderWidth = 0;
        /// <summary>
        /// Protected so that subclass drawing and mouse code can reach the designer; it is assigned
        /// only through the Designer property and is not checked for null here.
        /// </summary>
        protected ReportDesigner designer;
        /// <summary>
        /// Starts at 0 to match the DefaultValue(0) attribute on FreeSpace, so the forms designer
        /// treats an untouched value as the default and does not serialize it.
        /// </summary>
        private int freeSpace = 0;
        private double startPage;
        private double pageLenght;
        private double nearMargin;
        private double farMargin;
        private double unitSize;
        private double step;
        private int divisions;
        private bool selectionVisible;
        private double selectionStart;
        private double selectionEnd;

        /// <summary>
        /// Nesting depth of BeginUpdate/EndUpdate pairs: each BeginUpdate adds one and each
        /// EndUpdate subtracts one.
        /// </summary>
        private int updateCount = 0;
        /// <summary>
        /// EndUpdate checks this flag to decide whether to repaint; InternalInvalidate clears it
        /// after queuing a repaint.
        /// </summary>
        private bool delayedInvalidate = false;

        /// <summary>
        /// Subclasses supply both directions of the mapping between the ruler's internal units and
        /// control coordinates.
        /// </summary>
        public abstract double ConvertInternalUnitsToCoordinates(double val);
        public abstract double ConvertCoordinatesToInternalUnits(double val);
        /// <summary>
        /// These are abstract because the constructor wires all three to this control's own mouse
        /// events, so every concrete ruler must implement them.
        /// </summary>
        public abstract void HRuler_MouseUp(object sender, MouseEventArgs e);
        public abstract void HRuler_MouseDown(object sender, MouseEventArgs e);
        public abstract void HRuler_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e);

        public RulerBase()
        {
            // ResizeRedraw repaints the whole client area on resize, not just the newly exposed
            // strip. DoubleBuffer, AllPaintingInWmPaint and UserPaint together make the control
            // paint itself into an off-screen buffer, which avoids flicker from a separate
            // background erase. Selectable lets it take focus.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // These are default colours. The colour properties are plain auto-properties, so
            // changing one later does not trigger a repaint by itself.
            BackgroundColor = Color.FromArgb(212, 208, 200);
            MarginBorderColor = Color.FromArgb(237, 232, 225);
            MarginColor = Color.FromArgb(234, 230, 222);
            PageContentBorderColor = Color.FromArgb(234, 230, 222);
            TextColor = Color.Black;

            // Paint is forwarded to the virtual Draw, so subclasses draw by overriding Draw rather
            // than subscribing to Paint.
            this.Paint += new PaintEventHandler(RulerBase_Paint);
            this.MouseMove += new MouseEventHandler(HRuler_MouseMove);
            this.MouseDown += new MouseEventHandler(HRuler_MouseDown);
            this.MouseUp += new MouseEventHandler(HRuler_MouseUp);
        }

        private void RulerBase_Paint(object sender, PaintEventArgs e)
        {
            this.Draw(e);
        }


        /// <summary>
        /// Hidden from the property grid. The setter only stores the reference and triggers no
        /// repaint.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ReportDesigner Designer
        {
            get { return this.designer; }
            set 
            { 
                this.designer = value; 
            }
        }

        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.DefaultValue(0)]
        public int FreeSpace
        {
            get { return this.freeSpace; }
            set
            {
                // Each setter compares before storing, so assigning the current value again queues
                // no repaint. The double-valued properties compare exactly, so 1.0 and 1.0000001
                // count as a change.
                if (value != this.freeSpace)
                {
                    this.freeSpace = value;
                    this.InternalInvalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public double StartPage
        {
            get { return this.startPage; }
            set
            {
                if (value != this.startPage)
                {
                    this.startPage = value;
                    this.InternalInvalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public double PageLenght
        {
            get { return this.pageLenght; }
            set
            {
                if (value != this.pageLenght)
                {
                    this.pageLenght = value;
                    this.InternalInvalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public double NearMargin
        {
            get { return this.nearMargin; }
            set
            {
                if (value != this.nearMargin)
                {
                    this.nearMargin = value;
                    this.InternalInvalidate();
                }
            }
        }
        [System.ComponentModel.Category("Appearance")]
        public double FarMargin
        {
            get { return this.farMargin; }
            set
            {
                if (value != this.farMargin)
                {
                    this.farMargin = value;
                    this.InternalInvalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public double UnitSize
        {
            get { return this.unitSize; }
            set
            {
                if (value != this.unitSize)
                {
                    this.unitSize = value;
                    this.InternalInvalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public double Step
        {
            get { return this.step; }
            set
            {
                if (value != this.step)
                {
                    this.step = value;
                    this.InternalInvalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public int Divisions
        {
            get { return this.divisions; }
            set
            {
                if (value != this.divisions)
                {
                    this.divisions = value;
                    this.InternalInvalidate();
                }
            }
        }

        /// <summary>
        /// The selection setters call Refresh, which repaints synchronously, whereas the geometry
        /// setters queue an Invalidate. A selection change therefore shows up before the setter
        /// returns.
        /// </summary>
        [System.ComponentModel.DefaultValue(false), System.ComponentModel.Category("Appearance")]
        public bool SelectionVisible
        {
            get { return this.selectionVisible; }
            set
            {
                if (value != this.selectionVisible)
                {
                    this.selectionVisible = value;
                    this.Refresh();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public double SelectionStart
        {
            get { return this.selectionStart; }
            set
            {
                if (value != this.selectionStart)
                {
                    this.selectionStart = value;
                    this.Refresh();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public double SelectionEnd
        {
            get { return this.selectionEnd; }
            set
            {
                if (value != this.selectionEnd)
                {
                    this.selectionEnd = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Hidden from the property grid and given defaults in the constructor.
        /// </summary>
        [Browsable(false)]
        public Color BackgroundColor { get; set; }

        [Browsable(false)]
        public Color MarginBorderColor { get; set; }

        [Browsable(false)]
        public Color MarginColor { get; set; }

        [Browsable(false)]
        public Color PageContentBorderColor { get; set; }

        [Browsable(false)]
        public Color TextColor { get; set; }

        /// <summary>
        /// Empty in the base class. Subclasses override it to paint the ruler using the graphics
        /// and clip rectangle of each Paint event.
        /// </summary>
        protected virtual void Draw(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Queues an asynchronous repaint and clears delayedInvalidate, because the pending repaint
        /// already covers any delayed one.
        /// </summary>
        protected void InternalInvalidate()
        {
            this.Invalidate();
            this.delayedInvalidate = false;
        }

        /// <summary>
        /// Opens one batch level. Calls may nest, and each should be paired with EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            this.updateCount++;
        }

        public void EndUpdate()
        {
            // Closes one batch level. The repaint check reads only delayedInvalidate, not
            // updateCount, so it can run at any nesting depth.
            this.updateCount--;
            if (this.delayedInvalidate)
                this.InternalInvalidate();
        }
    }
}
