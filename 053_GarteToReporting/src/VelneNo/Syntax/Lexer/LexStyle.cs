using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace GarteTo.Reporting.VelneNo.Syntax.Lexer
{
	/// <summary>
	/// A style tokens are painted with.
	/// </summary>
	public class LexStyle
	{
		private string name = string.Empty;
		private Color foreColor = Color.Empty;
		private FontStyle fontStyle = FontStyle.Regular;

		/// <summary>
		/// Gets or sets the name the rules refer to the style by.
		/// </summary>
		[XmlAttribute]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets the colour of the text; empty paints it in the editor's colour.
		/// </summary>
		[XmlIgnore]
		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; }
		}

		/// <summary>
		/// Gets or sets <see cref="ForeColor"/> as the scheme's XML writes it (a colour name or
		/// #RRGGBB).
		/// </summary>
		[XmlAttribute("ForeColor")]
		[DefaultValue("")]
		[Browsable(false)]
		public string ForeColorName
		{
			get { return foreColor.IsEmpty ? string.Empty : ColorTranslator.ToHtml(foreColor); }
			set { foreColor = string.IsNullOrEmpty(value) ? Color.Empty : ColorTranslator.FromHtml(value); }
		}

		/// <summary>
		/// Gets or sets the font style of the text.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(FontStyle.Regular)]
		public FontStyle FontStyle
		{
			get { return fontStyle; }
			set { fontStyle = value; }
		}
	}
}
