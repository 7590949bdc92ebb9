using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Provides the fill traits with a color.
	/// </summary>
	public class SolidFill : Fill
	{
		/// <summary>
		/// White must match the DefaultValue attribute on Color.
		/// </summary>
		System.Drawing.Color color = System.Drawing.Color.White;

		/// <summary>
		/// Initializes a new instance of the <see cref="SolidFill"/> class.
		/// </summary>
		public SolidFill()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SolidFill"/> class with the specified <paramref name="color"/>.
		/// </summary>
		/// <param name="color"></param>
		[DesignConstructor]
		public SolidFill(System.Drawing.Color color)
		{
			this.color = color;
		}

		/// <summary>
		/// Gets or sets the color of the fill.
		/// </summary>
		[Serialization.XSerializable]
		[DefaultValue(typeof(Color), "White")]
		[LocalizableDescription("Framework.Desriptions", "SolidFill.Color", "The color of the fill.")]
		public System.Drawing.Color Color
		{
			get { return color; }
			set
			{
				CheckMutable();
				this.color = value;
			}
		}

		/// <summary>
		/// Creates a new brush object that matches the current fill.
		/// </summary>
		/// <param name="rect">A <see cref="VectorRectangle"/> that represents a bounding rectangle.</param>
		/// <returns>The <see cref="Brush"/> object that represent a given fill.</returns>
		public override System.Drawing.Brush CreateBrush(VectorRectangle rect)
		{
			// The bounding rectangle is ignored; a solid brush paints the same everywhere. The
			// caller owns and disposes the brush.
			return new System.Drawing.SolidBrush(color);
		}

		/// <summary>
		/// Gets the replacing color of the current fill.  
		/// </summary>
		/// <returns>The replacing <see cref="Color"/> object.</returns>
		public override System.Drawing.Color GetReplaceColor()
		{
			// A single color stands in for the fill where a brush cannot be used.
			return color;
		}

		/// <exclude/>
		public override object Clone()
		{
			return new SolidFill(this.Color);
		}

		/// <exclude/>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
				return false;

			SolidFill item = (SolidFill)obj;
			// Compared by ARGB, so a named color and an unnamed one with the same channels are
			// equal.
			return item.Color.ToArgb() == this.Color.ToArgb();
		}

		/// <exclude/>
		public override int GetHashCode()
		{
			// The hash ignores color, so equal fills may hash differently.
			return base.GetHashCode();
		}
	}
}
