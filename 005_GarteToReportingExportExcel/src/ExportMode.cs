namespace GarteTo.Reporting.Export.Excel
{
	/// <summary>
	/// How the pages of the report are laid out on the sheets. Default and ExportAsData are the
	/// names the web viewer's server gives OnSheet and SheetPerPage.
	/// </summary>
	public enum ExportMode
	{
		/// <summary>
		/// All the pages on one sheet, one below the other.
		/// </summary>
		OnSheet,

		/// <summary>
		/// Each page on a sheet of its own.
		/// </summary>
		SheetPerPage,

		Default = OnSheet,
		ExportAsData = SheetPerPage
	}
}
