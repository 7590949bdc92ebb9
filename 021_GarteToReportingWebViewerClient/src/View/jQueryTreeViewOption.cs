/*
 * Carries the click callback that DocumentMapView passes to the treeview plugin.
 */
using System;
using System.Html;

namespace GarteTo.Reporting.WebViewer.Client.View
{
	public class jQueryTreeViewOption
	{
		public Action<Element> clickAction;
	}
}
