using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	///  Defines a simple stroke. 
	/// </summary>
	public class SimpleStroke : Stroke
	{
		/// <summary>
		/// Defaults must match the DefaultValue attributes on the properties: width 1, Black,
		/// Solid, dash 5, dot 1, space 2.
		/// </summary>
		double width = 1;
		System.Drawing.Color color = System.Drawing.Color.Black;
		LineStyle style = LineStyle.Solid;
		float dashLenght = 5;
		float dotLenght = 1;
		float spaceLenght = 2;

		/// <summary>
		/// Initializes a new instance of <see cref="SimpleStroke"/> class.
		/// </summary>
		public SimpleStroke()
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="SimpleStroke"/> class with the specified line <paramref name="style"/>, <paramref name="color"/> and <paramref name="width"/>.
		/// </summary>
		/// <param name="style">The line style of the stroke.</param>
		/// <param name="color">The line color of the stroke.</param>
		/// <param name="width">The line width of the stroke. </param>
		public SimpleStroke(LineStyle style, System.Drawing.Color color, double width)
		{
			this.style = style;
			this.color = color;
			this.width = width;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="SimpleStroke"/> class with the specified line style, line color and line width, dash's, dot's and space's lengths of the stroke.
		/// </summary>
		/// <param name="style">Line style of the stroke from <see cref="Drawing.LineStyle"/> enumeration.</param>
		/// <param name="color">Line color of the stroke.</param>
		/// <param name="width">Line width of the stroke.</param>
		/// <param name="dashLenght">Dash's length of the stroke.</param>
		/// <param name="dotLenght">Dot's length of the stroke.</param>
		/// <param name="spaceLenght">Space's length of the stroke.</param>
		[DesignConstructor]
		public SimpleStroke(LineStyle style, System.Drawing.Color color, double width, float dashLenght, float dotLenght, float spaceLenght)
		{
			this.style = style;
			this.color = color;
			this.width = width;
			this.dashLenght = dashLenght;
			this.dotLenght = dotLenght;
			this.spaceLenght = spaceLenght;
		}

		/// <summary>
		/// Determines the line width of the stroke.
		/// </summary>
		[DefaultValue(1)]
		[Serialization.XSerializable]
		[LocalizableDescription("Framework.Desriptions", "SimpleStroke.Width", "Determines the line width of the stroke.")]
		public override double Width
		{
			get { return this.width; }
			set
			{
				// NaN and infinity are rejected first, so the range test below only sees finite
				// values.
				if (Double.IsNaN(value) || Double.IsInfinity(value))
					throw ExceptionBuilder.ArgumentNaNOrInfinity("value");
				// Width is accepted in 0 to 1000 inclusive; zero is allowed and gives a one-pixel
				// pen in CreatePen.
				if (value > 1000 || value < 0)
					throw ExceptionBuilder.ArgumentOutOfSpecificRange("value", 0, 1000);
				// The mutability check runs after validation, so bad input reports the argument
				// error even on a frozen stroke.
				CheckMutable();
				this.width = value;
			}
		}

		/// <summary>
		/// Determines the line color of the stroke.
		/// </summary>
		[LocalizableDescription("Framework.Desriptions", "SimpleStroke.Color", "Determines the line color of the stroke.")]
		[DefaultValue(typeof(System.Drawing.Color), "Black")]
		[Serialization.XSerializable]
		public System.Drawing.Color Color
		{
			get { return this.color; }
			set
			{
				CheckMutable();
				this.color = value;
			}
		}

		/// <summary>
		/// Determines the line style of the stroke..
		/// </summary>
		[Editor(typeof(Design.LineStyleEditor), typeof(UITypeEditor))]
		[Serialization.XSerializable]
		[DefaultValue(LineStyle.Solid)]
		[LocalizableDescription("Framework.Desriptions", "SimpleStroke.Style", "Determines the line style of the stroke..")]
		public LineStyle Style
		{
			get { return this.style; }
			set
			{
				CheckMutable();
				this.style = value;
			}
		}

		/// <summary>
		/// Determines dash lenth.
		/// </summary>
		[LocalizableDescription("Framework.Desriptions", "SimpleStroke.DashLenght", "Determines dash lenth.")]
		[Serialization.XSerializable]
		[DefaultValue(5f)]
		public float DashLenght
		{
			get { return dashLenght; }
			set
			{
				// The float is widened to double for the NaN and infinity checks; the result is
				// the same for float input.
				if (Double.IsNaN(value) || Double.IsInfinity(value))
					throw ExceptionBuilder.ArgumentNaNOrInfinity("value");
				// Lengths share the 0 to 1000 range of Width; a zero length is accepted here.
				if (value > 1000 || value < 0)
					throw ExceptionBuilder.ArgumentOutOfSpecificRange("value", 0, 1000);
				CheckMutable();
				this.dashLenght = value;
			}
		}

		/// <summary>
		/// Determines points' length.
		/// </summary>
		[LocalizableDescription("Framework.Desriptions", "SimpleStroke.DotLenght", "Determines points' length.")]
		[DefaultValue(1f)]
		[Serialization.XSerializable]
		public float DotLenght
		{
			get { return dotLenght; }
			set
			{
				if (Double.IsNaN(value) || Double.IsInfinity(value))
					throw ExceptionBuilder.ArgumentNaNOrInfinity("value");
				if (value > 1000 || value < 0)
					throw ExceptionBuilder.ArgumentOutOfSpecificRange("value", 0, 1000);
				CheckMutable();
				this.dotLenght = value;
			}
		}

		/// <summary>
		/// Determines space's length.
		/// </summary>
		[DefaultValue(2f)]
		[LocalizableDescription("Framework.Desriptions", "SimpleStroke.SpaceLenght", "Determines space's length.")]
		[Serialization.XSerializable]
		public float SpaceLenght
		{
			get { return spaceLenght; }
			set
			{
				if (Double.IsNaN(value) || Double.IsInfinity(value))
					throw ExceptionBuilder.ArgumentNaNOrInfinity("value");
				if (value > 1000 || value < 0)
					throw ExceptionBuilder.ArgumentOutOfSpecificRange("value", 0, 1000);
				CheckMutable();
				this.spaceLenght = value;
			}
		}

		/// <exclude/>
		public override System.Drawing.Pen CreatePen()
		{
			// None draws nothing, so callers must handle a null pen.
			if (this.style == LineStyle.None)
				return null;

			System.Drawing.Pen pen;

			// GDI+ treats a zero-width pen as a one-device-pixel line whatever the transform.
			if (this.width == 0)
				pen = new System.Drawing.Pen(this.color, 0);
			else
				pen = new System.Drawing.Pen(this.color, (float)this.width);

			// Solid and any style not listed keep the pen's default solid dash style.
			switch (this.style)
			{
				case LineStyle.Dot:
					// Dash pattern entries are multiples of the pen width, so a width of 2 with
					// dot 1 and space 2 draws 2-unit dots with 4-unit gaps.
					pen.DashPattern = new float[] { this.DotLenght, this.SpaceLenght };
					pen.DashStyle = DashStyle.Custom;
					break;
				case LineStyle.Dash:
					pen.DashPattern = new float[] { this.DashLenght, this.SpaceLenght };
					pen.DashStyle = DashStyle.Custom;
					break;
				case LineStyle.DashDot:
					// One cycle is dash, space, dot, space; the DashDotDot case repeats dot and
					// space once more.
					pen.DashPattern = new float[] { this.DashLenght, this.SpaceLenght, this.DotLenght, this.SpaceLenght };
					pen.DashStyle = DashStyle.Custom;
					break;
				case LineStyle.DashDotDot:
					pen.DashPattern = new float[] { this.DashLenght, this.SpaceLenght, this.DotLenght, this.SpaceLenght, this.DotLenght, this.SpaceLenght };
					pen.DashStyle = DashStyle.Custom;
					break;
			}

			return pen;
		}

		/// <exclude/>
		public override bool Equals(object obj)
		{
			if (obj == null || obj.GetType() != this.GetType())
				return false;

			// Colors compare by ARGB, so a named color equals an unnamed one with the same
			// channels.
			SimpleStroke other = (SimpleStroke)obj;

			return other.style == this.style &&
				other.width == this.width &&
				other.color.ToArgb() == this.color.ToArgb() &&
				other.SpaceLenght == this.SpaceLenght &&
				other.DotLenght == this.DotLenght &&
				other.DashLenght == this.DashLenght;
		}

		/// <exclude/>
		public override int GetHashCode()
		{
			// The hash uses only the style and the ARGB color, both compared in Equals, so equal
			// strokes hash alike.
			unchecked
			{
				return (this.style.GetHashCode() * 397) ^ this.color.ToArgb();
			}
		}

		/// <exclude/>
		public override object Clone()
		{
			// Passes values through the constructor, not the setters, so the copy skips validation
			// and the mutability check.
			return new SimpleStroke(this.Style, this.Color, this.Width, this.DashLenght, this.DotLenght, this.SpaceLenght);
		}
	}
}
