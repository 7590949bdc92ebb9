using GarteTo.Reporting.Export;

namespace GarteTo.Reporting.Export.Pdf
{
	/// <summary>
	/// Creates the PDF export filters.
	/// </summary>
	public class PdfExportFilterFactory : ExportFilterFactory
	{
		private static PdfExportFilterFactory factory;

		public static PdfExportFilterFactory Factory
		{
			// Created on first use and reused afterwards.
			get { return factory ?? (factory = new PdfExportFilterFactory()); }
		}

		public override ExportFilter CreateFilter()
		{
			return new PdfExportFilter();
		}

		public override string GetFilterFormat()
		{
			return "Pdf";
		}

		public override string GetFilterFileExtension()
		{
			// Extension without the leading dot.
			return "pdf";
		}
	}
}
