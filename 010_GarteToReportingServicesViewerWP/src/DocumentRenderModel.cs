/*
 * Shows a centered progress indicator while a document renders: the style comes from the report
 * viewer service, and the text is bound to the localized ProgressRendering string.
 */
using System.Windows.Data;
using GarteTo.ReportingServices.Viewer.WPF;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    internal class DocumentRenderModel : StaticViewModel<Progress>
    {
        public DocumentRenderModel(ViewManager viewManager) : base(viewManager)
        {
        }

        protected override System.Windows.Style GetStyle()
            => ViewManager.GetService<IReportViewer>().RenderingStateStyle;

        protected override void UpdateInstance(Progress instance)
        {
            base.UpdateInstance(instance);

            Binding binding = new Binding("ProgressRendering") { Source = ViewManager.LocalizationManager };
            instance.SetBinding(Progress.TextProperty, binding);
            // The control is centered using its set Width and Height. For example, an 800-wide
            // layer and a 200-wide control give Left 300.
            instance.SetValue(System.Windows.Controls.Canvas.LeftProperty, (View.ContentLayer.ActualWidth - instance.Width) / 2.0);
            instance.SetValue(System.Windows.Controls.Canvas.TopProperty, (View.ContentLayer.ActualHeight - instance.Height) / 2.0);
        }
    }
}
