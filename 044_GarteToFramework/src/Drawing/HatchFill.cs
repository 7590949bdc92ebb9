#region Using directives

using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Utilities;
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;

#endregion

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Represents hatch fill.
	/// </summary>
	public class HatchFill: Fill
	{
		#region Fields

		/// <summary>
		/// These initial values must match the DefaultValue attributes on the properties. Otherwise
		/// the designer and serializer will treat untouched fills as changed, or changed fills as
		/// default.
		/// </summary>
		private Color foreColor = Color.Black;
		private Color backColor = Color.White;
		private HatchStyle style = HatchStyle.BackwardDiagonal;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="HatchFill"/> class.
		/// </summary>
		public HatchFill()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HatchFill"/> class.
		/// </summary>
		/// <param name="foreColor">Foreground color.</param>
		/// <param name="backColor">Background color.</param>
		/// <param name="style">Hatch style.</param>
		[DesignConstructor()]
		public HatchFill(Color foreColor, Color backColor, HatchStyle style)
		{
			this.backColor = backColor;
			this.foreColor = foreColor;
			this.style = style;
		}

		#endregion
		#region Properties

		/// <summary>
		/// Indicates the foreground color.
		/// </summary>
		[LocalizableDescription("Framework.Desriptions", "HatchFill.ForeColor", 
			"Indicates the foreground color.")]
		[DefaultValue(typeof(Color), "Black")]
		[Description("Foreground color")]
		[XSerializable()]
		public Color ForeColor
		{
			get{return foreColor;}
			set
			{
				// CheckMutable runs before the assignment, so a rejected set leaves the stored
				// colour as it was.
				CheckMutable();
				foreColor = value;
			}
		}

		/// <summary>
		/// Indicates the background color.
		/// </summary>
		[DefaultValue(typeof(Color), "White")]
		[LocalizableDescription("Framework.Desriptions", "HatchFill.BackColor", 
			"Indicates the background color.")]
		[XSerializable()]
		public Color BackColor
		{
			get{return backColor;}
			set
			{
				CheckMutable();
				backColor = value;				
			}
		}

		/// <summary>
		/// Indicates the hatch fill style.
		/// </summary>
		[Editor(typeof(HatchStyleEditor), typeof(UITypeEditor))]
		[DefaultValue(HatchStyle.BackwardDiagonal)]
		[XSerializable()]
		[LocalizableDescription("Framework.Desriptions", "HatchFill.Style", 
			"Indicates the hatch fill style.")]
		public HatchStyle Style
		{
			get{return style;}
			set
			{
				CheckMutable();
				style = value;
			}
		}

		#endregion
		#region Methods

		/// <summary>
		/// Creates a <see cref="Brush"/>.
		/// </summary>
		/// <param name="rect">The rectangle bounding filled area, in vector coordinate system.</param>
		/// <returns>New <see cref="Brush"/> object.</returns>
		public override Brush CreateBrush(VectorRectangle rect)
		{
			// The bounding rectangle is not used because a hatch pattern does not depend on the
			// area it fills. The caller owns the returned brush and must dispose it.
			return new HatchBrush(style, foreColor, backColor);
		}

		/// <summary>
		/// Gets a color used for mouse picking area.
		/// </summary>
		/// <returns>Color object.</returns>
		public override Color GetReplaceColor()
		{
			// A single blended colour stands in for the two-colour pattern wherever the area is
			// painted flat for mouse picking.
			return GraphicsUtilites.MiddleColor(backColor,foreColor);
		}
		/// <summary>
		/// Creates a copy of this <see cref="HatchFill"/> object.
		/// </summary>
		/// <returns>A copy of this <see cref="HatchFill"/> object.</returns>
		public override object Clone()
		{
			// The copy is built from the current foreground colour, background colour and style,
			// not from any other state the base class may hold.
			return new HatchFill(ForeColor,BackColor,Style);
		}

	
		/// <summary>
		/// Indicates whether the specified <see cref="Object"/> is equal to the current 
		/// <see cref="HatchFill"/> instance.
		/// </summary>
		/// <param name="obj">The <see cref="Object"/> to compare with the current 
		/// <see cref="HatchFill"/> instance.</param>
		/// <returns>True if the specified <see cref="Object"/> is equal to the current 
		/// <see cref="HatchFill"/> , other false.</returns>
		public override bool Equals(object obj)
		{
			if(obj == null) return false;
			// Requires the exact same runtime type, so an instance of a class derived from
			// HatchFill never equals a plain HatchFill, even with identical colours and style.
			if(GetType() != obj.GetType()) return false;
			HatchFill hf = (HatchFill)obj;
			// Colours are compared by their ARGB values. A named colour such as Color.Red
			// therefore equals Color.FromArgb(255, 255, 0, 0), which Color's own equality would
			// treat as different.
			if(hf.BackColor.ToArgb() == BackColor.ToArgb() 
				&& hf.ForeColor.ToArgb() == ForeColor.ToArgb() 
				&& hf.Style == Style)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
		#endregion
	}
}
