/*
 * Exposes the treeview plugin's method to C# as an imported jQuery type.
 */
using System.Html;
using System.Runtime.CompilerServices;
using jQueryApi;

namespace GarteTo.Reporting.WebViewer.Client.View
{
	[Imported]
	public sealed class DocumentMapjQueryObject : jQueryObject
	{
		public jQueryObject treeview(jQueryTreeViewOption option) { return null; }
	}
}
