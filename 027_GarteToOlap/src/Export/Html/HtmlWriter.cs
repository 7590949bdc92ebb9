using System;
using System.Text;
using System.Drawing;
using System.Globalization;
using GarteTo.Framework.Drawing;

namespace GarteTo.Olap.Export.Html
{
	/// <summary>
	/// Writes HTML as it goes; an opening tag is left unclosed so attributes can follow it until
	/// other output arrives.
	/// </summary>
	internal class HtmlWriter
	{
		private System.IO.TextWriter writer;
		private bool isOpenOpeningTag;

		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlWriter"/> class.
		/// </summary>
		/// <param name="writer">The writer.</param>
		public HtmlWriter(System.IO.TextWriter writer)
		{
			this.writer = writer;
		}

		/// <summary>
		/// Finishes a pending opening tag with "&gt;" before content or another tag is written.
		/// </summary>
		private void CloseOpeningTag()
		{
			if(isOpenOpeningTag)
				writer.Write(">");

			isOpenOpeningTag = false;
		}

		/// <summary>
		/// Writes the open tag.
		/// </summary>
		/// <param name="tagName">Name of the tag.</param>
		public void WriteOpenTag(string tagName)
		{
			CloseOpeningTag();
			isOpenOpeningTag = true;

			writer.Write("<" + tagName);
		}

		/// <summary>
		/// Writes the close tag.
		/// </summary>
		/// <param name="tagName">Name of the tag.</param>
		public void WriteCloseTag(string tagName)
		{
			CloseOpeningTag();

			writer.Write("</" + tagName + ">");
		}

		/// <summary>
		/// Wtites the attribute.
		/// </summary>
		/// <param name="attributeName">Name of the attribute.</param>
		/// <param name="value">The value.</param>
		public void WtiteAttribute(string attributeName, string value)
		{
			writer.Write(" " + attributeName + "=\"" + value + "\"");
		}

		/// <summary>
		/// Writes the text.
		/// </summary>
		/// <param name="text">The text.</param>
		public void WriteText(string text)
		{
			CloseOpeningTag();
			// The ampersand must be replaced first, or the ampersands of the entities added after
			// it would be escaped again.
			text = text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(" ", "&nbsp;");
			writer.Write(text);
		}

		/// <summary>
		/// Writes the style.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="style">The style.</param>
		public void WriteStyle(string name, string style)
		{
			CloseOpeningTag();
			writer.Write("." + name + " ");
			writer.Write("{" + style + "}");
		}

		/// <summary>
		/// Converts to punct.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public static string ConvertToPunct(int value)
		{
			// Pixels at 96 per inch to points at 72 per inch, for example 100 becomes "75.00pt";
			// the invariant culture keeps a dot as the decimal sign.
			return (value * 72F / 96F).ToString("0.00", CultureInfo.InvariantCulture) + "pt";
		}

		/// <summary>
		/// Gets the style.
		/// </summary>
		/// <param name="style">The style.</param>
		/// <param name="border">The border.</param>
		/// <returns></returns>
		public static string GetStyle(CellStyle style, CellBorder border)
		{
			StringBuilder s = new StringBuilder();
			s.Append(GetBorder(border));
			s.Append(GetFont(style.Font));
			s.Append(GetTextColor(style.ForeColor));
			s.Append(GetBackgroundColor(style.BackColor));
			s.Append(GetHAlign(style.ContentAlignment));
			s.Append(GetVAlign(style.ContentAlignment));
			
			return s.ToString();
		}

		private static string GetBorderLine(string sideName, Color color)
		{
			// A fully transparent colour gives a zero-width border, so no line is drawn.
			string width = color.A == 0 ? "0" : "1px";
			return "border-" + sideName + ":" + width + " solid " + ColorTranslator.ToHtml(color) + ";";
		}

		private static string GetBorder(CellBorder border)
		{
			return GetBorderLine("left",   border.VerticalLineColor) +
			       GetBorderLine("right",  border.VerticalLineColor) +
			       GetBorderLine("top",    border.HorizontalLineColor) +
			       GetBorderLine("bottom", border.HorizontalLineColor);
		}

		private static string GetFont(System.Drawing.Font font)
		{
			string fontString = "" +
				(font.Bold   ? "bold ":"") +
				(font.Italic ? "italic ":"") +
				((int)font.SizeInPoints).ToString() + "pt " + 
				font.FontFamily.GetName(0) + ";";

			return "font:" + fontString;
		}

		private static string GetTextColor(Color color)
		{
			return "color:" + ColorTranslator.ToHtml(color) + ";";
		}

		private static string GetBackgroundColor(Color color)
		{
			return "background-color:" + ColorTranslator.ToHtml(color) + ";";
		}

		/// <summary>
		/// Top and bottom alignments map directly; the middle alignments and any other value become
		/// "center".
		/// </summary>
		private static string GetVAlign(ContentAlignment align)
		{
			string a;
			switch(align)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					a = "top";
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					a = "bottom";
					break;
				default:
					a = "center";
					break;
			}

			return "vertical-align:" + a + ";";
		}

		/// <summary>
		/// Center and right alignments map directly; the left alignments and any other value become
		/// "left".
		/// </summary>
		private static string GetHAlign(ContentAlignment align)
		{
			string a;
			switch(align)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					a = "center";
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					a = "right";
					break;
				default:
					a = "left";
					break;
			}

			return "text-align:" + a + ";";
		}
	}
}
