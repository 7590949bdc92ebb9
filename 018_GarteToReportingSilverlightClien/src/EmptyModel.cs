using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Data;
#if SILVERLIGHT
namespace GarteTo.Reporting.Silverlight.Client
#else
using GarteTo.Reporting.WPF.Managing;
using GarteTo.Reporting.WPF.Model;
using GarteTo.Reporting.WPF.Presentation;
namespace GarteTo.Reporting.WPF
#endif
{
	/// <summary>
	/// Shows the "no report" message, styled by the viewer's NoReportStyle.
	/// </summary>
	internal class EmptyModel : StaticViewModel<NoReportPresenter>
    {
		public EmptyModel(ViewManager manager)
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
            // The text binds to the localization manager, so a change of language updates the
            // message.
            instance.SetBinding(NoReportPresenter.TextProperty, new Binding("NoReportToDisplay") { Source = ViewManager.LocalizationManager });
		}
	}
}
