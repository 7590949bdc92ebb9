using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Provides a linear gradient fill between two colors.
	/// </summary>
	public class LinearGradientFill : Fill
	{
		double angle;
		System.Drawing.Color startColor = System.Drawing.Color.Black;
		System.Drawing.Color endColor = System.Drawing.Color.White;

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGradientFill"/> class.
		/// </summary>
		public LinearGradientFill()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGradientFill"/> class.
		/// </summary>
		/// <param name="startColor">The start color of the gradient.</param>
		/// <param name="endColor">The end color of the gradient.</param>
		/// <param name="angle">The gradient angle in degrees, clockwise from the x axis.</param>
		[DesignConstructor]
		public LinearGradientFill(System.Drawing.Color startColor, System.Drawing.Color endColor, double angle)
		{
			this.startColor = startColor;
			this.endColor = endColor;
			this.angle = angle;
		}

		/// <summary>
		/// Determines the start color for the gradient fill.
		/// </summary>
		[Serialization.XSerializable]
		[LocalizableDescription("Framework.Desriptions", "LinearGradientFill.StartColor", "Determines the start color for the gradient fill.")]
		[DefaultValue(typeof(System.Drawing.Color), "Black")]
		public System.Drawing.Color StartColor
		{
			get { return startColor; }
			set
			{
				CheckMutable();
				startColor = value;
			}
		}

		/// <summary>
		/// Determines the end color for the gradient fill.
		/// </summary>
		[Serialization.XSerializable]
		[LocalizableDescription("Framework.Desriptions", "LinearGradientFill.EndColor", "Determines the end color for the gradient fill.")]
		[DefaultValue(typeof(System.Drawing.Color), "White")]
		public System.Drawing.Color EndColor
		{
			get { return endColor; }
			set
			{
				CheckMutable();
				endColor = value;
			}
		}

		/// <summary>
		/// Indicates the gradient angle of the fill.
		/// </summary>
		[Serialization.XSerializable]
		[LocalizableDescription("Framework.Desriptions", "LinearGradientFill.Angle", "Indicates the gradient angle of the fill.")]
		[DefaultValue(0.0)]
		public double Angle
		{
			get { return angle; }
			set
			{
				CheckMutable();
				angle = value;
			}
		}

		/// <summary>
		/// Gets the two colors of the gradient: the start color at 0 and the end color at 1.
		/// </summary>
		[Browsable(false)]
		public GradientColorCollection Colors
		{
			// A new collection on each read; edits to it never change the fill.
			get
			{
				return new GradientColorCollection {
					new GradientColor(startColor, 0),
					new GradientColor(endColor, 1)
				};
			}
		}

		/// <summary>
		/// Creates the brush for given rectangle.
		/// </summary>
		/// <param name="rect">The rectangle.</param>
		/// <returns>The <see cref="Brush"/> object, or null for an empty rectangle.</returns>
		public override System.Drawing.Brush CreateBrush(VectorRectangle rect)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return null;
			LinearGradientBrush brush = new LinearGradientBrush((RectangleF)rect, startColor, endColor, (float)angle);
			brush.WrapMode = WrapMode.TileFlipXY;
			return brush;
		}

		/// <summary>
		/// Gets the replacing color of the fill.
		/// </summary>
		public override System.Drawing.Color GetReplaceColor()
		{
			return GraphicsUtilites.MiddleColor(this.startColor, this.endColor);
		}

		/// <exclude/>
		public override object Clone()
		{
			return new LinearGradientFill(this.StartColor, this.EndColor, this.Angle);
		}

		/// <exclude/>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
				return false;
			LinearGradientFill item = (LinearGradientFill)obj;
			return item.StartColor.ToArgb() == this.StartColor.ToArgb() &&
				item.EndColor.ToArgb() == this.EndColor.ToArgb() &&
				item.angle == this.angle;
		}

		/// <exclude/>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
