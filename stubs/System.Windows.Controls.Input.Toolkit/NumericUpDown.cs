// Stand-in for the Silverlight Toolkit's System.Windows.Controls.NumericUpDown
// (System.Windows.Controls.Input.Toolkit.dll): a number within Minimum and Maximum, which its template edits;
// over WPF it is a RangeBase, which keeps Value within the range.
using System;
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
	/// <summary>
	/// Picks a number between Minimum and Maximum.
	/// </summary>
	public class NumericUpDown : RangeBase
	{
	}
}
