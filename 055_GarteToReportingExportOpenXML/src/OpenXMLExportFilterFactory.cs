namespace GarteTo.Reporting.Export.OpenXML
{
	/// <summary>
	/// Creates the Excel Open XML export filters.
	/// </summary>
	public class OpenXMLExportFilterFactory : ExportFilterFactory
	{
		private static OpenXMLExportFilterFactory factory;

		public static OpenXMLExportFilterFactory Factory
		{
			// Created on first use and then shared by every caller.
			get { return factory ?? (factory = new OpenXMLExportFilterFactory()); }
		}

		public override ExportFilter CreateFilter()
		{
			return new ExcelExportFilter();
		}

		public override string GetFilterFormat()
		{
			return ExportFormat.Xlsx;
		}

		public override string GetFilterFileExtension()
		{
			// Given without the leading dot.
			return "xlsx";
		}
	}
}
