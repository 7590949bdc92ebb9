namespace GarteTo.Reporting.Ralvatix
{
	/// <summary>
	/// The length of a time interval; the value is the length in seconds.
	/// </summary>
	public enum ETimeIntervalTypes
	{
		Minute = 60,
		Hour = 3600,
		Day = 86400,
		Week = 604800,
	}
}
