using System;
using System.Collections;
using System.Collections.Generic;

namespace GarteTo.Reporting.VelneNo.Syntax
{
	/// <summary>
	/// The list of undo objects
	/// </summary>
	public class TextUndoList : List<ITextUndo>, ITextUndoList
	{
		#region ITextUndoList Members

		///
		/// <summary>
		///  Sort items
		/// </summary>
		///
		/// <param name="comparer">Comparer that used to find index</param>
		void ITextUndoList.Sort(IComparer<ITextUndo> comparer)
		{
			// Reachable only through ITextUndoList. List.Sort is not stable, so equal items may
			// change order.
			base.Sort(comparer);
		}

		#endregion
	}
}
