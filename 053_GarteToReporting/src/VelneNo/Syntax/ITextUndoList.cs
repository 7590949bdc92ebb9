using System.Collections.Generic;

namespace GarteTo.Reporting.VelneNo.Syntax
{
	/// <summary>
	/// A list of undo objects that can be sorted.
	/// </summary>
	public interface ITextUndoList : IList<ITextUndo>
	{
		/// <summary>
		/// Sorts the items with the comparer.
		/// </summary>
		void Sort(IComparer<ITextUndo> comparer);
	}
}
