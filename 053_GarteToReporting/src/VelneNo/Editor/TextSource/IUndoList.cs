using System.Collections.Generic;
using GarteTo.Reporting.VelneNo.Common;

namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// An undo history.
	/// </summary>
	public interface IUndoList : IList<IUndoData>, IUpdate
	{
		/// <summary>
		/// Number of steps that change the text.
		/// </summary>
		int UndoCount { get; }
	}
}
