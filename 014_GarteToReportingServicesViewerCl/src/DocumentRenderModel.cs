/*
 * Shows a progress control in the viewer's rendering-state style. Its text is bound to the
 * LocalizationManager's ProgressRendering property, and the control is centred on the content
 * layer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client
{
    internal class DocumentRenderModel : StaticViewModel<Progress>
    {
        public DocumentRenderModel(ViewManager viewManager) : base(viewManager) { }

        protected override Style GetStyle()
        {
            return ViewManager.GetService<IReportViewer>().RenderingStateStyle;
        }

        protected override void UpdateInstance(Progress instance)
        {
            base.UpdateInstance(instance);
            Binding binding = new Binding("ProgressRendering") { Source = ViewManager.LocalizationManager };
            instance.SetBinding(Progress.TextProperty, binding);
            // Centres the control. Example: a layer 600 high and a control 100 high give
            // Canvas.Top (600 - 100) / 2 = 250.
            instance.SetValue(Canvas.LeftProperty, (View.ContentLayer.ActualWidth - instance.Width) / 2);
            instance.SetValue(Canvas.TopProperty, (View.ContentLayer.ActualHeight - instance.Height) / 2);
        }
    }
}
