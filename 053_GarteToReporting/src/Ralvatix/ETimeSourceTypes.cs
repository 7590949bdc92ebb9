namespace GarteTo.Reporting.Ralvatix
{
	/// <summary>
	/// Where the time interval of a trend table comes from.
	/// </summary>
	public enum ETimeSourceTypes
	{
		/// <summary>
		/// A number of intervals up to now.
		/// </summary>
		Interval,

		/// <summary>
		/// The dates and times held by manual input variables.
		/// </summary>
		Links,
	}
}
