/*
 * Dashboard variant of the web chart viewer. It keeps all rendering and image serving, and swaps
 * in the dashboard designer and its own license option.
 */
using System.Web.UI;
using System.ComponentModel;

using GarteTo.Instrumentation.Model;
using GarteTo.Framework.Licensing;
using GarteTo.Writers.Flash;
using GarteTo.Charts.Web.Design;

using GarteTo.Framework;

using DashboardDesigner = GarteTo.Charts.Web.Design.WebDashboardViewerDesigner;

namespace GarteTo.Charts.Web
{
	[LicenseProvider(typeof(ChartWebLicenseProvider))]
	[System.Drawing.ToolboxBitmap(typeof(WebDashboardViewer))]
	[Designer(typeof(DashboardDesigner))]
	[LicenseOption("Dashboard.Web")]
	[ToolboxData("<{0}:WebDashboardViewer runat=server></{0}:WebDashboardViewer>")]
	public class WebDashboardViewer : WebChartViewer
	{
		/// <summary>
		/// Passes its own type so license validation reads this class's attributes; the validated
		/// license is still the shared static one in the base.
		/// </summary>
		public WebDashboardViewer()
			: base(typeof(WebDashboardViewer))
		{
		}
	}
}
