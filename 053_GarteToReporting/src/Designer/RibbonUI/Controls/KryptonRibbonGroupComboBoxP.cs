/*
 * A ribbon combo box that raises TrackingIndex with the index of the list item highlighted while
 * its drop-down is open, and with -1 once the list closes. Opening the list attaches a DrawItem
 * handler to the inner ComboBox, and closing it removes that handler again. Pressing a key sets a
 * flag that stops the next highlight from being reported.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls {
	internal class KryptonRibbonGroupComboBoxP : KryptonRibbonGroupComboBox
	{
		/// <summary>
		/// Set by any key press. The next draw of a selected item clears it without raising
		/// TrackingIndex, so keyboard moves go unreported and only pointer highlights are tracked.
		/// </summary>
		private bool _isKeyDown;

		internal event EventHandler<TrackingIndexEventArgs> TrackingIndex;

		private void OnTrackingIndex(TrackingIndexEventArgs e)
		{
			EventHandler<TrackingIndexEventArgs> handler = TrackingIndex;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		public KryptonRibbonGroupComboBoxP()
		{
			_isKeyDown = false;
			DropDownClosed += new EventHandler(KryptonRibbonGroupComboBoxP_DropDownClosed);
			KeyDown += new KeyEventHandler(KryptonRibbonGroupComboBoxP_KeyDown);
			DropDown += new EventHandler(KryptonRibbonGroupComboBoxP_DropDown);
		}

		void KryptonRibbonGroupComboBoxP_DropDown(object sender, EventArgs e)
		{
			ComboBox.ComboBox.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
		}

		void KryptonRibbonGroupComboBoxP_KeyDown(object sender, KeyEventArgs e)
		{
			_isKeyDown = true;
		}

		void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Only a draw of the highlighted item counts. Repaints of other items leave the flag
			// and the event untouched.
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				if (!_isKeyDown)
				{
					OnTrackingIndex(new TrackingIndexEventArgs(e.Index));
				}
				_isKeyDown = false;
			}
		}

		void KryptonRibbonGroupComboBoxP_DropDownClosed(object sender, EventArgs e)
		{
			ComboBox.ComboBox.DrawItem -= new DrawItemEventHandler(ComboBox_DrawItem);
			// An index of -1 tells handlers that no item is tracked any more.
			OnTrackingIndex(new TrackingIndexEventArgs(-1));
		}
	}

	internal class TrackingIndexEventArgs : EventArgs
	{
		private int _index;
		public int Index
		{
			get{ return _index; }
			set{ _index = value; }
		}

		public TrackingIndexEventArgs(int index)
		{
			_index = index;
		}
	}
}
