using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.View;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// Shows the current page of a template in the designer: the page with its margins, the
	/// grid when the document shows it, the controls, and their bounds when asked for.
	/// </summary>
	internal class DesignerViewController : SinglePageViewController
	{
		private bool showObjectBounds;
		private bool showControlImages;

		public DesignerViewController(Document document)
			: base(document)
		{
		}

		/// <summary>
		/// Gets or sets whether every control is outlined.
		/// </summary>
		public bool ShowObjectBounds
		{
			get { return showObjectBounds; }
			set
			{
				if (showObjectBounds != value)
				{
					showObjectBounds = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the mouse mode marks the controls with their toolbox images.
		/// </summary>
		public bool ShowControlImages
		{
			get { return showControlImages; }
			set
			{
				if (showControlImages != value)
				{
					showControlImages = value;
					Invalidate();
				}
			}
		}

		public override void Paint(Graphics g)
		{
			Page page = CurrentPage;
			if (page == null)
				return;
			VectorRectangle bounds = ObjectBounds2Screen(page);
			RectangleF rect = new RectangleF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
			g.FillRectangle(Brushes.DimGray, rect.X + 3, rect.Y + 3, rect.Width, rect.Height);
			g.FillRectangle(Brushes.White, rect);
			if (Document.ShowGrid)
				PaintGrid(g, rect);

			// The margins are shown as a dotted frame.
			VectorRectangle content = new VectorRectangle(PointToScreen(new Vector(page.Margins.Left, page.Margins.Top)),
				(page.Size - new Vector(page.Margins.Left + page.Margins.Right, page.Margins.Top + page.Margins.Bottom)) * Scale);
			using (Pen pen = new Pen(Color.Silver))
			{
				pen.DashStyle = DashStyle.Dot;
				g.DrawRectangle(pen, (float)content.X, (float)content.Y, (float)content.Width, (float)content.Height);
			}

			GraphicsState state = g.Save();
			try
			{
				g.SetClip(rect, CombineMode.Intersect);
				g.TranslateTransform(rect.X, rect.Y);
				g.ScaleTransform((float)Scale, (float)Scale);
				page.Paint(new PaintArguments(g, new VectorRectangle(new Vector(0, 0), page.Size), showObjectBounds));
			}
			finally
			{
				g.Restore(state);
			}
			g.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width, rect.Height);
		}

		/// <summary>
		/// Puts a dot at every grid point; a grid finer than four pixels is not drawn.
		/// </summary>
		private void PaintGrid(Graphics g, RectangleF rect)
		{
			double step = Document.GridStep * Scale;
			if (step < 4)
				return;
			using (Brush brush = new SolidBrush(VisualStyle.GridColor))
			{
				for (double y = rect.Top; y < rect.Bottom; y += step)
					for (double x = rect.Left; x < rect.Right; x += step)
						g.FillRectangle(brush, (float)x, (float)y, 1, 1);
			}
		}

		public override ViewController Clone()
		{
			DesignerViewController controller = new DesignerViewController(Document);
			controller.showObjectBounds = showObjectBounds;
			controller.showControlImages = showControlImages;
			controller.Sync(this);
			return controller;
		}
	}
}
