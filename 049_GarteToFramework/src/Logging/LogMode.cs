namespace GarteTo.Framework.Logging
{
	/// <summary>Defines the mode of logging</summary>
	public enum LogMode
	{
		/// <summary>Dont't log</summary>
		None = 0,
		/// <summary>Send log to Windows system log</summary>
		System = 1,
		/// <summary>Send log to a text file</summary>
		File = 2,
		/// <summary>Send log with custom method</summary>
		Custom = 3,
		/// <summary>Send log to Trace System</summary>
		Trace = 4
	}
}
