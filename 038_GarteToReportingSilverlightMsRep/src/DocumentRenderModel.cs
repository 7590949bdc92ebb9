/*
 * Works like the initializing model but for rendering: the Progress control takes the viewer's
 * rendering-state style and its text binds to the ProgressRendering localization entry.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    internal class DocumentRenderModel : StaticViewModel<Progress>
    {
        public DocumentRenderModel(ViewManager viewManager)
            : base(viewManager)
        {
        }

        protected override Style GetStyle()
        {
           return ViewManager.GetService<IReportViewer>().RenderingStateStyle;
        }
        
        protected override void UpdateInstance(Progress instance)
        {
            base.UpdateInstance(instance);
            instance.SetBinding(Progress.TextProperty,
                new Binding("ProgressRendering") { Source = ViewManager.LocalizationManager });
            // Position is recomputed on every update, so the control is re-centered using the
            // layer's current actual size.
            instance.SetValue(Canvas.LeftProperty,
                (View.ContentLayer.ActualWidth - instance.Width) / 2);
            instance.SetValue(Canvas.TopProperty,
                (View.ContentLayer.ActualHeight - instance.Height) / 2);
        }
    }
}
