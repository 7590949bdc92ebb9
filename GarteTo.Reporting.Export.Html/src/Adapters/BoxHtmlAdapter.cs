using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web.UI;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Html.RenderHelpers;

namespace GarteTo.Reporting.Export.Html.Adapters
{
	/// <summary>
	/// Writes a control as a table placed at the control's bounds on its page, with one cell that
	/// carries the fill, the border and the margins of a box; derived adapters write the body.
	/// </summary>
	public class BoxHtmlAdapter
	{
		/// <summary>
		/// Writes the control.
		/// </summary>
		public virtual void Render(ReportControl control, IHtmlContext context)
		{
			VectorRectangle bounds = control.VisualBounds;
			context.CurrentControlBounds = bounds;
			HtmlTextWriter writer = context.Writer;

			string bookmark = context.GetBookmark(control);
			if (bookmark.Length > 0)
			{
				writer.WriteBeginTag("a");
				writer.WriteAttribute("name", bookmark);
				writer.Write('>');
				writer.WriteEndTag("a");
			}

			writer.WriteBeginTag("table");
			writer.WriteAttribute("cellpadding", "0");
			writer.WriteAttribute("cellspacing", "0");
			writer.WriteAttribute("style", "position:absolute;border-collapse:collapse;table-layout:fixed;left:" + context.FormatUnits(bounds.X) +
				";top:" + context.FormatUnits(bounds.Y) + ";width:" + context.FormatUnits(bounds.Width) + ";height:" + context.FormatUnits(bounds.Height));
			writer.Write('>');
			writer.Write("<tr>");
			writer.WriteBeginTag("td");
			Box box = control as Box;
			if (box != null && !Fill.IsNullOrEmpty(box.Fill))
			{
				IFillWriter fillWriter = context.GetRenderHelper<IFillWriter>();
				if (fillWriter != null)
					fillWriter.WriteFillStyle(box, context);
				else
					writer.WriteAttribute("bgcolor", ColorTranslator.ToHtml(box.Fill.GetReplaceColor()));
			}
			writer.WriteAttribute("style", GetCellStyle(control, context));
			RenderStyle(control, context);
			writer.Write('>');
			RenderBody(control, context, bounds);
			writer.WriteEndTag("td");
			writer.Write("</tr>");
			writer.WriteEndTag("table");
			if (context.Filter.AddSearchTags && !string.IsNullOrEmpty(control.UniqueName))
			{
				// A hidden box over the control, named by the control's unique name, that the web
				// viewer's client shows when a search finds the control.
				writer.WriteBeginTag("div");
				writer.WriteAttribute("data-uid", control.UniqueName, true);
				writer.WriteAttribute("style", "display:none;position:absolute;left:" + context.FormatUnits(bounds.X) + ";top:" + context.FormatUnits(bounds.Y) +
					";width:" + context.FormatUnits(bounds.Width) + ";height:" + context.FormatUnits(bounds.Height));
				writer.Write('>');
				writer.WriteEndTag("div");
			}
			context.WriteLine();
		}

		/// <summary>
		/// Writes more attributes of the control's cell; the tag is still open.
		/// </summary>
		public virtual void RenderStyle(ReportControl control, IHtmlContext context)
		{
		}

		/// <summary>
		/// Writes the content of the control's cell; a plain box has none.
		/// </summary>
		public virtual void RenderBody(ReportControl control, IHtmlContext context, VectorRectangle desiredBounds)
		{
		}

		/// <summary>
		/// Gets the CSS of the control's cell: its size, border and margins.
		/// </summary>
		protected virtual string GetCellStyle(ReportControl control, IHtmlContext context)
		{
			StringBuilder style = new StringBuilder("overflow:hidden;padding:0");
			Box box = control as Box;
			if (box != null)
			{
				Margins margins = box.Margins;
				style.Append(";padding-top:").Append(context.FormatUnits(margins.Top));
				style.Append(";padding-bottom:").Append(context.FormatUnits(margins.Bottom));
				style.Append(";padding-left:").Append(context.FormatUnits(margins.Left));
				style.Append(";padding-right:").Append(context.FormatUnits(margins.Right));
				if (box.Border != null)
				{
					AppendBorder(style, "top", box.Border.TopLine);
					AppendBorder(style, "bottom", box.Border.BottomLine);
					AppendBorder(style, "left", box.Border.LeftLine);
					AppendBorder(style, "right", box.Border.RightLine);
				}
			}
			return style.ToString();
		}

		private static void AppendBorder(StringBuilder style, string side, BorderLine line)
		{
			if (line.Style == LineStyle.None)
				return;
			// Border widths are in points; at least one pixel is drawn.
			double width = Math.Max(1, Math.Round(line.Width * 96 / 72));
			string lineStyle = line.Style == LineStyle.Solid ? "solid" : (line.Style == LineStyle.Dot ? "dotted" : "dashed");
			style.Append(";border-").Append(side).Append(':').Append(width.ToString(CultureInfo.InvariantCulture)).Append("px ")
				.Append(lineStyle).Append(' ').Append(ColorTranslator.ToHtml(line.Color));
		}

		/// <summary>
		/// Opens a link when the control has a hyperlink.
		/// </summary>
		protected void WriteBeginHref(ReportControl control, IHtmlContext context)
		{
			string hyperlink = context.GetHyperlink(control);
			if (hyperlink.Length > 0)
			{
				context.Writer.WriteBeginTag("a");
				context.Writer.WriteAttribute("href", hyperlink, true);
				context.Writer.WriteAttribute("target", "_blank");
				context.Writer.Write('>');
			}
		}

		/// <summary>
		/// Closes the link that <see cref="WriteBeginHref"/> opened.
		/// </summary>
		protected void WriteEndHref(ReportControl control, IHtmlContext context)
		{
			if (context.GetHyperlink(control).Length > 0)
				context.Writer.WriteEndTag("a");
		}

		/// <summary>
		/// Draws the control on a transparent image of its size at the filter's resolution.
		/// </summary>
		protected Bitmap GetImage(ReportControl control, IHtmlContext context)
		{
			int dpi = context.Filter.ImagesResolution;
			VectorRectangle bounds = control.VisualBounds;
			double scale = dpi / 300d;
			Bitmap bitmap = new Bitmap(Math.Max(1, (int)Math.Round(bounds.Width * scale)), Math.Max(1, (int)Math.Round(bounds.Height * scale)));
			bitmap.SetResolution(dpi, dpi);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				graphics.ScaleTransform((float)scale, (float)scale);
				graphics.TranslateTransform(-(float)bounds.X, -(float)bounds.Y);
				control.Paint(new PaintArguments(graphics, bounds));
			}
			return bitmap;
		}
	}
}
