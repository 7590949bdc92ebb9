namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// The lines of a text source's text.
	/// </summary>
	public class StringItem
	{
		private static readonly string[] lineBreaks = new string[] { "\r\n", "\n", "\r" };

		/// <summary>
		/// Cuts a text into its lines at CR LF, LF or CR; an empty text is one empty line.
		/// </summary>
		public static string[] Split(string text)
		{
			return (text == null ? string.Empty : text).Split(lineBreaks, System.StringSplitOptions.None);
		}
	}
}
