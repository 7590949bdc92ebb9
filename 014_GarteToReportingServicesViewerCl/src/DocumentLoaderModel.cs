/*
 * Shows a loading indicator: the Progress control gets the viewer's loading-state style, and its
 * text is bound to the localized ProgressLoading string. Each update centres it on the content
 * layer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GarteTo.ReportingServices.Viewer.Client
{
    internal class DocumentLoaderModel : StaticViewModel<Progress>
    {
        public DocumentLoaderModel(ViewManager viewManager) : base(viewManager)
        {
        }

        protected override Style GetStyle()
        {
            return ViewManager.GetService<IReportViewer>().LoadingStateStyle;
        }

        protected override void UpdateInstance(Progress instance)
        {
            base.UpdateInstance(instance);
            instance.SetBinding(Progress.TextProperty, new Binding("ProgressLoading") { Source = ViewManager.LocalizationManager });
            // Centring uses the layer's actual size and the indicator's set size; for example, a
            // layer 800 wide and an indicator 200 wide give Left 300.
            instance.SetValue(Canvas.LeftProperty, (View.ContentLayer.ActualWidth - instance.Width) / 2);
            instance.SetValue(Canvas.TopProperty, (View.ContentLayer.ActualHeight - instance.Height) / 2);
        }
    }
}
