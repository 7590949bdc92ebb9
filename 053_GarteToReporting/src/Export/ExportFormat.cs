using GarteTo.Framework;

namespace GarteTo.Reporting.Export
{
	/// <summary>
	/// Constants for export types
	/// </summary>
	public static class ExportFormat
	{
		/// <summary>
		/// Microsoft excel document*
		/// </summary>
		public const string Xlsx = "Xlsx";

		/// <summary>
		/// Portable document format
		/// </summary>
		public const string Pdf = "Pdf";

		/// <summary>
		/// Hyper text markup language
		/// </summary>
		public const string Html = "Html";

		/// <summary>
		/// Microsoft excel document
		/// </summary>
		public const string Xls = "Xls";

		/// <summary>
		/// Comma separated values
		/// </summary>
		public const string Csv = "Csv";

		/// <summary>
		/// Rich text format
		/// </summary>
		public const string Rtf = "Rtf";

		/// <summary>
		/// Microsoft XML paper specification file
		/// </summary>
		public const string Xps = "Xps";
	}
}
