/*
 * Builds a WPF linear gradient brush for a multi-colour gradient fill. The gradient line is laid
 * through the rectangle's centre along the fill angle in the same way as the two-colour adapter.
 * Each listed colour is then placed at its own portion, between transparent stops at both ends.
 */
namespace GarteTo.Reporting.Export.Xps.FillAdapters
{
	using System;
	using System.Windows.Media;

	using Framework.Drawing;
	using Framework.Geometry;

	public class MultiGradientFillAdapter : FillAdapter
	{
		public MultiGradientFillAdapter(Options documentOptions)
			: base(documentOptions)
		{
		}

		public override System.Windows.Media.Brush CreateBrush(Fill fill, VectorRectangle contentRectangle)
		{
			MultiGradientFill multiGradientFill = fill as MultiGradientFill;
			LinearGradientBrush linearBrush = new LinearGradientBrush();
			linearBrush.MappingMode = BrushMappingMode.Absolute;

			//calulating gradient direction conforming to the fill angle
			Vector gradientLineBegin = Vector.FromPolar(Math.Sqrt(Math.Pow(contentRectangle.Width / 2, 2) + Math.Pow(contentRectangle.Height / 2, 2)), Vector.ToRadians(180 + multiGradientFill.Angle));
			Vector gradientLineEnd = Vector.FromPolar(Math.Sqrt(Math.Pow(contentRectangle.Width / 2, 2) + Math.Pow(contentRectangle.Height / 2, 2)), Vector.ToRadians(multiGradientFill.Angle));
			Vector gradientDirection = new Vector(Math.Abs(gradientLineBegin.X), Math.Abs(gradientLineBegin.Y)).GetPerpendicular();
			Vector crossPoint = GeometryUtilities.GetCrossPoint(new Vector(0, 0), new Vector(Math.Abs(gradientLineBegin.X), Math.Abs(gradientLineBegin.Y)),
					new Vector(contentRectangle.Width / 2, contentRectangle.Height / 2), new Vector(contentRectangle.Width / 2 + gradientDirection.X, contentRectangle.Height / 2 + gradientDirection.Y));
			// Projecting the corner (w/2, h/2) onto the folded direction gives the half-length at
			// which the gradient's ends touch the farthest corners.
			double gradientLength = Math.Sqrt(Math.Pow(crossPoint.X, 2) + Math.Pow(crossPoint.Y, 2));
			gradientLineBegin.Length = gradientLength;
			gradientLineEnd.Length = gradientLength;

			linearBrush.StartPoint = new System.Windows.Point(gradientLineBegin.X + contentRectangle.Width / 2, gradientLineBegin.Y + contentRectangle.Height / 2);
			linearBrush.EndPoint = new System.Windows.Point(gradientLineEnd.X + contentRectangle.Width / 2, gradientLineEnd.Y + contentRectangle.Height / 2);
			// Stops 0 and 1 are transparent, so the line fades from and to transparency outside
			// the listed portions. With colours at 0.2 and 0.8, the stretches from 0 to 0.2 and
			// from 0.8 to 1 blend with transparent.
			linearBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Transparent, 0));

			// Colours are added in list order, and each Portion is used directly as an offset
			// along the line. A Portion of 0.5, for example, places its colour at the rectangle's
			// centre.
			for (int i = 0; i < multiGradientFill.Colors.Count; i++)
			{
				linearBrush.GradientStops.Add(new GradientStop(multiGradientFill.Colors[i].Color.ColorToColor(), multiGradientFill.Colors[i].Portion));
			}
			linearBrush.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Transparent, 1));

			return linearBrush;
		}
	}
}
