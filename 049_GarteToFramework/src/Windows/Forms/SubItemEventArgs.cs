/*
 * Declares the handler delegates for sub-item events and for the end of sub-item editing.
 */
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Windows.Forms
{
	[ExcludeDocumentation]
	public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

	[ExcludeDocumentation]
	public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);
}
