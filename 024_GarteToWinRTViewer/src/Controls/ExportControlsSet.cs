using System.Collections.Generic;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// Logo templates of the export buttons, by export format name.
	/// </summary>
	public class ExportControlsSet : Dictionary<string, ButtonTemplateSet>
	{
	}
}
