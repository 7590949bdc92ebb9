// Stand-in for the members of Script#'s core library that mirror JavaScript's string handling:
// String.Substr and System.StringBuilder (.NET keeps its own in System.Text).
namespace System
{
	/// <summary>
	/// The script-only members of String.
	/// </summary>
	public static class ScriptStringExtensions
	{
		/// <summary>
		/// The rest of the string from startIndex on, as JavaScript's substr(start) gives it.
		/// </summary>
		public static string Substr(this string value, int startIndex)
		{
			return value.Substring(startIndex);
		}
	}

	/// <summary>
	/// Builds a string from appended values.
	/// </summary>
	public sealed class StringBuilder
	{
		private readonly Text.StringBuilder builder = new Text.StringBuilder();

		public StringBuilder Append(object value)
		{
			builder.Append(value);
			return this;
		}

		public override string ToString()
		{
			return builder.ToString();
		}
	}
}
