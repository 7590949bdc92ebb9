/*
 * Gives the NoReportPresenter the viewer service's NoReportStyle and binds its Text to
 * NoReportToDisplay on the LocalizationManager, so the shown text follows that manager's value.
 */
using System.Windows;
using System.Windows.Data;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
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
            instance.SetBinding(NoReportPresenter.TextProperty,
                new Binding("NoReportToDisplay") { Source = ViewManager.LocalizationManager });
        }
    }
}
