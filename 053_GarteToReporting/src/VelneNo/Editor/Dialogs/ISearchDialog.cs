using System.Drawing;
using System.Windows.Forms;

namespace GarteTo.Reporting.VelneNo.Editor.Dialogs
{
	/// <summary>
	/// A find-and-replace dialog an editor shows.
	/// </summary>
	public interface ISearchDialog
	{
		/// <summary>
		/// Shows the dialog searching in <paramref name="search"/>.
		/// </summary>
		DialogResult Execute(ISearch search, bool isModal, bool isReplace, IWin32Window owner);

		/// <summary>
		/// Tells the dialog that <paramref name="search"/> goes away.
		/// </summary>
		void DoneSearch(ISearch search);

		/// <summary>
		/// Moves the dialog off a rectangle of the screen, the occurrence just found.
		/// </summary>
		void EnsureVisible(Rectangle rect);

		/// <summary>
		/// Closes the dialog.
		/// </summary>
		void Close();
	}
}
