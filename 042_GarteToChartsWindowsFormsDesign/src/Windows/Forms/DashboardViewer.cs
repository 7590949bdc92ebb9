using GarteTo.Framework.Localization;
using GarteTo.Instrumentation.Windows.Forms.Design;

namespace GarteTo.Charts.Windows.Forms
{
	/// <summary>
	/// The chart viewer for dashboards.
	/// </summary>
	public class DashboardViewer : ChartViewer
	{
		/// <summary>
		/// Creates the designer window for a dashboard.
		/// </summary>
		public static DesignerForm CreateDashboardDesignerForm()
		{
			DesignerForm form = new DesignerForm();
			form.Text = Language.CurrentLanguage.GetString("Charts.Designer", "DashboardDesigner", "Dashboard Designer");
			return form;
		}
	}
}
