/*
 * Holds text as paragraphs of fragments and lays it out through IFormattedTextBuilder, so one
 * layout pass can draw, measure or serialize. AddParagraph, AddText and LineBreak append to the
 * current paragraph and mark the layout invalid. Build first measures the total height with a
 * builder that outputs nothing, shifts the text for vertical alignment, then hands each paragraph
 * to the real builder, recalculating paragraphs only while the layout is invalid. GetHtmlText and
 * ToString run Build with private builders to produce HTML or plain text. AddParagraph must come
 * before AddText or LineBreak, since both write to the current paragraph.
 */
using System;
using System.IO;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Text
{
	[ExcludeDocumentation]
	public class FormattedText : IFormattedText
	{
		private ParagraphCollection paragraphs;
		private Paragraph currentParagraph;
		/// <summary>
		/// Set by assigning VerticalInitialShift; from then on Build uses that shift instead of the
		/// alignment rule. Nothing here clears it.
		/// </summary>
		internal bool useShift = false;
		private double verticalInitialShift;
		private VerticalTextAlignment verticalTextAlignment;
		/// <summary>
		/// True after any content change or Resize, until a Build pass has recalculated every
		/// paragraph.
		/// </summary>
		private bool invalid = true;

		public double VerticalInitialShift
		{
			get { return verticalInitialShift; }
			set { useShift = true; verticalInitialShift = value; }
		}

		public void Build(IFormattedTextBuilder builder, VectorRectangle rect)
		{
			float verticalShift = 0;
			// Measured at the target width; while invalid, the measuring pass recalculates
			// paragraphs and Build's loop recalculates them again.
			float height = (float)GetFormattedTextHeight(builder, rect.Width);

			// Example with rect.Height 100 and text height 40: Center gives a shift of 30, any
			// other non-Top alignment gives 59. Text at least as tall as the rectangle gets no
			// shift.
			if (useShift)
				verticalShift = (float)VerticalInitialShift;
			else
				if (VerticalTextAlignment != VerticalTextAlignment.Top &&
					height < rect.Height)
					if (VerticalTextAlignment == VerticalTextAlignment.Center)
						verticalShift = (float)(rect.Height - height) / 2;
					else
					{
						verticalShift = (float)(rect.Height - height) - 1;
						// The gap is positive here but can be under 1, e.g. 100 - 99.5 - 1 = -0.5,
						// which is clamped to 0.
						if (verticalShift < 0)
							verticalShift = 0;
					}

			VectorRectangle formatTextRect = new VectorRectangle(rect.X,
				(rect.Y + verticalShift),
				rect.Width,
				(rect.Height - verticalShift));

			builder.StartBuild();
			VectorRectangle viewRect = formatTextRect;
			// A zero or negative width skips every paragraph, but StartBuild and EndBuild are
			// still called.
			if (paragraphs != null && viewRect.Width > 0)
			{
				foreach (Paragraph par in paragraphs)
				{
					// Each paragraph's Build returns the rectangle left below it, so layout stops
					// once earlier paragraphs have used up the height.
					if (viewRect.Height <= 0)
						break;
					if (invalid)
						par.Recalculate();
					builder.StartParagraph();
					viewRect = par.Build(builder, viewRect);
					builder.EndParagraph();
				}
			}
			builder.EndBuild();
			// Recalculation only happens again after Resize or added content marks the layout invalid.
			invalid = false;
		}

		/// <summary>
		/// Turns layout calls into HTML. It remembers the last written font face, size, colour and
		/// italic, bold and underline states, and writes a tag only when one of them changes.
		/// </summary>
		class HtmlFormattedTextBuilder : IFormattedTextBuilder
		{
			private StringWriter writer;
			private FontStyleMode italic;
			private FontStyleMode bold;
			private FontStyleMode underline;
			private string familyName = string.Empty;
			private double fontSize;
			private System.Drawing.Color textColor = System.Drawing.Color.Wheat;
			private bool isText;
			private bool isParagraphExist;
			private bool isParagraphStarted;


			public HtmlFormattedTextBuilder(StringWriter writer)
			{
				this.writer = writer;
			}

			public void OutText(string text, TextStyle style, TextMetric metric, double shift)
			{
				OutText(text, style, metric, shift, new System.Drawing.StringFormat());
			}

			public void OutText(string text, TextStyle style, TextMetric metric, double shift, System.Drawing.StringFormat format)
			{
				// Empty text writes nothing and does not count as text for EndParagraph.
				if (text == String.Empty)
					return;
				// Only the attributes that changed are written, e.g. a new size with the same face
				// and colour writes a font tag with just size.
				if (style.Font.FamilyName != familyName ||
					style.Font.Size != fontSize ||
					style.TextColor.ToArgb() != textColor.ToArgb())
				{
					writer.Write("<font");
					if (style.Font.FamilyName != familyName)
					{
						writer.Write(" face=\"" + style.Font.FamilyName + "\"");
						familyName = style.Font.FamilyName;
					}
					if (style.Font.Size != fontSize)
					{
						writer.Write(" size=\"" + style.Font.Size + "\"");
						fontSize = style.Font.Size;
					}
					if (style.TextColor.ToArgb() != textColor.ToArgb())
					{
						writer.Write(" color=\"" + System.Drawing.ColorTranslator.ToHtml(style.TextColor) + "\"");
						textColor = style.TextColor;
					}
					writer.Write(">");
				}
				WriteStyle(style.Font.Italic, "i", ref italic);
				WriteStyle(style.Font.Bold, "b", ref bold);
				WriteStyle(style.Underline, "u", ref underline);
				// The ampersand is escaped first so the entities added by later replacements are
				// not escaped again; a tab becomes four non-breaking spaces, \n becomes <br> and
				// \r is dropped.
				string outString = text.Replace("&", "&amp;").Replace(" ", "&nbsp;").Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;").
					Replace("<", "&lt;").Replace("\n", "<br>").Replace("\r", "");
				writer.Write(outString);
				isText = true;
			}

			/// <summary>
			/// Writes an opening tag when the mode changes to anything other than Off, and a
			/// closing tag when it changes to Off; e.g. bold going from On to Off writes
			/// &lt;/b&gt;.
			/// </summary>
			private void WriteStyle(FontStyleMode mode, string tag, ref FontStyleMode resMode)
			{
				if (mode != resMode)
				{
					writer.Write("<");
					if (mode == FontStyleMode.Off)
						writer.Write("/");
					writer.Write(tag + ">");
					resMode = mode;
				}
			}

			public void OutLine(System.Drawing.Color color, double width, double startX, double endX, double y)
			{ }

			public void NewParagraph(ParagraphStyle style)
			{
				writer.Write("<p");
				switch (style.Alignment)
				{
					case ParagraphAlignment.Right: writer.Write(" align=\"right\""); break;
					case ParagraphAlignment.Center: writer.Write(" align=\"center\""); break;
					case ParagraphAlignment.Justify: writer.Write(" align=\"justify\""); break;
				}
				writer.Write(">");
				isParagraphExist = true;
				isText = false;
			}

			/// <summary>
			/// The first line of a paragraph writes nothing; each later line writes &lt;br/&gt;
			/// first.
			/// </summary>
			public void NewLine(Vector startPoint, TextMetric lineMetric)
			{
				if (isParagraphStarted)
					writer.Write("<br/>");
				isParagraphStarted = true;
			}

			/// <summary>
			/// Every string measures 1 by 1, so the layout is not driven by real glyph sizes.
			/// </summary>
			public TextMetric GetTextMetric(string text, TextStyle style)
			{
				return new TextMetric(1, 1, 1);
			}

			public void StartParagraph()
			{
				isParagraphExist = false;
				isParagraphStarted = false;
			}

			/// <summary>
			/// A paragraph that never got NewParagraph becomes a bare &lt;br/&gt;; one without text
			/// gets a &lt;br/&gt; before &lt;/p&gt;.
			/// </summary>
			public void EndParagraph()
			{
				if (!isParagraphExist)
				{
					writer.Write("<br/>");
					return;
				}
				if (!isText)
					writer.Write("<br/>");
				writer.Write("</p>");
			}

			public void StartBuild()
			{ }

			public void EndBuild()
			{ }
		}

		/// <summary>
		/// Passes only GetTextMetric on to the wrapped builder, so paragraphs lay out with real
		/// metrics while nothing is written or drawn.
		/// </summary>
		class FormattedTextHeightCalculater : IFormattedTextBuilder
		{
			private IFormattedTextBuilder builder;

			public FormattedTextHeightCalculater(IFormattedTextBuilder builder)
			{
				this.builder = builder;
			}

			public void OutText(string text, TextStyle style, TextMetric metric, double shift)
			{ }

			void IFormattedTextBuilder.OutText(string text, TextStyle style, TextMetric metric, double shift, System.Drawing.StringFormat format)
			{ }
			
			public void OutLine(System.Drawing.Color color, double width, double startX, double endX, double y)
			{ }

			public void NewParagraph(ParagraphStyle style)
			{ }

			public void NewLine(Vector startPoint, TextMetric lineMetric)
			{ }

			public TextMetric GetTextMetric(string text, TextStyle style)
			{
				return builder.GetTextMetric(text, style);
			}

			public void StartParagraph()
			{ }

			public void EndParagraph()
			{ }

			public void StartBuild()
			{ }

			public void EndBuild()
			{ }
		}

		public double GetFormattedTextHeight(IFormattedTextBuilder builder, double width)
		{
			FormattedTextHeightCalculater textMemoryMeasurer =
				new FormattedTextHeightCalculater(builder);
			// The height is unbounded so no paragraph is cut off, and the top starts at 0, so the
			// final Top is the height used.
			VectorRectangle viewRect = new VectorRectangle(0, 0, (float)width, Double.PositiveInfinity);
			if (paragraphs != null)
				foreach (Paragraph par in paragraphs)
				{
					if (invalid)
						par.Recalculate();
					viewRect = par.Build(textMemoryMeasurer, viewRect);
				}
			return viewRect.Top;
		}


		/// <summary>
		/// Only marks the layout invalid; the next Build or height query recalculates the
		/// paragraphs.
		/// </summary>
		public void Resize()
		{
			invalid = true;
		}

		/// <summary>
		/// Writes the raw fragment text with a newline between lines and none before the first.
		/// notFirstLine is not reset per paragraph, so the separator also falls between paragraphs.
		/// </summary>
		class TextFormattedTextBuilder : IFormattedTextBuilder
		{
			private StringWriter writer;
			private bool notFirstLine = false;

			public TextFormattedTextBuilder(StringWriter writer)
			{
				this.writer = writer;
			}

			public void StartBuild()
			{ }

			public void OutText(string text, TextStyle style, TextMetric metric, double shift, System.Drawing.StringFormat format)
			{
				writer.Write(text);
			}

			void IFormattedTextBuilder.OutText(string text, TextStyle style, TextMetric metric, double shift)
			{
				// The five-argument overload ignores the format, so passing null is enough.
				OutText(text, style, metric, shift, null);
			}

			public void OutLine(System.Drawing.Color color, double width, double startX, double endX, double y)
			{ }

			public TextMetric GetTextMetric(string text, TextStyle style)
			{
				return new TextMetric(1, 1, 1);
			}

			public void EndParagraph()
			{ }
			
			public void NewLine(Vector startPoint, TextMetric lineMetric)
			{
				if (notFirstLine)
					writer.Write(Environment.NewLine);
				notFirstLine = true;
			}

			public void StartParagraph()
			{ }

			public void EndBuild()
			{ }

			public void NewParagraph(ParagraphStyle style)
			{ }
		}

		public string GetHtmlText()
		{
			using (StringWriter writer = new StringWriter())
			{
				HtmlFormattedTextBuilder builder = new HtmlFormattedTextBuilder(writer);
				// Builds over an unbounded rectangle and returns everything the builder wrote to
				// the writer.
				Build(builder, new VectorRectangle(0, 0, Double.PositiveInfinity, Double.PositiveInfinity));
				return writer.GetStringBuilder().ToString();
			}
		}

		/// <summary>
		/// True when the last added text ended on a separator. When it is false, the next text that
		/// starts with a word is glued to the previous fragment.
		/// </summary>
		bool lastCanBreak = true;
		public void AddParagraph(ParagraphStyle paragraphStyle)
		{
			lastCanBreak = true;
			invalid = true;
			if (paragraphs == null)
				paragraphs = new ParagraphCollection();
			currentParagraph = new Paragraph(paragraphStyle);
			paragraphs.Add(currentParagraph);
		}

		public void AddText(string text, TextStyle style)
		{

			// Example: AddText("ab cd") adds "ab", a splitter and "cd", leaving lastCanBreak
			// false. A following AddText("ef") turns "cd" into a NeverBreak copy and then adds
			// "ef". AddText("x ") splits into "x" and "", adding "x" and a splitter and setting
			// lastCanBreak to true. The same splitter instance is added at every gap.
			string[] parts = text.Split(new char[] { '\r', '\n', ' ' });
			invalid = true;
			if (parts.Length > 0)
			{
				if (parts[0] != null && parts[0] != String.Empty)
					if (!lastCanBreak && currentParagraph.Fragments.Count != 0)
					{
						int index = currentParagraph.Fragments.Count - 1;
						Fragment fragment = currentParagraph.Fragments[index];
						currentParagraph.Fragments[index] = new Fragment(fragment.Text, fragment.Style, FragmentType.NeverBreak);
					}
				lastCanBreak = (parts[parts.Length - 1] == null || parts[parts.Length - 1] == String.Empty);
				Fragment splitter = new Fragment(" ", style, FragmentType.WordsSplit);
				for (int i = 0; i < parts.Length; i++)
				{
					if (parts[i] != null)
						if (parts[i] != String.Empty)
						{
							currentParagraph.Fragments.Add(new Fragment(parts[i], style));
							if (i != parts.Length - 1)
								currentParagraph.Fragments.Add(splitter);
						}
						else
							if (i != parts.Length - 1)
								currentParagraph.Fragments.Add(splitter);
				}
			}
		}

		/// <summary>
		/// Adds an empty WordsSplit fragment followed by an empty AlwaysBreak fragment. Resetting
		/// lastCanBreak keeps the next text from being glued across the break.
		/// </summary>
		public void LineBreak(TextStyle style)
		{
			lastCanBreak = true;
			invalid = true;
			currentParagraph.Fragments.Add(new Fragment("", style, FragmentType.WordsSplit));
			currentParagraph.Fragments.Add(new Fragment("", style, FragmentType.AlwaysBreak));
		}

		/// <summary>
		/// invalid and lastCanBreak keep their values; the next AddParagraph resets both.
		/// </summary>
		public void Clear()
		{
			paragraphs = null;
			currentParagraph = null;
		}

		public VerticalTextAlignment VerticalTextAlignment
		{
			get { return verticalTextAlignment; }
			set	{ verticalTextAlignment = value; }
		}

		private Unit unit = Unit.Pixel;
		public Unit Unit
		{
			get { return unit; }
			set { unit = value; }
		}

		public override string ToString()
		{
			using (StringWriter writer = new StringWriter())
			{
				TextFormattedTextBuilder builder = new TextFormattedTextBuilder(writer);
				Build(builder, new VectorRectangle(0, 0, Double.PositiveInfinity, Double.PositiveInfinity));
				return writer.GetStringBuilder().ToString();
			}
		}
	}
}
