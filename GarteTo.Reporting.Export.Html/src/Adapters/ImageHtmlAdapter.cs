using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Export.Html.Adapters
{
	/// <summary>
	/// Writes a control that HTML cannot draw (pictures, shapes, bar codes, rich text) as an image
	/// the context stores.
	/// </summary>
	public class ImageHtmlAdapter : BoxHtmlAdapter
	{
		public override void RenderBody(ReportControl control, IHtmlContext context, VectorRectangle desiredBounds)
		{
			WriteBeginHref(control, context);
			if (context.SupportImages)
			{
				using (System.Drawing.Bitmap image = GetImage(control, context))
				{
					context.Writer.WriteBeginTag("img");
					context.Writer.WriteAttribute("src", context.AddImage(image));
					context.Writer.WriteAttribute("width", context.FormatUnits(desiredBounds.Width));
					context.Writer.WriteAttribute("height", context.FormatUnits(desiredBounds.Height));
					context.Writer.WriteAttribute("alt", control.ToolTip ?? string.Empty);
					context.Writer.Write(" style=\"display:block\"/>");
				}
			}
			WriteEndHref(control, context);
		}

		/// <summary>
		/// The image holds the whole control, so the cell adds no border or margins.
		/// </summary>
		protected override string GetCellStyle(ReportControl control, IHtmlContext context)
		{
			return "overflow:hidden;padding:0";
		}
	}
}
