using System;
using System.Drawing;
using System.Collections;
using GarteTo.Framework.Logging;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Text
{
	/// <exclude />
	internal struct FontSettings
	{
		public FontSettings(string name, int size, Color color)
		{
			this.Name = name;
			this.Color = color;
			this.Size = size;
		}

		public readonly string Name;

		public readonly Color Color;

		public readonly int Size;
	}

	/// <exclude />
	internal struct TagHandlers
	{
		public TagHandlers(OpenTagHandler openTag, CloseTagHandler closeTag)
		{
			this.OpenTag = openTag;
			this.CloseTag = closeTag;
		}

		public readonly OpenTagHandler OpenTag;

		public readonly CloseTagHandler CloseTag;
	}

	/// <exclude />
	[ExcludeDocumentation]
	public class HtmlReader : FormattedTextReader, IHtmlParserSite
	{
		TextStyle defaultTextStyle = new TextStyle(new FontDescriptor("Times New Roman", 12.0f, FontStyleMode.Off, FontStyleMode.Off, FontStyleMode.Off), Color.Black, Color.FromArgb(0, Color.White));

		/// <exclude />
		public TextStyle DefaultTextStyle
		{
			get { return defaultTextStyle; }
			set { defaultTextStyle = value; }
		}

		ParagraphStyle defaultParagraphStyle = new ParagraphStyle(ParagraphAlignment.Left);

		/// <exclude />
		public ParagraphStyle DefaultParagraphStyle
		{
			get { return defaultParagraphStyle; }
			set { defaultParagraphStyle = value; }
		}

		/// <summary>
		/// Static, so all instances share it; it is set at the start of each AppendText and used as
		/// the fallback when no FONT is open.
		/// </summary>
		static FontSettings defaultFontSettings;

		IFormattedText formattedText;

		Hashtable tagHandlers;

		ParagraphStyle paragraphStyle;

		int bolds;

		int italics;

		int underLines;

		Stack fonts;

		/// <summary>
		/// Whether a paragraph has already been added for the current paragraph style; it is
		/// cleared when a P opens or closes, so the next content starts a new paragraph.
		/// </summary>
		bool isParagraphExist;

		/// <summary>
		/// Set after P and BR so that the next text fragment drops its leading newlines.
		/// </summary>
		bool newLine;

		TextStyle CurrentStyle
		{
			get
			{
				// Uses the innermost open FONT, otherwise the defaults. A style flag is On while a
				// matching tag is open and otherwise takes the default style's setting.
				FontSettings fontSettings = defaultFontSettings;
				if (fonts.Count != 0)
					fontSettings = (FontSettings)fonts.Peek();
					return new TextStyle(new FontDescriptor(
						fontSettings.Name, fontSettings.Size,
						GetFontStyle(bolds, DefaultTextStyle.Font.Bold),
						GetFontStyle(italics, DefaultTextStyle.Font.Italic),
						GetFontStyle(underLines, DefaultTextStyle.Underline)),
					fontSettings.Color);
			}
		}

		/// <exclude />
		public override void AppendText(IFormattedText formattedText, string text)
		{
			this.isParagraphExist = false;
			try
			{
				// The size is truncated to an int, so 10.5 gives 10.
				defaultFontSettings = new FontSettings(DefaultTextStyle.Font.FamilyName,
					(int)DefaultTextStyle.Font.Size, DefaultTextStyle.TextColor);
				this.paragraphStyle = DefaultParagraphStyle;
				this.formattedText = formattedText;
				HtmlParser scaner = new HtmlParser(text, this);
				Init();
				scaner.Parse();
			}
			finally
			{
				formattedText = null;
				// These are released even if parsing throws; Init and Parsing rebuild them on the
				// next call.
				this.fonts = null;
				this.tagHandlers = null;
			}
		}

		private void Init()
		{
			tagHandlers = new Hashtable();
			TagHandlers handlers = new TagHandlers(new OpenTagHandler(OpenParagraphHandler),
				new CloseTagHandler(CloseParagraphHandler));
			tagHandlers.Add("P", handlers);
			handlers = new TagHandlers(new OpenTagHandler(OpenBreakHandler),
				new CloseTagHandler(DefaultCloseHandler));
			tagHandlers.Add("BR", handlers);
			handlers = new TagHandlers(new OpenTagHandler(OpenFontHandler),
				new CloseTagHandler(CloseFontHandler));
			tagHandlers.Add("FONT", handlers);
			handlers = new TagHandlers(new OpenTagHandler(OpenBoldHandler),
				new CloseTagHandler(CloseBoldHandler));
			tagHandlers.Add("B", handlers);
			handlers = new TagHandlers(new OpenTagHandler(OpenItalicHandler),
				new CloseTagHandler(CloseItalicHandler));
			tagHandlers.Add("I", handlers);
			handlers = new TagHandlers(new OpenTagHandler(OpenUnderLineHandler),
				new CloseTagHandler(CloseUnderLineHandler));
			tagHandlers.Add("U", handlers);
		}

		/// <summary>
		/// The match is case-insensitive, and any unrecognized value falls back to Left.
		/// </summary>
		private ParagraphAlignment ParseParagraphAligment(string value)
		{
			ParagraphAlignment aligment = ParagraphAlignment.Left;
			value = value.ToUpperInvariant();
			switch (value)
			{
				case "LEFT": aligment = ParagraphAlignment.Left; break;
				case "CENTER": aligment = ParagraphAlignment.Center; break;
				case "RIGHT": aligment = ParagraphAlignment.Right; break;
				case "JUSTIFY": aligment = ParagraphAlignment.Justify; break;
			}
			return aligment;
		}

		/// <summary>
		/// On a parse failure it logs a warning and keeps the enclosing FONT's color, or the
		/// default color when no FONT is open.
		/// </summary>
		private Color ParseColor(string value)
		{
			Color color = defaultFontSettings.Color;
			try
			{
				color = ColorTranslator.FromHtml(value);
			}
			catch (Exception exception)
			{
				Logger.WriteWarning(string.Format("Cannot parse color {0} : {1}", value, exception.ToString()));
				if (fonts.Count != 0)
					color = ((FontSettings)fonts.Peek()).Color;
			}
			return color;
		}

		/// <summary>
		/// Only whole numbers are accepted. A value that fails to parse or is below 1, such as "0",
		/// logs a warning and keeps the enclosing FONT's size or the default.
		/// </summary>
		private int ParseSize(string value)
		{
			int size = defaultFontSettings.Size;
			try
			{
				size = int.Parse(value.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
				if (size < 1)
					throw new FormatException();
			}
			catch (Exception exception)
			{
				Logger.WriteWarning(string.Format("Cannot parse size {0} : {1}", value, exception.ToString()));
				if (fonts.Count != 0)
					size = ((FontSettings)fonts.Peek()).Size;
			}
			return size;
		}

		/// <summary>
		/// An unknown BREAK name is logged at debug level and None is kept. Clearing
		/// isParagraphExist makes the next content add a paragraph with this style.
		/// </summary>
		private void OpenParagraphHandler(Hashtable attributes)
		{
			ParagraphAlignment aligment = ParagraphAlignment.Left;
			if (attributes.ContainsKey("ALIGN"))
				aligment = ParseParagraphAligment((string)attributes["ALIGN"]);
			ParagraphBreakType breakType = ParagraphBreakType.None;
			if (attributes.ContainsKey("BREAK"))
				try
				{
					breakType = ((ParagraphBreakType)Enum.Parse(typeof(ParagraphBreakType), (string)attributes["BREAK"], true));
				}
				catch (ArgumentException e)
				{
					Logger.WriteDebug("Cannot parse paragraph break type " + e.ToString());
				}
			paragraphStyle = new ParagraphStyle(aligment, breakType);
			isParagraphExist = false;
			newLine = true;
		}

		/// <summary>
		/// An empty &lt;p&gt;&lt;/p&gt; still adds a paragraph, because none was added while it was
		/// open.
		/// </summary>
		private void CloseParagraphHandler()
		{
			if (!isParagraphExist)
				formattedText.AddParagraph(paragraphStyle);
			paragraphStyle = DefaultParagraphStyle;
			isParagraphExist = false;
			newLine = true;
		}

		/// <summary>
		/// A nested FONT inherits face, size and color from the enclosing one and overrides only
		/// the attributes it gives, so &lt;font size=14&gt; inside a red font stays red.
		/// </summary>
		private void OpenFontHandler(Hashtable attributes)
		{
			string face = defaultFontSettings.Name;
			int size = defaultFontSettings.Size;
			Color color = defaultFontSettings.Color;
			if (fonts.Count != 0)
			{
				face = ((FontSettings)fonts.Peek()).Name;
				size = ((FontSettings)fonts.Peek()).Size;
				color = ((FontSettings)fonts.Peek()).Color;
			}
			if (attributes.ContainsKey("FACE"))
				face = (string)attributes["FACE"];
			if (attributes.ContainsKey("SIZE"))
				size = ParseSize((string)attributes["SIZE"]);
			if (attributes.ContainsKey("COLOR"))
				color = ParseColor((string)attributes["COLOR"]);
			fonts.Push(new FontSettings(face, size, color));
		}

		private void CloseFontHandler()
		{
			if (fonts.Count != 0)
				fonts.Pop();
		}

		private void OpenBoldHandler(Hashtable attributes)
		{
			bolds++;
		}

		private void CloseBoldHandler()
		{
			if (bolds != 0)
				bolds--;
		}

		private void OpenItalicHandler(Hashtable attributes)
		{
			italics++;
		}

		private void CloseItalicHandler()
		{
			if (italics != 0)
				italics--;
		}

		private void OpenUnderLineHandler(Hashtable attributes)
		{
			underLines++;
		}

		private void CloseUnderLineHandler()
		{
			if (underLines != 0)
				underLines--;
		}

		/// <summary>
		/// A BR that comes before any text still creates a paragraph before it breaks the line.
		/// </summary>
		private void OpenBreakHandler(Hashtable attributes)
		{
			if (!isParagraphExist)
				formattedText.AddParagraph(paragraphStyle);
			isParagraphExist = true;
			newLine = true;
			formattedText.LineBreak(CurrentStyle);
		}

		private void DefaultCloseHandler()
		{
		}

		/// <summary>
		/// Whitespace-only text adds nothing but still clears newLine. Other text drops its leading
		/// newlines after a P or BR and collapses runs of newlines: with newLine set,
		/// "\n\nab\n\n\ncd" becomes "ab\ncd".
		/// </summary>
		private void AddFragment(string text, TextStyle style)
		{
			if (text.Trim().Length != 0)
			{
				if (!isParagraphExist)
					{
						formattedText.AddParagraph(paragraphStyle);
						isParagraphExist = true;
					}
				if (newLine && text.Length > 0)
					text = text.TrimStart('\n');
				System.Text.StringBuilder textBuilder = new System.Text.StringBuilder(text);
				int i = 0;
				while (i < textBuilder.Length - 1)
				{
					if (textBuilder[i] == '\n' && textBuilder[i + 1] == '\n')
						textBuilder.Remove(i, 1);
					else
						i++;
				}
				formattedText.AddText(textBuilder.ToString(), style);
			}
			newLine = false;
		}		

		void IHtmlParserSite.Parsing()
		{
			this.paragraphStyle = defaultParagraphStyle;
			this.bolds = 0;
			this.italics = 0;
			this.underLines = 0;
			this.fonts = new Stack();
		}

		/// <summary>
		/// The scanner upper-cases tag names to match the table keys, and tags not in the table,
		/// such as SPAN, are ignored.
		/// </summary>
		void IHtmlParserSite.FindOpeningTag(string tagName, Hashtable attributes)
		{
			if (tagHandlers.Contains(tagName))
				((TagHandlers)tagHandlers[tagName]).OpenTag(attributes);
		}

		void IHtmlParserSite.FindClosingTag(string tagName)
		{
			if (tagHandlers.Contains(tagName))
				((TagHandlers)tagHandlers[tagName]).CloseTag();
		}

		void IHtmlParserSite.FindText(string text)
		{
			AddFragment(text, CurrentStyle);
		}

		/// <summary>
		/// A positive count gives On, a negative count gives Off, and zero gives the default mode.
		/// </summary>
		private FontStyleMode GetFontStyle(int mode, FontStyleMode defaultStyleMode)
		{
			if (mode > 0)
				return FontStyleMode.On;
			if (mode < 0)
				return FontStyleMode.Off;
			return defaultStyleMode;
		}

		void IHtmlParserSite.Parsed()
		{
		}
	}
}
