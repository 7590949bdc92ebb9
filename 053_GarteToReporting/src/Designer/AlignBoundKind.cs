namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// Specifies bound kind for band controls align.
	/// </summary>
	public enum AlignBoundKind
	{
		/// <summary>
		/// Reference bounds used when aligning: the page, the selected controls, or the band.
		/// </summary>
		Page, Selection, Band
	}
}
