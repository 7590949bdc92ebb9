/*
 * Shows the no-report placeholder, styled with the viewer's NoReportStyle and with its text bound
 * to the localized NoReportToDisplay string.
 */
using System.Windows;
using System.Windows.Data;

namespace GarteTo.ReportingServices.Viewer.Client
{
    internal class EmptyModel : StaticViewModel<NoReportPresenter>
    {
        public EmptyModel(ViewManager manager) : base(manager)
        {
        }

        protected override Style GetStyle()
        {
            return ViewManager.GetService<IReportViewer>().NoReportStyle;
        }

        protected override void UpdateInstance(NoReportPresenter instance)
        {
            base.UpdateInstance(instance);
            // The binding's source is the localization manager, so the text follows that manager's
            // value.
            instance.SetBinding(NoReportPresenter.TextProperty, new Binding("NoReportToDisplay") { Source = ViewManager.LocalizationManager });
        }
    }
}
