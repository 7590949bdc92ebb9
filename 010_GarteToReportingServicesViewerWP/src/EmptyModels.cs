/*
 * Two placeholder view models that show a NoReportPresenter in the viewer's NoReportStyle. They
 * differ only in the localized string bound to the presenter's text: one for when no report is
 * loaded, one for a report with no content. Each calls the base UpdateInstance before adding its
 * binding.
 */
using System.Windows.Data;
using GarteTo.ReportingServices.Viewer.WPF;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    internal class EmptyModel : StaticViewModel<NoReportPresenter>
    {
        public EmptyModel(ViewManager manager) : base(manager)
        {
        }

        protected override System.Windows.Style GetStyle()
            => ViewManager.GetService<IReportViewer>().NoReportStyle;

        protected override void UpdateInstance(NoReportPresenter instance)
        {
            base.UpdateInstance(instance);

            // The text is bound to the NoReportToDisplay property of the LocalizationManager
            // rather than read once.
            Binding binding = new Binding("NoReportToDisplay") { Source = ViewManager.LocalizationManager };
            instance.SetBinding(NoReportPresenter.TextProperty, binding);
        }
    }

    internal class EmptyReportModel : StaticViewModel<NoReportPresenter>
    {
        public EmptyReportModel(ViewManager manager) : base(manager)
        {
        }

        protected override System.Windows.Style GetStyle()
            => ViewManager.GetService<IReportViewer>().NoReportStyle;

        protected override void UpdateInstance(NoReportPresenter instance)
        {
            base.UpdateInstance(instance);

            // Same as EmptyModel except for the ReportIsEmpty text key.
            Binding binding = new Binding("ReportIsEmpty") { Source = ViewManager.LocalizationManager };
            instance.SetBinding(NoReportPresenter.TextProperty, binding);
        }
    }
}
