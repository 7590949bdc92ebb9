using GarteTo.Reporting.Export;

namespace GarteTo.Reporting.Export.Xps
{
	/// <summary>
	/// Represents the ExportFilterFactory implementation for XpsExportFilter.
	/// </summary>
	public class XpsExportFilterFactory : ExportFilterFactory
	{
		private static XpsExportFilterFactory factory;

		/// <summary>
		/// Gets the factory instance.
		/// </summary>
		public static XpsExportFilterFactory Factory
		{
			get { return factory ?? (factory = new XpsExportFilterFactory()); }
		}

		/// <summary>
		/// Creates a new filter with default options.
		/// </summary>
		public override ExportFilter CreateFilter()
		{
			return new XpsExportFilter();
		}

		/// <summary>
		/// Gets the format string.
		/// </summary>
		public override string GetFilterFormat()
		{
			return ExportFormat.Xps;
		}

		/// <summary>
		/// Gets the extension of the XPS files, without the dot.
		/// </summary>
		public override string GetFilterFileExtension()
		{
			return "xps";
		}
	}
}
