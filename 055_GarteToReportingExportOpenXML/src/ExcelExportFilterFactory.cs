namespace GarteTo.Reporting.Export.OpenXML
{
	/// <summary>
	/// Creates the Excel Open XML export filters.
	/// </summary>
	public class ExcelExportFilterFactory : ExportFilterFactory
	{
		private static ExcelExportFilterFactory factory;

		public static ExcelExportFilterFactory Factory
		{
			get { return factory ?? (factory = new ExcelExportFilterFactory()); }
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
			return "xlsx";
		}
	}
}
