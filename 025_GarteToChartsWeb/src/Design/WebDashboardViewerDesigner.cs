/*
 * Reuses the chart viewer designer flow for dashboards by overriding the form factory to open the
 * dashboard designer form.
 */
using GarteTo.Framework;

using DashboardViewer = GarteTo.Charts.Windows.Forms.DashboardViewer;
using GarteTo.Instrumentation.Windows.Forms.Design;

namespace GarteTo.Charts.Web.Design
{
	[ExcludeDocumentation]
	public class WebDashboardViewerDesigner : WebChartViewerDesigner
	{
		protected override DesignerForm CreateDesignerForm()
		{
			return DashboardViewer.CreateDashboardDesignerForm();
		}
	
	}
}
