using System;
using System.Drawing;
using GarteTo.Reporting.VelneNo.Editor.TextSource;

namespace GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.UndoRedo
{
	/// <summary>
	/// The text of an editor of the script browser: it tells when the user edits it, so that
	/// the browser's undo can go back through the edits of all its editors in their order. Undo
	/// and redo themselves are no edits.
	/// </summary>
	internal class GarteToInnerTextSource : InnerTextSource
	{
		public event EventHandler Edited;

		public override void InsertText(string text, UpdateReason reason)
		{
			base.InsertText(text, reason);
			OnEdited();
		}

		public override void DeleteText(Point start, Point end, UpdateReason reason)
		{
			base.DeleteText(start, end, reason);
			OnEdited();
		}

		private void OnEdited()
		{
			if (Edited != null)
				Edited(this, EventArgs.Empty);
		}
	}
}
