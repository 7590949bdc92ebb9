using System;
using System.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;

namespace GarteTo.Instrumentation.Model
{
	/// <summary>
	/// The sector of an ellipse from <see cref="StartAngle"/> over <see cref="SweepAngle"/>
	/// degrees, clockwise from the positive x axis.
	/// </summary>
	public class TruncatedEllipse : Ellipse
	{
		private double startAngle;
		private double sweepAngle = 270;

		/// <summary>
		/// Gets or sets the angle in degrees at which the sector starts.
		/// </summary>
		[XSerializable]
		[DefaultValue(0.0)]
		public double StartAngle
		{
			get { return startAngle; }
			set { startAngle = value; }
		}

		/// <summary>
		/// Gets or sets the angle in degrees that the sector spans.
		/// </summary>
		[XSerializable]
		[DefaultValue(270.0)]
		public double SweepAngle
		{
			get { return sweepAngle; }
			set { sweepAngle = value; }
		}

		protected override void PaintFigure(GraphicStream stream, VectorRectangle bounds)
		{
			if (Fill != null)
				stream.FillPie(Fill, bounds, startAngle, sweepAngle);
			if (Stroke != null)
				stream.DrawPie(Stroke, bounds, startAngle, sweepAngle);
		}

		/// <summary>
		/// Whether the point lies in the ellipse within the sector's angles.
		/// </summary>
		protected override bool Contains(Vector point)
		{
			if (!EllipseContains(point))
				return false;
			if (Math.Abs(sweepAngle) >= 360)
				return true;
			// The angle is measured on the ellipse stretched to a circle, as the sector is drawn.
			double angle = Math.Atan2((point.Y - Center.Y) / Size.Y, (point.X - Center.X) / Size.X) * 180 / Math.PI;
			double start = sweepAngle >= 0 ? startAngle : startAngle + sweepAngle;
			double offset = ((angle - start) % 360 + 360) % 360;
			return offset <= Math.Abs(sweepAngle);
		}
	}
}
