/*
 * Lets the user drag a page margin on a designer ruler and commits the new value to the designer.
 * While no drag is active, MouseMove sets a resize cursor when the pointer is within `distance` of
 * a margin line. MouseDown inside that band starts a drag and records whether the near or far
 * margin was hit. During the drag, MouseMove rewrites the ruler's margin and requests a repaint,
 * and Paint draws a dashed guide line. MouseUp hands the edited side to Designer.SetPageMargins,
 * so Designer must be assigned before any drag.
 */
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Windows.Forms;

namespace GarteTo.Reporting.Designer
{
	internal class RulerMouseVisualizator
	{
		/// <summary>
		/// Written only by CalculateRulerPosition during Paint, and only the component along the
		/// current direction.
		/// </summary>
		private PointF RulerPosition;
		ReportDesigner designer;
		bool isNear;
		bool drag;
		Orientation direction;
		bool snapToGrid;
		Vector quantSize;
		RulerBase ruler;
		/// <summary>
		/// Half-width of the hit band around a margin line, in coordinates; also the gap left when
		/// a dragged margin is pinned against the opposite one.
		/// </summary>
		float distance= 2.0f;

		public RulerMouseVisualizator(ReportDesigner designer)
		{
			this.designer = designer;
			drag = false;
		}

		public RulerMouseVisualizator()
		{
			drag = false;
		}

		/// <summary>
		/// Returns the guide line position along the ruler as of the last Paint.
		/// </summary>
		public float RulerDimentionCoordinate
		{
			get
			{
				if (direction == Orientation.Vertical)
					return RulerPosition.Y;

				return RulerPosition.X;
			}
		}

		internal ReportDesigner Designer
		{
			get { return designer; }
			set { designer = value; }
		}

		public bool IsNear
		{
			get
			{ 
				return isNear;
			}
		}

		public bool Drag
		{
			get { return drag;  }
		}

		public Orientation Direction
		{
			get { return direction; }
		}

		public bool SnapToGrid
		{
			get { return snapToGrid; }
			set { snapToGrid = value; }
		}

		public Vector QuantSize
		{
			get { return quantSize; }
			set { quantSize=value; }
		}

		public RulerBase Ruler
		{
			get { return ruler; }
			set { ruler = value; }
		}

		public void MouseDown(RulerMouseArgs e)
		{
			RulerBase rulerBase = e.Control as RulerBase;
			// The hit test and cursor choice use the direction stored by the preceding MouseMove;
			// direction is refreshed from the event only afterwards.
			if (IsInsideInterval(e.Location, rulerBase))
			{
				if (direction == Orientation.Horizontal)
					e.Control.Cursor = Cursors.SizeWE;
				else
					e.Control.Cursor = Cursors.SizeNS;

				direction = e.RulerDirection;
			    drag = true;
				// Inside the interval but not near means the far margin line was hit.
				isNear = IsInsideNearInterval(e.Location, rulerBase) ? true : false;
				QuantSize = e.QuantSize;
				SnapToGrid = e.IsQuantMovement;
				Ruler = rulerBase;
			  }
		}


		private bool IsInsideNearInterval(PointF point, RulerBase ruler)
		{
			float pointDimention;
			if (direction == Orientation.Horizontal)
				pointDimention = point.X;
			else
				pointDimention = point.Y;

			// Example: FreeSpace 20 and a near margin converting to 50 put the line at 70, so a
			// hit needs 68 < p < 72, with both bounds exclusive.
			return (pointDimention > ruler.FreeSpace + ruler.ConvertInternalUnitsToCoordinates(ruler.NearMargin) - distance) &&
				(pointDimention < ruler.FreeSpace + ruler.ConvertInternalUnitsToCoordinates(ruler.NearMargin) + distance);
		}

		private bool IsInsideFarInterval(PointF point, RulerBase ruler)
		{
			float pointDimention;
			if (direction == Orientation.Horizontal)
				pointDimention = point.X;
			else
				pointDimention = point.Y;

			// The far line lies PageLenght - FarMargin from the ruler start, offset by FreeSpace
			// as well.
			return (pointDimention > ruler.FreeSpace + ruler.ConvertInternalUnitsToCoordinates(ruler.PageLenght - ruler.FarMargin) - distance) &&
				(pointDimention < ruler.FreeSpace + ruler.ConvertInternalUnitsToCoordinates(ruler.PageLenght - ruler.FarMargin) + distance);
		}

		private bool IsInsideInterval(PointF point, RulerBase rulerBase)
		{
			return IsInsideNearInterval(point, rulerBase) || IsInsideFarInterval(point, rulerBase);
		}

		private double GetQuantValue(double val, Vector gridStep)
		{
			// Snaps a single value by quantizing the X component of a vector built from it.
			return new Vector(val, 0).Quant(gridStep.X,gridStep.Y).X;
		}

		/// <summary>
		/// With snapping on, the minimum gap between margins is one grid step along X instead of
		/// `distance`.
		/// </summary>
		private double GetDistance(bool quantModeEnabled, Vector quantSize)
		{
			if (quantModeEnabled)
				return quantSize.X;

			return distance;
		}

		public void MouseMove(RulerMouseArgs e)
		{
			direction = e.RulerDirection;
			if (drag)
			{
				RulerBase rulerBase = e.Control as RulerBase;
				if (e.RulerDirection == Orientation.Horizontal)
				{
					if (isNear)
					{
						// The proposed near margin plus the far margin plus the gap must stay
						// below the page length. Example: page 210, far 20, gap 2 accepts a near
						// margin of 180, but at 190 the margin is pinned to 210-20-2=188.
						if (rulerBase.ConvertCoordinatesToInternalUnits(e.Location.X - rulerBase.FreeSpace) + rulerBase.FarMargin + GetDistance(e.IsQuantMovement, e.QuantSize) < rulerBase.PageLenght)
						{
							rulerBase.NearMargin = rulerBase.ConvertCoordinatesToInternalUnits(e.Location.X - rulerBase.FreeSpace);
							// Snapping runs after the bounds test, so it adjusts the value that
							// was already accepted.
							if (e.IsQuantMovement)
								rulerBase.NearMargin = this.GetQuantValue(rulerBase.NearMargin, e.QuantSize);
						}
						else
						{
							rulerBase.NearMargin = rulerBase.PageLenght - rulerBase.FarMargin - distance;
						}
					}
					else
					{
						// The proposed far margin is the page length minus the pointer position,
						// and the same sum-below-page test applies.
						if (rulerBase.PageLenght - rulerBase.ConvertCoordinatesToInternalUnits(e.Location.X - rulerBase.FreeSpace) + rulerBase.NearMargin + GetDistance(e.IsQuantMovement, e.QuantSize) < rulerBase.PageLenght)
						{
							rulerBase.FarMargin = rulerBase.PageLenght - rulerBase.ConvertCoordinatesToInternalUnits(e.Location.X - rulerBase.FreeSpace);
							if (e.IsQuantMovement)
								rulerBase.FarMargin = this.GetQuantValue(rulerBase.FarMargin, e.QuantSize);
						}
						else
						{
							rulerBase.FarMargin = rulerBase.PageLenght - rulerBase.NearMargin - distance;
						}
					}

				}
				else
				{
					if (isNear)
					{
						if (rulerBase.ConvertCoordinatesToInternalUnits(e.Location.Y - rulerBase.FreeSpace) + rulerBase.FarMargin + GetDistance(e.IsQuantMovement, e.QuantSize) < rulerBase.PageLenght)
						{
							rulerBase.NearMargin = rulerBase.ConvertCoordinatesToInternalUnits(e.Location.Y - rulerBase.FreeSpace);
							if (e.IsQuantMovement)
								rulerBase.NearMargin = this.GetQuantValue(rulerBase.NearMargin, e.QuantSize);
						}
						else
						{
							rulerBase.NearMargin = rulerBase.PageLenght - rulerBase.FarMargin - distance;
						}
					}
					else
					{
						if (rulerBase.PageLenght - rulerBase.ConvertCoordinatesToInternalUnits(e.Location.Y - rulerBase.FreeSpace) + rulerBase.NearMargin < rulerBase.PageLenght)
						{
							rulerBase.FarMargin = rulerBase.PageLenght - rulerBase.ConvertCoordinatesToInternalUnits(e.Location.Y - rulerBase.FreeSpace);
							if (e.IsQuantMovement)
								rulerBase.FarMargin = this.GetQuantValue(rulerBase.FarMargin, e.QuantSize);
						}
						else
						{
							rulerBase.FarMargin = rulerBase.PageLenght - rulerBase.NearMargin - distance;
						}
					}

				}

				// Dragging before the ruler start or past the page end can produce negative
				// margins, which are clamped to zero here.
				if (rulerBase.NearMargin < 0)
					rulerBase.NearMargin = 0;

				if (rulerBase.FarMargin < 0)
					rulerBase.FarMargin = 0;

				// The repaint lets Paint redraw the guide line at the new margin.
				Designer.UpdateView();
			}
			else
			{
				if (this.IsInsideInterval(e.Location, e.Control as RulerBase))
				{
					if (direction == Orientation.Horizontal)
						e.Control.Cursor = Cursors.SizeWE;
					else
						e.Control.Cursor = Cursors.SizeNS;
				}
				else
				{
					e.Control.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Ends a drag by resetting the cursor and replacing only the dragged side of the current
		/// page margins.
		/// </summary>
		public void MouseUp(RulerMouseArgs e)
		{
			if (drag)
			{
				RulerBase rulerBase = e.Control as RulerBase;
				e.Control.Cursor = Cursors.Default;
				drag = false;
				Margins margins;
				// Horizontal rulers edit Left (near) or Right (far); vertical rulers edit Top
				// (near) or Bottom (far).
				if (direction == Orientation.Horizontal)
				{
					if (isNear)
						margins = new Margins(Designer.CurrentPage.Margins.Top, Designer.CurrentPage.Margins.Bottom, rulerBase.NearMargin, Designer.CurrentPage.Margins.Right);
					else
						margins = new Margins(Designer.CurrentPage.Margins.Top, Designer.CurrentPage.Margins.Bottom, Designer.CurrentPage.Margins.Left, rulerBase.FarMargin);
				}
				else
				{
					if (isNear)
						margins = new Margins(rulerBase.NearMargin, Designer.CurrentPage.Margins.Bottom, Designer.CurrentPage.Margins.Left, Designer.CurrentPage.Margins.Right);
					else
						margins = new Margins(Designer.CurrentPage.Margins.Top, rulerBase.FarMargin, Designer.CurrentPage.Margins.Left, Designer.CurrentPage.Margins.Right);
				}
				Designer.SetPageMargins(margins);
			}
		}

		/// <summary>
		/// Reads the ruler stored by MouseDown. The vertical position adds FreeSpace, while the
		/// horizontal one does not.
		/// </summary>
		private void CalculateRulerPosition()
		{
			if (direction == Orientation.Horizontal)
			{
				if (IsNear)
				{
					RulerPosition.X = (float)ruler.ConvertInternalUnitsToCoordinates(ruler.NearMargin);
				}
				else
				{
					RulerPosition.X = (float)ruler.ConvertInternalUnitsToCoordinates(ruler.PageLenght - ruler.FarMargin);
				}
			}
			else
			{
				if (IsNear)
				{
					RulerPosition.Y = (float)(ruler.ConvertInternalUnitsToCoordinates( (ruler.NearMargin))+ ruler.FreeSpace);
				}
				else
				{
					RulerPosition.Y = (float)(ruler.FreeSpace + ruler.ConvertInternalUnitsToCoordinates( (ruler.PageLenght - ruler.FarMargin)));
				}

			}
		}

		public void Paint(PaintEventArgs e)
		{
			if (drag)
			{
				Pen pen = new Pen(Color.FromArgb(229, 25, 69));
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
				// Position is recomputed on every paint, so it follows the latest margin that
				// MouseMove set.
				CalculateRulerPosition();
				switch (direction)
				{
					case Orientation.Horizontal:
						{
							// The guide line spans the full client height of the designer's view
							// controller.
							e.Graphics.DrawLine(pen, new PointF(RulerPosition.X, 0), new PointF(RulerPosition.X, Designer.ViewController.ClientSize.Height));
							break;
						}
					case Orientation.Vertical:
						{
							e.Graphics.DrawLine(pen, new PointF(0, RulerPosition.Y), new PointF(Designer.ViewController.ClientSize.Width, RulerPosition.Y));
							break;
						}

				}
			}

		}
	}
}
