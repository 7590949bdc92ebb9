namespace GarteTo.Reporting.Export
{
	/// <summary>
	/// Creates the export filters of one format and tells the format's name and file extension.
	/// </summary>
	public abstract class ExportFilterFactory
	{
		/// <summary>
		/// Creates a new export filter of the format.
		/// </summary>
		public abstract ExportFilter CreateFilter();

		/// <summary>
		/// Gets the name of the format, e.g. "PNG".
		/// </summary>
		public abstract string GetFilterFormat();

		/// <summary>
		/// Gets the file extension of the format, without the dot.
		/// </summary>
		public abstract string GetFilterFileExtension();

		/// <summary>
		/// Gets the name of the filter shown to the user; the format's name unless a factory
		/// gives another.
		/// </summary>
		public virtual string GetFilterName()
		{
			return GetFilterFormat();
		}
	}
}
