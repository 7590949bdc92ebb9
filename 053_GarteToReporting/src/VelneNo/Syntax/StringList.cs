using System.Collections.Generic;
using GarteTo.Reporting.VelneNo.Editor.TextSource;

namespace GarteTo.Reporting.VelneNo.Syntax
{
	/// <summary>
	/// The lines of a text.
	/// </summary>
	public class StringList : List<string>
	{
		/// <summary>
		/// Gets or sets a line. A line past either end reads as an empty string, so a caller may
		/// ask for the line at Count.
		/// </summary>
		public new string this[int index]
		{
			get { return index >= 0 && index < Count ? base[index] : string.Empty; }
			set { base[index] = value; }
		}

		/// <summary>
		/// Gets or sets the lines as one text, joined with CR LF.
		/// </summary>
		public string Text
		{
			get { return string.Join("\r\n", ToArray()); }
			set
			{
				Clear();
				AddRange(StringItem.Split(value));
			}
		}
	}
}
