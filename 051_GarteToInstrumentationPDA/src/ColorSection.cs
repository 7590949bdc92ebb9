/*
 * Pairs a color with a decimal maximum percentage, defaulting to black and 100, and formats both
 * as text. The attribute attaches a designer type converter.
 */
using System.Drawing;

namespace GarteTo.InstrumentationPDA
{
	[System.ComponentModel.TypeConverter(typeof(Design.ColorSectionConverter))]
	public class ColorSection
	{
		private Color color = Color.Black;
		private decimal maximumPercent = 100;

		public ColorSection() {}
		public ColorSection(Color color, decimal maximumPercent)
		{
			this.color = color;
			this.maximumPercent = maximumPercent;
		}

		public override string ToString()
		{
			// For example, black at 75 gives "Color [Black] - 75%".
			return color.ToString()+" - "+maximumPercent+"%";
		}
		
		public Color Color 
		{
			get
			{
				return color;
			}
			set
			{
				if(color != value) 
				{
					color = value;
				}
			}
		}

		public decimal MaximumPercent
		{
			get
			{
				return maximumPercent;
			}
			set
			{
				// The value is not range-checked, so a negative number or one above 100 is stored
				// as given.
				if(maximumPercent != value)
				{
					maximumPercent = value;
				}
			}
		}
	}
}
