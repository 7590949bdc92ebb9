using System.Drawing;
using System.Globalization;
using System.IO;
using System.Web.UI;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Html;
using GarteTo.Reporting.Export.Html.RenderHelpers;

namespace GarteTo.Reporting.Silverlight.Server.Export.Html
{
	/// <summary>
	/// The HTML context of the service's exports: writes through an HtmlContext, and points the
	/// images and fills of the document's controls at the service's REST resources (GetImage,
	/// GetControlFill) of the document.
	/// </summary>
	internal class SlHtmlContext : IHtmlContext
	{
		private readonly HtmlContext context;
		private readonly string documentId;

		public SlHtmlContext(Stream stream, HtmlExportFilter filter, string docId)
		{
			context = new HtmlContext(stream, filter);
			documentId = docId;
		}

		/// <summary>
		/// The URL of the image of the control (zero-based indices).
		/// </summary>
		public string GetImageUrl(int controlIndex, int pageIndex)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}/GetImage?id={1}&pageIndex={2}&controlIndex={3}",
				ReportService.GetResourcesUrl(), documentId, pageIndex, controlIndex);
		}

		/// <summary>
		/// The URL of the fill of the box (zero-based indices), drawn at the size in pixels.
		/// </summary>
		public string GetFillImageUrl(int controlIndex, int pageIndex, int width, int height)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}/GetControlFill?documentId={1}&pageNumber={2}&controlIndex={3}&width={4}&height={5}",
				ReportService.GetResourcesUrl(), documentId, pageIndex, controlIndex, width, height);
		}

		#region IHtmlContext Members

		public string AddImage(Bitmap bitmap)
		{
			return context.AddImage(bitmap);
		}

		public void DecIndent()
		{
			context.DecIndent();
		}

		public HtmlExportFilter Filter
		{
			get { return context.Filter; }
		}

		public string FormatUnits(double value)
		{
			return context.FormatUnits(value);
		}

		public string GetBookmark(ReportControl control)
		{
			return context.GetBookmark(control);
		}

		public string GetHyperlink(ReportControl control)
		{
			return context.GetHyperlink(control);
		}

		public void IncIndent()
		{
			context.IncIndent();
		}

		public double Scale
		{
			get { return context.Scale; }
		}

		public double ScaleValue(double value)
		{
			return context.ScaleValue(value);
		}

		public bool SupportImages
		{
			get { return true; }
		}

		public string Units
		{
			get { return context.Units; }
		}

		public void WriteLine()
		{
			context.WriteLine();
		}

		public HtmlTextWriter Writer
		{
			get { return context.Writer; }
		}

		public VectorRectangle CurrentControlBounds
		{
			get { return context.CurrentControlBounds; }
			set { context.CurrentControlBounds = value; }
		}

		/// <summary>
		/// Box fills are written by the service's <see cref="FillWriter"/>.
		/// </summary>
		public T GetRenderHelper<T>()
		{
			if (typeof(T) == typeof(IFillWriter))
				return (T)(object)new FillWriter();
			return default(T);
		}

		#endregion
	}
}
