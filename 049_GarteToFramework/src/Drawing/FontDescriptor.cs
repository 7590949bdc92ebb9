using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Describes a font by family, size in points and the bold, italic, underline and strikeout
	/// modes. A style left at <see cref="FontStyleMode.Default"/> is not applied.
	/// </summary>
	[TypeConverter(typeof(FontDescriptorConverter))]
	[Editor(typeof(FontDescriptorEditor), typeof(UITypeEditor))]
	public class FontDescriptor : ICloneable, IDisposable
	{
		private string familyName = "Arial";
		private float size = 10;
		private FontStyleMode bold = FontStyleMode.Default;
		private FontStyleMode italic = FontStyleMode.Default;
		private FontStyleMode underline = FontStyleMode.Default;
		private FontStyleMode strikeout = FontStyleMode.Default;

		/// <summary>
		/// Initializes a new instance of the <see cref="FontDescriptor"/> class (Arial, 10pt).
		/// </summary>
		public FontDescriptor()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FontDescriptor"/> class with the family and size.
		/// </summary>
		public FontDescriptor(string familyName, float size)
		{
			this.familyName = familyName;
			this.size = size;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FontDescriptor"/> class with the family, size, bold, italic and underline modes.
		/// </summary>
		public FontDescriptor(string familyName, float size, FontStyleMode bold, FontStyleMode italic, FontStyleMode underline)
			: this(familyName, size)
		{
			this.bold = bold;
			this.italic = italic;
			this.underline = underline;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FontDescriptor"/> class with all its values.
		/// </summary>
		public FontDescriptor(string familyName, float size, FontStyleMode bold, FontStyleMode italic, FontStyleMode underline, FontStyleMode strikeout)
			: this(familyName, size, bold, italic, underline)
		{
			this.strikeout = strikeout;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FontDescriptor"/> class that describes the given font.
		/// </summary>
		public FontDescriptor(Font font)
		{
			if (font == null)
				throw ExceptionBuilder.ArgumentNull("font");
			this.familyName = font.FontFamily.Name;
			this.size = font.SizeInPoints;
			this.bold = font.Bold ? FontStyleMode.On : FontStyleMode.Off;
			this.italic = font.Italic ? FontStyleMode.On : FontStyleMode.Off;
			this.underline = font.Underline ? FontStyleMode.On : FontStyleMode.Off;
			this.strikeout = font.Strikeout ? FontStyleMode.On : FontStyleMode.Off;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FontDescriptor"/> class as a copy of another one.
		/// </summary>
		public FontDescriptor(FontDescriptor prototype)
		{
			if (prototype == null)
				throw ExceptionBuilder.ArgumentNull("prototype");
			this.familyName = prototype.familyName;
			this.size = prototype.size;
			this.bold = prototype.bold;
			this.italic = prototype.italic;
			this.underline = prototype.underline;
			this.strikeout = prototype.strikeout;
		}

		/// <summary>
		/// Gets or sets the name of the font family.
		/// </summary>
		[XSerializable]
		[TypeConverter(typeof(FontDescriptorFamilyNameConverter))]
		[LocalizableDescription("Framework.Desriptions", "FontDescriptor.FamilyName", "Determines the font family name.")]
		public string FamilyName
		{
			get { return familyName; }
			set
			{
				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");
				familyName = value;
			}
		}

		/// <summary>
		/// Gets or sets the size of the font in points.
		/// </summary>
		[XSerializable]
		[LocalizableDescription("Framework.Desriptions", "FontDescriptor.Size", "Determines the font size in points.")]
		public float Size
		{
			get { return size; }
			set
			{
				if (value <= 0)
					throw ExceptionBuilder.ArgumentNegativeOrZero("value");
				size = value;
			}
		}

		/// <summary>
		/// Gets or sets the bold mode.
		/// </summary>
		[XSerializable]
		[DefaultValue(FontStyleMode.Default)]
		[LocalizableDescription("Framework.Desriptions", "FontDescriptor.Bold", "Determines whether the font is bold.")]
		public FontStyleMode Bold
		{
			get { return bold; }
			set { bold = value; }
		}

		/// <summary>
		/// Gets or sets the italic mode.
		/// </summary>
		[XSerializable]
		[DefaultValue(FontStyleMode.Default)]
		[LocalizableDescription("Framework.Desriptions", "FontDescriptor.Italic", "Determines whether the font is italic.")]
		public FontStyleMode Italic
		{
			get { return italic; }
			set { italic = value; }
		}

		/// <summary>
		/// Gets or sets the underline mode.
		/// </summary>
		[XSerializable]
		[DefaultValue(FontStyleMode.Default)]
		[LocalizableDescription("Framework.Desriptions", "FontDescriptor.Underline", "Determines whether the font is underlined.")]
		public FontStyleMode Underline
		{
			get { return underline; }
			set { underline = value; }
		}

		/// <summary>
		/// Gets or sets the strikeout mode.
		/// </summary>
		[XSerializable]
		[DefaultValue(FontStyleMode.Default)]
		[LocalizableDescription("Framework.Desriptions", "FontDescriptor.Strikeout", "Determines whether the font is struck out.")]
		public FontStyleMode Strikeout
		{
			get { return strikeout; }
			set { strikeout = value; }
		}

		/// <summary>
		/// Creates the GDI+ font described by the instance; the caller disposes it.
		/// </summary>
		public Font GetFont()
		{
			FontStyle style = FontStyle.Regular;
			if (bold == FontStyleMode.On)
				style |= FontStyle.Bold;
			if (italic == FontStyleMode.On)
				style |= FontStyle.Italic;
			if (underline == FontStyleMode.On)
				style |= FontStyle.Underline;
			if (strikeout == FontStyleMode.On)
				style |= FontStyle.Strikeout;
			return new Font(familyName, size, style, GraphicsUnit.Point);
		}

		/// <summary>
		/// Releases the descriptor. It holds no GDI+ resources itself: each font made by
		/// <see cref="GetFont"/> belongs to the caller, who disposes it.
		/// </summary>
		public void Dispose()
		{
		}

		/// <exclude/>
		public object Clone()
		{
			return new FontDescriptor(this);
		}

		/// <exclude/>
		public override bool Equals(object obj)
		{
			FontDescriptor other = obj as FontDescriptor;
			if (other == null || other.GetType() != GetType())
				return false;
			return other.familyName == familyName && other.size == size && other.bold == bold &&
				other.italic == italic && other.underline == underline && other.strikeout == strikeout;
		}

		/// <exclude/>
		public override int GetHashCode()
		{
			return familyName.GetHashCode() ^ size.GetHashCode();
		}

		/// <summary>
		/// Returns the family name and size.
		/// </summary>
		public override string ToString()
		{
			return familyName + "; " + size.ToString() + "pt";
		}
	}
}
