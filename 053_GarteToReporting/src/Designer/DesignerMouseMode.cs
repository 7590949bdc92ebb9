using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Attributes;
using GarteTo.Reporting.View;

namespace GarteTo.Reporting.Designer
{
    /// <summary>
    /// Defines control mouse mode.
    /// </summary>
    [GarteTo.Framework.ExcludeDocumentationAttribute]
    public abstract class DesignerMouseMode
	{
		/// <summary>
		/// Gets or sets designer.
		/// </summary>
		internal virtual ReportDesigner Designer
		{
			get
			{
				return designer;
			}
			set
			{
				designer=value;
			}
		}
		/// <summary>
		/// The designer instance.
		/// </summary>
		private ReportDesigner designer;

		/// <summary>
		/// Gets cursor for the mode.
		/// </summary>
		public Cursor Cursor
		{
			get
			{
				return cursor;
			}
		}

		/// <summary>
		/// Gets pan mouse mode.
		/// </summary>
		public static DesignerMouseMode Pan
		{
			get
			{
				// Each of these getters returns a new instance, so callers do not share mode
				// state.
				return new PanMouseMode();
			}
		}

		/// <summary>
		/// Gets select mouse mode.
		/// </summary>
		public static DesignerMouseMode Select
		{
			get
			{
				return new SelectMouseMode();
			}
		}

		/// <summary>
		/// Gets zoom in mouse mode.
		/// </summary>
		public static DesignerMouseMode ZoomIn
		{
			get
			{
				return new ZoomInMouseMode();
			}
		}

		/// <summary>
		/// Gets zoom out mouse mode.
		/// </summary>
		public static DesignerMouseMode ZoomOut
		{
			get
			{
				return new ZoomOutMouseMode();
			}
		}

		/// <summary>
		/// Gets window zoom mouse mode.
		/// </summary>
        public static DesignerMouseMode WindowZoom
        {
            get
            {
                return new WindowZoomMouseMode();
            }
        }

        /// <summary>
        /// Gets dynamic zoom mouse mode
        /// </summary>
        public static DesignerMouseMode DynamicZoom
        {
            get
            {
                return new DynamicZoomMouseMode();
            }
        }


		/// <summary>
		/// The cursor.
		/// </summary>
		public Cursor cursor = ReportCursors.Pan;

        /// <summary>
        /// Called when the mouse wheel changes.
        /// </summary>
        /// <param name="e">The event args.</param>
        public virtual void MouseWheel(MouseModeArgs e)
        {
            // Ctrl with a nonzero delta zooms around the pointer and returns early, so the view is
            // not also scrolled; without Ctrl a zero delta counts as a downward scroll.
            if ((e.Keys & Keys.Control) != 0 && e.Delta != 0)
            {
                if (e.Delta > 0)
                    designer.ViewController.ZoomIn(e.Location);
                else
                    designer.ViewController.ZoomOut(e.Location);
                return;
            }
            if (e.Delta > 0)
                ViewController.MouseWheel(true);
            else
                ViewController.MouseWheel(false);
        }
		/// <summary>
		/// Called when the mouse button is used.
		/// </summary>
		/// <param name="e">args.</param>
		public abstract void MouseDown(MouseModeArgs e);
		/// <summary>
		/// Called when the mouse moves.
		/// </summary>
		/// <param name="e">The args.</param>
		public abstract void MouseMove(MouseModeArgs e);
		/// <summary>
		/// Called when the mouse button is released.
		/// </summary>
		/// <param name="e">Args.</param>
		public abstract void MouseUp(MouseModeArgs e);
		/// <summary>
		/// Creates a new deep copy of the instance.
		/// </summary>
		/// <returns>Cloned mode.</returns>
		public abstract DesignerMouseMode Clone();
        

		/// <summary>
		/// Override to implement special selection control draw.
		/// </summary>
		/// <param name="e">The paint event args.</param>
		public abstract void OnPaint(PaintEventArgs e);


		private void PaintControlLogo(Graphics graphics, ReportControl control, float opacity)
		{
			Rectangle bounds = (Rectangle)ViewController.ObjectBounds2Screen(control);
			Image logo = DesignTimeLogoAttribute.GetImage(control.GetType());
			if (logo == null)
				return;

			// Only exactly 1f takes this path, which first paints a white 16 by 16 square behind
			// the icon; any other value draws over the element with no backing.
			if (opacity == 1f) // for 100% opacity draw logo using Graphics.DrawImage
			{
				using (Brush backBrush = new SolidBrush(Color.White))
				{
					graphics.FillRectangle(backBrush, bounds.X + 4,
						bounds.Y + 4, 16, 16);
				}
				graphics.DrawImage(logo, new Point(
					bounds.X + 4, 
					bounds.Y + 4));
			}
			else // for not 100% opacity draw logo using ImageAttributes
			{
				// Identity matrix except the alpha row, which multiplies each pixel's alpha by
				// opacity, so 0.2 draws the icon at one fifth of its own transparency.
				ColorMatrix matrix = new ColorMatrix(new float[][]
											{
												new float[]{1,0,0,0,0}, 
												new float[]{0,1,0,0,0}, 
												new float[]{0,0,1,0,0}, 
												new float[]{0,0,0,opacity,0}, 
												new float[]{0,0,0,0,1} });
				ImageAttributes imgAttr = new ImageAttributes();
				imgAttr.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

				// The faded icon is drawn at its own pixel size from the same 4 pixel offset as
				// the opaque one.
				graphics.DrawImage(logo, new Rectangle(bounds.X + 4, bounds.Y + 4, logo.Width, logo.Height), 0, 0, logo.Width, logo.Height, GraphicsUnit.Pixel, imgAttr);
			}
		}

		/// <summary>
		/// Paints selection.
		/// </summary>
		/// <param name="e">The paint event args.</param>
		public virtual void Paint(PaintEventArgs e)
		{
			// The mode's own drawing runs first, so handles and icons are painted over it.
			OnPaint(e);

			Rectangle rect;
			Color mainFillColor, additionalFillColor;
            // The page is skipped, so selecting it draws no handles.
            foreach (ReportControl control in Selection.Selection)
			{
                if (!(control is Page))
                {
                    rect = (Rectangle)ViewController.ObjectBounds2Screen(control);
                    mainFillColor = VisualStyle.ControllerMainFillColor;
                    additionalFillColor = VisualStyle.ControllerAdditionalFillColor;
                    // Only the main selection gets a different corner colour; the edge midpoint
                    // handles always use the additional colour.
                    if (control == Selection.Main)
                        mainFillColor = VisualStyle.ControllerMainSelectionFillColor;
                    DrawController(e.Graphics, rect.Left, rect.Top, mainFillColor);
                    DrawController(e.Graphics, rect.Right, rect.Bottom, mainFillColor);
                    DrawController(e.Graphics, rect.Right, rect.Top, mainFillColor);
                    DrawController(e.Graphics, rect.Left, rect.Bottom, mainFillColor);
                    // Integer division puts the midpoint one pixel left of centre for odd widths,
                    // for example left 10 and width 5 gives 12.
                    int mid_x = rect.Left + rect.Width / 2;
                    int mid_y = rect.Top + rect.Height / 2;
                    DrawController(e.Graphics, rect.Left, mid_y, additionalFillColor);
                    DrawController(e.Graphics, rect.Right, mid_y, additionalFillColor);
                    DrawController(e.Graphics, mid_x, rect.Top, additionalFillColor);
                    DrawController(e.Graphics, mid_x, rect.Bottom, additionalFillColor);
                }
			}
      if (ViewController is DesignerViewController && (ViewController as DesignerViewController).ShowControlImages)
				PaintLogos(e);
		}

		private void PaintLogos(PaintEventArgs e)
		{
			if (ViewController?.Document == null)
				return;
			// Only the page at the current page number is walked, so elements on other pages get
			// no icons.
			Page page = ViewController.Document.Pages[ViewController.PageNumber];
			// document controls tree walking.
			var queue = new System.Collections.Generic.List<ReportComponent>();
			queue.Add(page);
			// The list grows while it is walked, so the count is read on every pass and every
			// container's children are visited breadth first without recursion.
			for (int i = 0; i < queue.Count; i++)
			{
				// Containers are only expanded and never get an icon themselves, so the page
				// itself is never marked.
				if (queue[i] is DOM.ContainerControl)
				{
					foreach (ReportComponent component in (queue[i] as DOM.ContainerControl).Controls)
						queue.Add(component);
				}
				else if (queue[i] is ReportControl)
				{
					// Selected elements get a faded icon so the selection handles stay visible.
					if (Selection.Selection.Contains(queue[i] as ReportControl))
						this.PaintControlLogo(e.Graphics, queue[i] as ReportControl, 0.2f);
					else
						this.PaintControlLogo(e.Graphics, queue[i] as ReportControl, 1f);
				}
			}
		}
		private void DrawController(Graphics g,int x,int y,Color color)
		{
			// A 5 by 5 square from x-2 to x+2 centres the handle on the point; its size is fixed,
			// so the check below never returns.
			Rectangle r=new Rectangle(x-2,y-2,5,5);
			if(r.Width==0 || r.Height==0)
				return;
			using(Brush b=new SolidBrush(color))
			{
				g.FillRectangle(b,r);
			}
			using(Pen p=new Pen(VisualStyle.ControllerBorderColor))
			{
				g.DrawRectangle(p,r);
			}
		}

		#region common

		/// <summary>
		/// selection.
		/// </summary>
		public SelectionGroup Selection
		{
			// Designer must be set before any selection, painting or wheel call, since these read
			// through it.
			get { return Designer.Selection; }
		}

		/// <summary>
		/// View controller reference.
		/// </summary>
		internal View.ViewController ViewController {
			get { return Designer.ViewController; }
		}				

		/// <summary>
		/// System.
		/// </summary>
		/// <returns>bool.</returns>
		public override bool Equals(object obj)
		{
			// Two modes are equal whenever they have the same runtime type, so a fresh instance
			// from Pan or Select compares equal to the current mode of that kind even though each
			// getter returns a new object.
			return obj != null && this.GetType() == obj.GetType();
		}
		#endregion
	}
}
