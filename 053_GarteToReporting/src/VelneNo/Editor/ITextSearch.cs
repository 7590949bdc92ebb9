using System.Drawing;
using System.Text.RegularExpressions;
using GarteTo.Reporting.VelneNo.Editor.TextSource;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// Finding text in the lines of a text.
	/// </summary>
	public interface ITextSearch
	{
		/// <summary>
		/// Finds the text (or the expression, when given) from <paramref name="position"/> (X:
		/// character, Y: line) forwards, or backwards with <see cref="SearchOptions.BackwardSearch"/>.
		/// On success <paramref name="position"/> is where the occurrence starts and
		/// <paramref name="len"/> its length.
		/// </summary>
		bool Find(string s, SearchOptions options, Regex expression, ref Point position, out int len, out Match match);
	}
}
