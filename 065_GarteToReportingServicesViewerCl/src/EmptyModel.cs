/*
 * Supplies the placeholder shown when there is no report: a NoReportPresenter styled by the report
 * viewer's NoReportStyle. Its Text is bound to the localization manager's NoReportToDisplay string
 * after the base update has run.
 */
using System.Windows;
using System.Windows.Data;

namespace GarteTo.ReportingServices.Viewer.Client
{
    class EmptyModel : StaticViewModel<NoReportPresenter>
    {
        public EmptyModel( ViewManager manager )
            : base( manager )
        {
        }

        protected override System.Windows.Style GetStyle()
        {
            return ( ViewManager.GetService<IReportViewer>()).NoReportStyle;
        }

        protected override void UpdateInstance(NoReportPresenter instance)
        {
            base.UpdateInstance(instance);
            var binding = new Binding("NoReportToDisplay") { Source = ViewManager.LocalizationManager };
            instance.SetBinding(NoReportPresenter.TextProperty, binding);
        }
    }
}
