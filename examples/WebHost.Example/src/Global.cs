using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using GarteTo.Reporting.Export.Pdf;

namespace WebHost.Example
{
	/// <summary>
	/// The site's application (Global.asax): routes /{controller}/{action} to the MVC controllers, e.g.
	/// /ReportService/LoadDocumentInfo; files of the site, such as Cache.aspx, are served as they are.
	/// </summary>
	public class Global : HttpApplication
	{
		protected void Application_Start()
		{
			// The PDF filter adds itself to the export formats that the report service offers.
			RuntimeHelpers.RunClassConstructor(typeof(PdfExportFilter).TypeHandle);
			RouteTable.Routes.MapRoute("Default", "{controller}/{action}");
		}
	}
}
