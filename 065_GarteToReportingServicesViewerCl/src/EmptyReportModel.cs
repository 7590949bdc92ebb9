using GarteTo.ReportingServices.Viewer.Server;

#if WINFORMS
using System.Drawing.Printing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
#elif SILVERLIGHT
using System.Windows;
using GarteTo.Framework.Printing;
using System.Windows.Data;
using System.Windows.Controls;
#elif WPF
using System.Windows;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Printing;
using System.Windows.Data;
#endif

namespace GarteTo.ReportingServices.Viewer.Client
{
	/// <summary>
	/// Представляет модель отчета, который не получил страницы.
	/// </summary>
	internal class EmptyReportModel : StaticViewModel<NoReportPresenter>
	{
		public EmptyReportModel(ViewManager manager)
			: base(manager)
		{
		}

		protected override Style GetStyle()
		{
			return ViewManager.GetService<IReportViewer>().NoReportStyle;
		}

		protected override void UpdateInstance(NoReportPresenter instance)
		{
			base.UpdateInstance(instance);
			instance.SetBinding(NoReportPresenter.TextProperty, new Binding("ReportIsEmpty") { Source = ViewManager.LocalizationManager });
		}
	}
}
