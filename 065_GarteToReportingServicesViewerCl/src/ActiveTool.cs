/*
 * Lists the interaction tools a viewer can have active: panning, dynamic zoom, zooming to a
 * region, and stepwise zoom in or out.
 */
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Resources;
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client
{
	public enum ActiveTool
	{
		Pan,
		DynamicZoom,
		ZoomToRegion,
		ZoomIn,
		ZoomOut
	}
}
