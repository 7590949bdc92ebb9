/*
 * Builds a WPF linear gradient brush for a two-colour gradient fill, with the start colour at
 * offset 0 and the end colour at offset 1. The gradient line runs through the rectangle's centre
 * along the fill angle and is sized so that both end colours land exactly on the outermost
 * corners.
 */
namespace GarteTo.Reporting.Export.Xps.FillAdapters
{
	using System;
	using System.Drawing;
	using System.Windows.Media;

	using Framework.Drawing;
	using Framework.Geometry;

	public class LinearGradientFillAdapter : FillAdapter
	{
		public LinearGradientFillAdapter(Options documentOptions)
			: base(documentOptions)
		{
		}

		public override System.Windows.Media.Brush CreateBrush(Fill fill, VectorRectangle contentRectangle)
		{
			LinearGradientFill linearGradientFill = fill as LinearGradientFill;
			LinearGradientBrush linearBrush = new LinearGradientBrush();

			// Absolute mapping puts the start and end points in the filled element's own
			// coordinates, with the origin at the top-left corner. That is why the points are
			// shifted by half the width and height at the end.
			linearBrush.MappingMode = BrushMappingMode.Absolute;
			linearBrush.GradientStops.Add(new GradientStop(linearGradientFill.StartColor.ColorToColor(), 0));
			linearBrush.GradientStops.Add(new GradientStop(linearGradientFill.EndColor.ColorToColor(), 1));

			//calulating gradient direction conforming to the fill angle
			Vector gradientLineBegin = Vector.FromPolar(Math.Sqrt(Math.Pow(contentRectangle.Width / 2, 2) + Math.Pow(contentRectangle.Height / 2, 2)), Vector.ToRadians(180 + linearGradientFill.Angle));
			Vector gradientLineEnd = Vector.FromPolar(Math.Sqrt(Math.Pow(contentRectangle.Width / 2, 2) + Math.Pow(contentRectangle.Height / 2, 2)), Vector.ToRadians(    linearGradientFill.Angle));
			// The direction is folded into the first quadrant with Math.Abs. The cross point is
			// where the line through the centre, perpendicular to that direction, meets the
			// direction line, which is the corner (w/2, h/2) projected onto it, so its length is
			// w/2·|cos a| + h/2·|sin a|.
			Vector gradientDirection = new Vector(Math.Abs(gradientLineBegin.X), Math.Abs(gradientLineBegin.Y)).GetPerpendicular();
			Vector crossPoint = GeometryUtilities.GetCrossPoint(new Vector(0, 0), new Vector(Math.Abs(gradientLineBegin.X), Math.Abs(gradientLineBegin.Y)),
					new Vector(contentRectangle.Width / 2, contentRectangle.Height / 2), new Vector(contentRectangle.Width / 2 + gradientDirection.X, contentRectangle.Height / 2 + gradientDirection.Y));
			double gradientLength = Math.Sqrt(Math.Pow(crossPoint.X, 2) + Math.Pow(crossPoint.Y, 2));
			// For 200 x 100 at angle 0 the cross point is (100, 0), so the points become (-100, 0)
			// and (100, 0), and after the centre shift (0, 50) and (200, 50). At 90 degrees the
			// length is 50 and the line runs from (100, 0) to (100, 100).
			gradientLineBegin.Length = gradientLength;
			gradientLineEnd.Length = gradientLength;

			linearBrush.StartPoint = new System.Windows.Point(gradientLineBegin.X + contentRectangle.Width / 2, gradientLineBegin.Y + contentRectangle.Height / 2);
			linearBrush.EndPoint = new System.Windows.Point(gradientLineEnd.X + contentRectangle.Width / 2, gradientLineEnd.Y + contentRectangle.Height / 2);
			return linearBrush;
		}
	}
}
