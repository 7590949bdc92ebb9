using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// A color of a gradient together with its position on the gradient.
	/// </summary>
	public class GradientColor
	{
		private Color color = Color.Black;
		private double portion;

		/// <summary>
		/// Initializes a new instance of the <see cref="GradientColor"/> class.
		/// </summary>
		public GradientColor()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GradientColor"/> class.
		/// </summary>
		/// <param name="color">The color.</param>
		/// <param name="portion">The position of the color from 0 (start) to 1 (end).</param>
		public GradientColor(Color color, double portion)
		{
			this.color = color;
			this.Portion = portion;
		}

		/// <summary>
		/// Gets or sets the color.
		/// </summary>
		[XSerializable]
		[LocalizableDescription("Framework.Desriptions", "GradientColor.Color", "Determines the color.")]
		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		/// <summary>
		/// Gets or sets the position of the color from 0 (start) to 1 (end).
		/// </summary>
		[XSerializable]
		[LocalizableDescription("Framework.Desriptions", "GradientColor.Portion", "Determines the position of the color in the gradient.")]
		public double Portion
		{
			get { return portion; }
			set
			{
				if (value < 0 || value > 1)
					throw ExceptionBuilder.ArgumentOutOfSpecificRange("value", 0, 1);
				portion = value;
			}
		}

		/// <summary>
		/// Returns the color and its position.
		/// </summary>
		public override string ToString()
		{
			return color.Name + "; " + portion.ToString();
		}
	}
}
