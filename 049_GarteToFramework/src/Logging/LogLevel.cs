/*
 * Ranks log severity from Fatal (1) to Debug (5); a lower number means a more severe entry.
 */
namespace GarteTo.Framework.Logging
{
	public enum LogLevel
	{
		Fatal = 1,
		Error = 2,
		Warning = 3,
		Info = 4,
		Debug = 5
	}
}
