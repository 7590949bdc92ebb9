using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
	/// <summary>
	/// A ribbon menu that tells which of its items is tracked, so that the designer can preview
	/// an item's value; a null item means that no item is tracked any more (the menu closed), and
	/// a preview is then dropped.
	/// </summary>
	internal class KryptonContextMenuP : KryptonContextMenu
	{
		internal event EventHandler<TrackingMenuItemEventArgs> TrackingMenuItem;

		public KryptonContextMenuP()
		{
			Closed += new ToolStripDropDownClosedEventHandler(KryptonContextMenuP_Closed);
		}

		private void KryptonContextMenuP_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			OnTrackingMenuItem(new TrackingMenuItemEventArgs(null));
		}

		private void OnTrackingMenuItem(TrackingMenuItemEventArgs e)
		{
			EventHandler<TrackingMenuItemEventArgs> handler = TrackingMenuItem;
			if (handler != null)
			{
				handler(this, e);
			}
		}
	}
}
