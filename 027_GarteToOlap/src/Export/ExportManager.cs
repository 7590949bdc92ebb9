using System;
using GarteTo.Olap.Export.Excel;
using GarteTo.Olap.Export.Html;
using GarteTo.Olap.Export.Pdf;

namespace GarteTo.Olap.Export
{
	/// <summary>
	/// Exports the pivot table of a data cube to PDF, Excel or HTML. The cube's header and footer
	/// go with the document; ExportDocument lets the caller change them before each export.
	/// </summary>
	public class ExportManager
	{
		private DataCube dataCube;
		private PdfExportSettings pdfExportSettings = new PdfExportSettings();

		/// <summary>
		/// Raised before a document is exported, with the header and footer it will have.
		/// </summary>
		public event ExportDocumentEventHandler ExportDocument;

		public ExportManager(DataCube dataCube)
		{
			if (dataCube == null)
				throw OlapExceptionBuilder.DataCubeIsNull();
			this.dataCube = dataCube;
		}

		/// <summary>
		/// Gets the page size, margins and repeat settings of the PDF export.
		/// </summary>
		public PdfExportSettings PdfExportSettings
		{
			get { return pdfExportSettings; }
		}

		/// <summary>
		/// Exports the pivot table to a PDF file.
		/// </summary>
		public void ExportToPdf(string fileName)
		{
			PdfExportFilter filter = new PdfExportFilter(dataCube);
			filter.ExportSettings = pdfExportSettings;
			filter.PageHeader = dataCube.PageHeader;
			filter.PageFooter = dataCube.PageFooter;
			Export(filter, fileName);
		}

		/// <summary>
		/// Exports the pivot table to an Excel file.
		/// </summary>
		public void ExportToExcel(string fileName)
		{
			Export(new ExcelExportFilter(dataCube), fileName);
		}

		/// <summary>
		/// Exports the pivot table to an HTML file.
		/// </summary>
		public void ExportToHtml(string fileName)
		{
			Export(new HtmlExportFilter(dataCube), fileName);
		}

		private void Export(ExportFilter filter, string fileName)
		{
			ExportDocumentEventArgs e = new ExportDocumentEventArgs();
			e.Header = dataCube.Header;
			e.Footer = dataCube.Footer;
			if (ExportDocument != null)
				ExportDocument(this, e);
			filter.Header = e.Header;
			filter.Footer = e.Footer;
			filter.Export(fileName);
		}
	}
}
