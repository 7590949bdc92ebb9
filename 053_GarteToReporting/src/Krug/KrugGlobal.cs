namespace GarteTo.Reporting.Krug
{
	/// <summary>
	/// Settings shared by the Krug data sources.
	/// </summary>
	public static class KrugGlobal
	{
		/// <summary>
		/// Gets or sets whether the sources read their data, for a rendering, or only the structure
		/// of their tables, for the designer (the default). The program that renders sets it.
		/// </summary>
		public static bool RenderingData { get; set; }
	}
}
