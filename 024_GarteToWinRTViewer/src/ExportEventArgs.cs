/*
 * Base data for export events: the format name, display name and export mode are set once by the
 * internal constructor and cannot be changed afterwards.
 */
using System;

namespace GarteTo.WinRT.Viewer
{
	public abstract class ExportEventArgs : EventArgs
	{
		public string FormatName { get; private set; }
		public string DisplayName { get; private set; }
		public ExportMode ExportMode { get; private set; }

		internal ExportEventArgs(string formatName, string displayName, ExportMode mode)
		{
			FormatName = formatName;
			DisplayName = displayName;
			ExportMode = mode;
		}
	}
}
