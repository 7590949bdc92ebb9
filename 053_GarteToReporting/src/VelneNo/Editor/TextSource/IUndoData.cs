using System.Drawing;

namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// One recorded edit step.
	/// </summary>
	public interface IUndoData
	{
		/// <summary>
		/// What the step did.
		/// </summary>
		UndoOperation Operation { get; set; }

		/// <summary>
		/// Why the text changed.
		/// </summary>
		UpdateReason Reason { get; set; }

		/// <summary>
		/// Number of the group the step belongs to; the steps of a group are undone together.
		/// </summary>
		int UpdateCount { get; set; }

		/// <summary>
		/// The text inserted or deleted.
		/// </summary>
		object Data { get; set; }

		/// <summary>
		/// Where the step happened (X: character, Y: line).
		/// </summary>
		Point Position { get; set; }
	}
}
