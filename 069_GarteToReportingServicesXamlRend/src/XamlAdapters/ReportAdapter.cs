using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.XamlRendering.ModelWriting;
using GarteTo.ReportingServices.XamlRendering.Styles;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
	/// <summary>
	/// Writes a page of the report: a canvas of the page's size, with the body's items inside the margins.
	/// </summary>
	public class ReportAdapter
	{
		private readonly Report _report;
		private readonly BodyAdapter _body;

		public ReportAdapter(Report report)
		{
			_report = report;
			_body = new BodyAdapter(report.Body);
		}

		/// <summary>
		/// Whether the report has the context's page.
		/// </summary>
		public bool CanWrite(Context context)
		{
			return _body.CanWrite(context);
		}

		public void Write(XamlWriter writer, ModelWriter modelWriter, Context context)
		{
			Page page = _report.Page;
			writer.WriteStartElement("Canvas");
			writer.WriteAttributeString("Width", writer.ConvertToString(XamlWriter.ToPixels(page.PageWidth)));
			writer.WriteAttributeString("Height", writer.ConvertToString(XamlWriter.ToPixels(page.PageHeight)));
			StyleHelper.WriteBackground(writer, page.Style);
			if (!string.IsNullOrEmpty(writer.Language))
			{
				writer.WriteAttributeString("Language", writer.Language);
			}
			writer.WriteStartElement("Canvas");
			writer.WriteAttributeString("Canvas.Left", writer.ConvertToString(XamlWriter.ToPixels(page.LeftMargin)));
			writer.WriteAttributeString("Canvas.Top", writer.ConvertToString(XamlWriter.ToPixels(page.TopMargin)));
			StyleHelper.WriteBackground(writer, _report.Body.Style);
			// The page model spans the width inside the margins and the page's whole height.
			_body.Write(writer, modelWriter, new Context(context, context.PageInfo, new CellInfo(0, XamlWriter.ToPixels(page.TopMargin))));
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
	}
}
