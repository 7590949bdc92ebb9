/*
 * Describes the RTF export format by its name, format label and file extension, and creates
 * RtfExportFilter instances. The Factory property creates a single instance on first access and
 * then reuses it; RtfExportFilter registers that instance and returns it from GetFactory.
 */
using GarteTo.Reporting.Export;

namespace GarteTo.Reporting.Export.Rtf
{
	public class RtfExportFilterFactory : ExportFilterFactory
	{
		private static RtfExportFilterFactory factory;

		public static RtfExportFilterFactory Factory
		{
			get { return factory ?? (factory = new RtfExportFilterFactory()); }
		}

		public override ExportFilter CreateFilter()
		{
			return new RtfExportFilter();
		}

		public override string GetFilterName()
		{
			return "Rtf export filter";
		}

		public override string GetFilterFormat()
		{
			return "Rtf";
		}

		public override string GetFilterFileExtension()
		{
			return "rtf";
		}
	}
}
