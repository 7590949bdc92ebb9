using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Export.Html.Adapters
{
	/// <summary>
	/// Writes the display text of a text control with its font, colour and alignment.
	/// </summary>
	public class TextControlHtmlAdapter : BoxHtmlAdapter
	{
		public override void RenderBody(ReportControl control, IHtmlContext context, VectorRectangle desiredBounds)
		{
			TextControl textControl = (TextControl)control;
			// Encode before adding <br/>, or the tags would be escaped too. CRLF becomes LF first
			// so no stray \r is left: "a\r\nb" gives "a<br/>b". A null text renders as empty.
			string text = HttpUtility.HtmlEncode(textControl.GetDisplayText() ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "<br/>");
			WriteBeginHref(control, context);
			// Rotation is written only for a nonzero angle and when the filter allows CSS3
			// transforms. Otherwise the text is written unrotated.
			if (textControl.Angle != 0 && context.Filter.UseCSS3Transforms)
			{
				// The angle is negated and written culture-invariant, so Angle 22.5 gives
				// "rotate(-22.5deg)" and never a decimal comma.
				context.Writer.Write("<div style=\"transform:rotate(" + (-textControl.Angle).ToString(CultureInfo.InvariantCulture) + "deg)\">");
				context.Writer.Write(text);
				context.Writer.Write("</div>");
			}
			else
				context.Writer.Write(text);
			WriteEndHref(control, context);
		}

		protected override string GetCellStyle(ReportControl control, IHtmlContext context)
		{
			TextControl textControl = (TextControl)control;
			StringBuilder style = new StringBuilder(base.GetCellStyle(control, context));
			if (textControl.Font != null)
			{
				// The Font built here is disposed once its values are read.
				using (Font font = textControl.Font.GetFont())
				{
					style.Append(";font-family:'").Append(font.FontFamily.Name).Append('\'');
					// Font sizes are in points, 300 / 72 report units each.
					style.Append(";font-size:").Append(context.FormatUnits(font.SizeInPoints * 300 / 72));
					if (font.Bold)
						style.Append(";font-weight:bold");
					if (font.Italic)
						style.Append(";font-style:italic");
					// text-decoration holds one value here, so underline wins when both are set.
					if (font.Underline || font.Strikeout)
						style.Append(";text-decoration:").Append(font.Underline ? "underline" : "line-through");
				}
			}
			// Without a text fill no color is written.
			if (!Fill.IsNullOrEmpty(textControl.TextFill))
				style.Append(";color:").Append(ColorTranslator.ToHtml(textControl.TextFill.GetReplaceColor()));
			style.Append(";text-align:").Append(GetHorizontalAlign(textControl.TextAlign));
			style.Append(";vertical-align:").Append(GetVerticalAlign(textControl.TextAlign));
			style.Append(";white-space:").Append(textControl.WordWrap ? "normal" : "nowrap");
			return style.ToString();
		}

		/// <summary>
		/// The default covers the left column and any other value.
		/// </summary>
		private static string GetHorizontalAlign(ContentAlignment alignment)
		{
			switch (alignment)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					return "center";
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					return "right";
				default:
					return "left";
			}
		}

		/// <summary>
		/// The default covers the top row and any other value.
		/// </summary>
		private static string GetVerticalAlign(ContentAlignment alignment)
		{
			switch (alignment)
			{
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					return "middle";
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					return "bottom";
				default:
					return "top";
			}
		}
	}
}
