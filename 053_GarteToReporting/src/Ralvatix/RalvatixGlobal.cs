namespace GarteTo.Reporting.Ralvatix
{
	/// <summary>
	/// Settings shared by the Ralvatix data sources.
	/// </summary>
	public static class RalvatixGlobal
	{
		/// <summary>
		/// Gets or sets whether the sources read their data, for a rendering, or only the structure
		/// of their tables, for the designer (the default). The program that renders sets it.
		/// </summary>
		public static bool RenderingData { get; set; }
	}
}
