/*
 * Data for an export that is starting. Unlike the base fields, State and ShowToastNotification
 * have public setters, so a handler can attach state or override the toast flag given at
 * construction.
 */
namespace GarteTo.WinRT.Viewer
{
	public class ExportStartedEventArgs : ExportEventArgs
	{
		public object State { get; set; }
		public bool ShowToastNotification { get; set; }

		internal ExportStartedEventArgs(string formatName, string displayName, bool showToastNotification, ExportMode mode) : base(formatName, displayName, mode)
		{
			ShowToastNotification = showToastNotification;
		}
	}
}
