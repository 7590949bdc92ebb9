/*
 * Carries a finished export's format name, display name and mode, plus a state object that is
 * fixed at construction and read-only afterwards.
 */
namespace GarteTo.WinRT.Viewer
{
	public class ExportEndedEventArgs : ExportEventArgs
	{
		public object State { get; private set; }

		public ExportEndedEventArgs(string formatName, string displayName, ExportMode mode, object state)
            : base(formatName, displayName, mode)
		{
			State = state;
		}
	}
}
