using System.Drawing.Drawing2D;
using System.ComponentModel;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Provides a gradiend fill that is light source emanates from the outside of the region.
	/// </summary>
	public class SphericalFill : Fill
	{
		/// <summary>
		/// Delta and angle default to zero, matching their DefaultValue attributes.
		/// </summary>
		double delta;
		double angle;
		System.Drawing.Color startColor = System.Drawing.Color.Black;
		System.Drawing.Color endColor = System.Drawing.Color.White;

		/// <summary>
		/// Creates an <see cref="SphericalFill"/> with with default colors and angle.
		/// </summary>
		public SphericalFill()
		{
		}

		/// <summary>
		/// Creates an <see cref="SphericalFill"/> with the specified colors and angle.
		/// </summary>
		/// <param name="startColor"></param>
		/// <param name="endColor"></param>
		/// <param name="angle"></param>
		public SphericalFill(System.Drawing.Color startColor, System.Drawing.Color endColor, double angle)
		{
			this.startColor = startColor;
			this.endColor = endColor;
			this.angle = angle;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SphericalFill"/> class with the specified colors and angle, and delta.
		/// </summary>
		/// <param name="startColor"></param>
		/// <param name="endColor"></param>
		/// <param name="angle"></param>
		/// <param name="delta"></param>
		[DesignConstructor]
		public SphericalFill(System.Drawing.Color startColor, System.Drawing.Color endColor, double angle, double delta)
		{
			this.startColor = startColor;
			this.endColor = endColor;
			this.angle = angle;
			this.delta = delta;
		}

		/// <summary>
		/// Gets or sets the relative coordinate of the center of the gradient.
		/// </summary>
		[LocalizableDescription("Framework.Desriptions", "SphericalFill.Delta", "Delta")]
		[Serialization.XSerializable]
		[DefaultValue(0.0)]
		public double Delta
		{
			get { return delta; }
			set
			{
				CheckMutable();
				this.delta = value;
			}
		}

		/// <summary>
		/// Gets or sets the start color for the gradient fill.
		/// </summary>
		[Serialization.XSerializable]
		[LocalizableDescription("Framework.Desriptions", "SphericalFill.StartColor", "Determines the start color for the gradient fill.")]
		[DefaultValue(typeof(System.Drawing.Color), "Black")]
		public System.Drawing.Color StartColor
		{
			get { return this.startColor; }
			set
			{
				CheckMutable();
				this.startColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the end color for the gradient fill.
		/// </summary>
		[LocalizableDescription("Framework.Desriptions", "SphericalFill.EndColor", "Determines the end color for the gradient fill.")]
		[DefaultValue(typeof(System.Drawing.Color), "White")]
		[Serialization.XSerializable]
		public System.Drawing.Color EndColor
		{
			get { return endColor; }
			set
			{
				CheckMutable();
				this.endColor = value;
			}
		}

		/// <summary>
		/// Gets the colors array.
		/// </summary>
		[Browsable(false)]
		public GradientColorCollection Colors
		{
			// A new collection on each read; edits to it never change the fill.
			get
			{
				// Positions are reversed from the property names: EndColor sits at 0 and
				// StartColor at 1.
				return new GradientColorCollection {
					new GradientColor(endColor, 0),
					new GradientColor(startColor, 1)
				};
			}
		}

		/// <summary>
		/// Represents the angle of the gradient effect in degrees.
		/// </summary>
		[Serialization.XSerializable]
		[LocalizableDescription("Framework.Desriptions", "SphericalFill.Angle", "Idicate the gradient angle of the fill.")]
		[DefaultValue(0.0)]
		public double Angle
		{
			get { return angle; }
			set
			{
				CheckMutable();
				this.angle = value;
			}
		}

		/// <exclude/>
		public override System.Drawing.Brush CreateBrush(VectorRectangle rect)
		{
			// An empty or inverted rectangle gives a null brush, so callers must handle null.
			if (rect.Width <= 0 || rect.Height <= 0)
				return null;

			// Delta and Angle move the gradient ellipse inside the bounding rectangle.
			VectorRectangle gradientRect = Fill.Utilities.GetFillRectangle(rect, this.Delta, this.Angle);
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse((System.Drawing.RectangleF)gradientRect);

			PathGradientBrush result = new PathGradientBrush(path);
			// End color is the center and start color the edge, matching the reversed order in
			// Colors.
			result.CenterColor = EndColor;
			result.SurroundColors = new System.Drawing.Color[] { StartColor };

			// The path is left for the garbage collector; the caller owns the returned brush.
			return result;
		}

		/// <exclude/>
		public override System.Drawing.Color GetReplaceColor()
		{
			// A single blended color stands in for the gradient where a brush cannot be used.
			return GraphicsUtilites.MiddleColor(this.startColor, this.endColor);
		}

		/// <exclude/>
		public override object Clone()
		{
			return new SphericalFill(this.StartColor, this.EndColor, this.Angle, this.Delta);
		}

		/// <exclude/>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
				return false;

			SphericalFill item = (SphericalFill)obj;
			// Angle and delta compare exactly; colors compare by ARGB value.
			return item.StartColor.ToArgb() == this.StartColor.ToArgb() &&
				item.EndColor.ToArgb() == this.EndColor.ToArgb() &&
				item.angle == this.angle &&
				item.delta == this.delta;
		}

		/// <exclude/>
		public override int GetHashCode()
		{
			// The hash ignores the compared fields, so equal fills may hash differently.
			return base.GetHashCode();
		}
	}
}
