using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.View
{
	/// <summary>
	/// Shows one page of the document at a time; <see cref="ContinuedPageViewController"/> lays
	/// all pages out one under another through the same page layout methods.
	/// </summary>
	internal class SinglePageViewController : StandardViewController
	{
		/// <summary>
		/// Index into Document.Pages; the PageNumber setter keeps it at zero or above.
		/// </summary>
		private int pageNumber;

		public SinglePageViewController(Document document)
			: base(document)
		{
		}

		#region Page layout

		/// <summary>
		/// Gets the first page shown.
		/// </summary>
		protected virtual int FirstPage
		{
			get { return pageNumber; }
		}

		/// <summary>
		/// Gets the last page shown.
		/// </summary>
		protected virtual int LastPage
		{
			get { return pageNumber; }
		}

		/// <summary>
		/// Gets the top of the page in the visible area, in page units.
		/// </summary>
		protected virtual double PageTop(int index)
		{
			return 0;
		}

		/// <summary>
		/// Gets the page at the vertical position of the visible area, in page units.
		/// </summary>
		protected virtual int PageAt(double y)
		{
			return pageNumber;
		}

		protected double Scale
		{
			get { return ScaleFactor * Zoom.Scale; }
		}

		protected override Vector VisibleAreaSize
		{
			get
			{
				if (CurrentPage == null)
					return new Vector(0, 0);
				return CurrentPage.Size;
			}
		}

		protected override Vector VisibleAreaSizeToScreen
		{
			get { return Size2Screen(VisibleAreaSize); }
		}

		#endregion

		#region Coordinates

		/// <summary>
		/// Out-of-range values are clamped rather than rejected. With no pages, count - 1 is -1,
		/// which the second check raises to 0. Repaints only when the page actually changes.
		/// </summary>
		public override int PageNumber
		{
			get { return pageNumber; }
			set
			{
				int count = Document.Pages.Count;
				if (value >= count)
					value = count - 1;
				if (value < 0)
					value = 0;
				if (pageNumber != value)
				{
					pageNumber = value;
					Invalidate();
				}
			}
		}

		public override Vector PointToScreen(Vector point)
		{
			return Origin + point * Scale;
		}

		public override Vector ScreenToPage(Vector point)
		{
			return (point - Origin) / Scale;
		}

		/// <summary>
		/// A Page spans (0,0) to its own size. Other controls use their VisualBounds on their page.
		/// The page's top offset is added in page units before scaling.
		/// </summary>
		public override VectorRectangle ObjectBounds2Screen(ReportControl control)
		{
			Page page = control as Page ?? control.Page;
			int index = page == null ? pageNumber : Document.Pages.IndexOf(page);
			VectorRectangle bounds = control is Page ? new VectorRectangle(new Vector(0, 0), page.Size) : control.VisualBounds;
			Vector location = PointToScreen(bounds.Location + new Vector(0, PageTop(index)));
			return new VectorRectangle(location, bounds.Size * Scale);
		}

		/// <summary>
		/// AddControlsAt adds a parent before its children, so the last entry is the innermost,
		/// topmost control under the point.
		/// </summary>
		public override ReportControl GetObjectAt(Point point)
		{
			List<ReportControl> controls = GetObjectsAt(point);
			if (controls == null || controls.Count == 0)
				return null;
			return controls[controls.Count - 1];
		}

		/// <summary>
		/// Gets the controls under the point, outer ones first.
		/// </summary>
		public override List<ReportControl> GetObjectsAt(Point point)
		{
			Vector pt = ScreenToPage(point);
			int index = PageAt(pt.Y);
			if (index < 0 || index >= Document.Pages.Count)
				return null;
			Page page = Document.Pages[index];
			PointF pagePoint = new PointF((float)pt.X, (float)(pt.Y - PageTop(index)));
			List<ReportControl> controls = new List<ReportControl>();
			AddControlsAt(page, pagePoint, controls);
			return controls;
		}

		private static void AddControlsAt(IContainerControl container, PointF point, List<ReportControl> controls)
		{
			// Children are searched even when their container is not hit. An invisible container
			// hides its whole subtree.
			foreach (ReportControl control in container.Controls)
			{
				if (!control.Visible)
					continue;
				if (control.ControlAt(point) != null)
					controls.Add(control);
				if (control is IContainerControl)
					AddControlsAt((IContainerControl)control, point, controls);
			}
		}

		public override bool IsVisible(ReportControl control)
		{
			Page page = control.Page;
			// A control with no page gets -1, which lies outside the shown range, so it reads as
			// not visible.
			int index = page == null ? -1 : Document.Pages.IndexOf(page);
			if (index < FirstPage || index > LastPage)
				return false;
			VectorRectangle bounds = ObjectBounds2Screen(control);
			return bounds.Right > 0 && bounds.Bottom > 0 && bounds.Left < ClientSize.Width && bounds.Top < ClientSize.Height;
		}

		#endregion

		#region Painting

		/// <summary>
		/// Paints the shown pages with their shadows; the pages paint in their own units
		/// (1/300 inch), scaled to the screen.
		/// </summary>
		public override void Paint(Graphics g)
		{
			if (Document.Pages.Count == 0)
				return;
			for (int i = FirstPage; i <= LastPage; i++)
			{
				Page page = Document.Pages[i];
				VectorRectangle bounds = ObjectBounds2Screen(page);
				RectangleF rect = new RectangleF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
				// Pages wholly above or below the client area are skipped.
				if (rect.Bottom < 0 || rect.Top > ClientSize.Height)
					continue;
				// The shadow is drawn 3 pixels down and right, then the white page covers all of
				// it except the offset strip.
				g.FillRectangle(Brushes.DimGray, rect.X + 3, rect.Y + 3, rect.Width, rect.Height);
				g.FillRectangle(Brushes.White, rect);
				GraphicsState state = g.Save();
				try
				{
					g.SetClip(rect, CombineMode.Intersect);
					g.TranslateTransform(rect.X, rect.Y);
					g.ScaleTransform((float)Scale, (float)Scale);
					page.Paint(new PaintArguments(g, new VectorRectangle(new Vector(0, 0), page.Size)));
				}
				finally
				{
					// Restoring the clip and transform keeps the border below in plain screen
					// pixels, unscaled.
					g.Restore(state);
				}
				g.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width, rect.Height);
			}
		}

		#endregion

		#region Navigation

		public override void EnsureVisible(ReportControl control, bool alignTop)
		{
			Page page = control.Page;
			if (page != null)
			{
				int index = Document.Pages.IndexOf(page);
				if (index < FirstPage || index > LastPage)
					PageNumber = index;
			}
			MakeVisible(control, alignTop);
		}

		public override void PageDown()
		{
			// BeginUpdate/EndUpdate bundle the page change and the scroll into one repaint. At the
			// last page the clamped PageNumber stays put and only the scroll to its top happens.
			BeginUpdate();
			try
			{
				PageNumber = PageNumber + 1;
				PageHomeOf(PageNumber);
			}
			finally
			{
				EndUpdate();
			}
		}

		public override void PageUp()
		{
			BeginUpdate();
			try
			{
				PageNumber = PageNumber - 1;
				PageHomeOf(PageNumber);
			}
			finally
			{
				EndUpdate();
			}
		}

		public override void PageHome()
		{
			PageHomeOf(PageNumber);
		}

		public override void PageEnd()
		{
			BeginUpdate();
			try
			{
				PageNumber = Document.Pages.Count - 1;
				PageHomeOf(PageNumber);
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Scrolls the top of the page to the top margin.
		/// </summary>
		protected void PageHomeOf(int index)
		{
			// Puts the page top MinMargin pixels below the client top; for PageTop 0 this makes
			// Origin.Y equal to MinMargin.
			Origin = new Vector(Origin.X, MinMargin - PageTop(index) * Scale);
		}

		public override void MouseWheel(bool upDownFlag)
		{
			double step = ClientSize.Height / WheelStep;
			PanView(0, upDownFlag ? step : -step);
		}

		#endregion

		#region Vertical scroll bar

		public override bool VScrollBarActive
		{
			get { return (ClientSize.Height - MinMargin < VisibleAreaSizeToScreen.Y) && ClientSize.Height > 0; }
		}

		public override double VScrollBarMaximum
		{
			get { return VScrollBarActive ? ClientSize.Height : 0.0; }
		}

		/// <summary>
		/// Maps the origin's scroll offset to scroll-bar units, whose range is 0 to
		/// ClientSize.Height. For a height of 500, content of 1400 and a margin of 10: K = 500 /
		/// 920, so scrolling 920 pixels reaches position 500, the maximum.
		/// </summary>
		private double GetVScrollK()
		{
			return Math.Max(ClientSize.Height / (VisibleAreaSizeToScreen.Height - ClientSize.Height + 2 * MinMargin), 0);
		}

		public override double VScrollBarLarge
		{
			get { return ClientSize.Height * GetVScrollK(); }
		}

		public override double VScrollBarSmall
		{
			get { return ClientSize.Height / WheelStep; }
		}

		public override double VScrollBarPosition
		{
			get
			{
				if (VScrollBarActive)
					return (MinMargin - Origin.Y) * GetVScrollK();
				return 0;
			}
			// Ignored while the bar is inactive; otherwise clamped to 0..VScrollBarMaximum before
			// being turned back into an origin.
			set
			{
				if (VScrollBarActive)
				{
					if (value < 0)
						value = 0;
					if (value > VScrollBarMaximum)
						value = VScrollBarMaximum;
					Origin = new Vector(Origin.X, MinMargin - value / GetVScrollK());
				}
			}
		}

		#endregion

		public override ViewController Clone()
		{
			SinglePageViewController controller = new SinglePageViewController(Document);
			controller.Sync(this);
			return controller;
		}
	}
}
