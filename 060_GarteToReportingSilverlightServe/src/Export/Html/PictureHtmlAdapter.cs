using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Html;
using GarteTo.Reporting.Export.Html.Adapters;

namespace GarteTo.Reporting.Silverlight.Server.Export.Html
{
	/// <summary>
	/// Writes the controls that HTML cannot draw as images that the service's GetImage resource
	/// serves, when the export runs through <see cref="SlHtmlContext"/>; elsewhere as the stored
	/// images of <see cref="ImageHtmlAdapter"/>.
	/// </summary>
	internal class PictureHtmlAdapter : ImageHtmlAdapter
	{
		private static bool registered;

		/// <summary>
		/// Registers the adapter for the image-drawn controls, once.
		/// </summary>
		public static void Register()
		{
			if (!registered)
			{
				HtmlExportFilter.RegisterAdapter(typeof(Picture), typeof(PictureHtmlAdapter));
				HtmlExportFilter.RegisterAdapter(typeof(Shape), typeof(PictureHtmlAdapter));
				HtmlExportFilter.RegisterAdapter(typeof(BarCode), typeof(PictureHtmlAdapter));
				HtmlExportFilter.RegisterAdapter(typeof(RichText), typeof(PictureHtmlAdapter));
			}
			registered = true;
		}

		public override void RenderBody(ReportControl control, IHtmlContext context, VectorRectangle desiredBounds)
		{
			SlHtmlContext slHtmlContext = context as SlHtmlContext;
			if (slHtmlContext == null)
			{
				base.RenderBody(control, context, desiredBounds);
				return;
			}
			int pageIndex = control.Document.Pages.IndexOf(control.Page);
			int controlIndex = control.Page.Controls.IndexOf(control);
			WriteBeginHref(control, context);
			context.Writer.WriteBeginTag("img");
			context.Writer.WriteAttribute("src", slHtmlContext.GetImageUrl(controlIndex, pageIndex));
			context.Writer.WriteAttribute("width", context.FormatUnits(desiredBounds.Width));
			context.Writer.WriteAttribute("height", context.FormatUnits(desiredBounds.Height));
			context.Writer.WriteAttribute("alt", control.ToolTip ?? string.Empty);
			context.Writer.Write(" style=\"display:block\"/>");
			WriteEndHref(control, context);
		}
	}
}
