namespace GarteTo.Writers.Flash
{
#region Using directives

using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Drawing;

#endregion

	/// <summary>
	/// A GraphicsPath turned into the points of SWF shape records, in twips. Each figure starts
	/// with a MovePoint; lines and curves hold steps from the point before, as the edge records
	/// do. SWF curves are quadratic, so each cubic Bezier of the path is split in two halves and
	/// each half becomes one quadratic curve. A figure marked closed gets a line back to its start.
	/// </summary>
	public class FlashPath
	{
		#region Instance fields

		private ArrayList points = new ArrayList();
		private int recordsLength;
		private bool isClose;
		private FlashVector current;

		#endregion

		#region Constructors

		public FlashPath(GraphicsPath path)
		{
			int count = path.PointCount;
			if (count == 0)
				return;

			PointF[] pathPoints = path.PathPoints;
			byte[] types = path.PathTypes;
			FlashVector figureStart = FlashVector.Empty;
			isClose = true;
			for (int i = 0; i < count; i++)
			{
				switch ((PathPointType)(types[i] & (byte)PathPointType.PathTypeMask))
				{
					case PathPointType.Start:
						if (i > 0 && current != figureStart)
							isClose = false;
						current = new FlashVector(new Vector(pathPoints[i]));
						points.Add(new FlashPathPoint(FlashPointType.MovePoint, current));
						recordsLength++;
						figureStart = current;
						break;
					case PathPointType.Line:
						AddLine(new FlashVector(new Vector(pathPoints[i])));
						break;
					case PathPointType.Bezier3:
						AddCubic(pathPoints[i - 1], pathPoints[i], pathPoints[i + 1], pathPoints[i + 2]);
						i += 2;
						break;
				}
				if ((types[i] & (byte)PathPointType.CloseSubpath) != 0 && current != figureStart)
					AddLine(figureStart);
			}
			if (current != figureStart)
				isClose = false;
		}

		#endregion

		#region Instance properties

		/// <summary>
		/// True when every figure ends where it starts, so the path can be filled.
		/// </summary>
		public bool IsClose
		{
			get { return isClose; }
		}

		/// <summary>
		/// The number of points; a curve takes two.
		/// </summary>
		public int PathLength
		{
			get { return points.Count; }
		}

		/// <summary>
		/// The number of shape records the points make.
		/// </summary>
		public int RecordsLength
		{
			get { return recordsLength; }
		}

		#endregion

		#region Instance methods

		public FlashPathPoint Get(int index)
		{
			return (FlashPathPoint)points[index];
		}

		private void AddLine(FlashVector to)
		{
			points.Add(new FlashPathPoint(FlashPointType.LinePoint, to - current));
			recordsLength++;
			current = to;
		}

		private void AddCubic(PointF p0, PointF c1, PointF c2, PointF p3)
		{
			// de Casteljau split at t = 0.5
			PointF m01 = Middle(p0, c1);
			PointF m12 = Middle(c1, c2);
			PointF m23 = Middle(c2, p3);
			PointF a = Middle(m01, m12);
			PointF b = Middle(m12, m23);
			PointF mid = Middle(a, b);
			AddQuadratic(p0, m01, a, mid);
			AddQuadratic(mid, b, m23, p3);
		}

		/// <summary>
		/// The quadratic control point (3 (c1 + c2) - p0 - p3) / 4 meets the cubic at its middle.
		/// </summary>
		private void AddQuadratic(PointF p0, PointF c1, PointF c2, PointF p3)
		{
			FlashVector control = new FlashVector(new Vector(
				(3.0 * (c1.X + c2.X) - p0.X - p3.X) / 4, (3.0 * (c1.Y + c2.Y) - p0.Y - p3.Y) / 4));
			FlashVector anchor = new FlashVector(new Vector(p3));
			points.Add(new FlashPathPoint(FlashPointType.Bezier, control - current));
			points.Add(new FlashPathPoint(FlashPointType.Bezier, anchor - control));
			recordsLength++;
			current = anchor;
		}

		private static PointF Middle(PointF p1, PointF p2)
		{
			return new PointF((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2);
		}

		#endregion
	}
}
