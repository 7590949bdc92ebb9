/*
 * Builds a WPF radial gradient brush for a spherical fill. Its centre sits at the rectangle's
 * middle, moved along the fill angle by Delta times the half-diagonal, and its radius reaches the
 * farthest corner.
 */
namespace GarteTo.Reporting.Export.Xps.FillAdapters
{
	using System;
	using System.Windows.Media;
	using System.Windows;

	using Framework.Drawing;
	using GarteTo.Framework.Geometry;

	public class SphericalFillAdapter : FillAdapter
	{
		public SphericalFillAdapter(Options documentOptions)
			: base(documentOptions)
		{
		}

		public override System.Windows.Media.Brush CreateBrush(Fill fill, VectorRectangle contentRectangle)
		{
			SphericalFill sphericalFill = fill as SphericalFill;
			// The constructor puts its first colour at the centre and its second at the rim, so
			// the fill's EndColor is the centre colour and StartColor the outer one.
			RadialGradientBrush radialBrush = new RadialGradientBrush(sphericalFill.EndColor.ColorToColor(), sphericalFill.StartColor.ColorToColor());

			radialBrush.MappingMode = BrushMappingMode.Absolute;

			double shift = Math.Sqrt(Math.Pow(contentRectangle.Width / 2, 2) + Math.Pow(contentRectangle.Height / 2, 2)) * sphericalFill.Delta;
			radialBrush.Center = new Point(contentRectangle.Width / 2, contentRectangle.Height / 2);
			// Subtracting an offset taken at the angle minus 180 degrees moves the centre toward
			// the fill angle itself. Dividing by 180/π converts degrees to radians.
			radialBrush.Center = new Point(contentRectangle.Width / 2 - shift * Math.Cos((sphericalFill.Angle - 180.0) / (180.0 / Math.PI)),
					contentRectangle.Height / 2 - shift * Math.Sin((sphericalFill.Angle - 180.0) / (180.0 / Math.PI)));
			radialBrush.GradientOrigin = radialBrush.Center;

			double distanceTopLeft = Math.Pow(radialBrush.Center.X - 0, 2) + Math.Pow(radialBrush.Center.Y - 0, 2);
			double distanceTopRight = Math.Pow(radialBrush.Center.X - contentRectangle.Width, 2) + Math.Pow(radialBrush.Center.Y - 0, 2);
			double distanceBottomLeft = Math.Pow(radialBrush.Center.X - 0, 2) + Math.Pow(radialBrush.Center.Y - contentRectangle.Height, 2);
			double distanceBottomRight = Math.Pow(radialBrush.Center.X - contentRectangle.Width, 2) + Math.Pow(radialBrush.Center.Y - contentRectangle.Height, 2);

			// Taking the farthest corner lets the outer colour reach every corner. For 200 x 100
			// with Delta 0, the centre is (100, 50) and the radius about 111.8. With Delta 0.5 at
			// angle 0, the centre moves to about (155.9, 50) and the radius grows to about 163.7.
			double radius = Math.Sqrt(Math.Max(Math.Max(distanceTopLeft, distanceTopRight), Math.Max(distanceBottomLeft, distanceBottomRight)));

			radialBrush.RadiusX = radius;
			radialBrush.RadiusY = radius;

			return radialBrush;
		}
	}
}
