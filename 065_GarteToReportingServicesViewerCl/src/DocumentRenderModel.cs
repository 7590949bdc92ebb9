/*
 * Shows a Progress control centred in the view's content layer while a document renders. Its style
 * comes from the IReportViewer service, and its text is bound to a localized string.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
    internal class DocumentRenderModel : StaticViewModel<Progress>
    {

        public DocumentRenderModel(ViewManager viewManager) : base(viewManager)
        {
        }

        protected override Style GetStyle()
        {
            return ViewManager.GetService<IReportViewer>().RenderingStateStyle;
        }

        protected override void UpdateInstance(Progress instance)
        {
            // Styling and reuse are handled by the generic base before this text and position are
            // applied.
            base.UpdateInstance(instance);
            instance.SetBinding(Progress.TextProperty, new System.Windows.Data.Binding("ProgressRendering") { Source = ViewManager.LocalizationManager });
            // Centres horizontally: for an 800-wide layer and a 200-wide control, Left is (800 -
            // 200) / 2 = 300.
            instance.SetValue(Canvas.LeftProperty, (View.ContentLayer.ActualWidth - instance.Width) / 2);
            instance.SetValue(Canvas.TopProperty, (View.ContentLayer.ActualHeight - instance.Height) / 2);
        }
    }
}
