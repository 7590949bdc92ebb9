/*
 * Gives the loading indicator the report viewer's loading-state style and, on each update, binds
 * its text to the localized "ProgressLoading" string and centres it on the view's content layer.
 */
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    class DocumentLoaderModel : StaticViewModel<Progress>
    {
        public DocumentLoaderModel(ViewManager viewManager)
            : base(viewManager)
        {
        }

        protected override Style GetStyle()
        {
            var reportViewer = ViewManager.GetService<IReportViewer>();
            return reportViewer.LoadingStateStyle;
        }
        protected override void UpdateInstance(Progress instance)
        {
            base.UpdateInstance(instance);

            var textBinding = new Binding("ProgressLoading") { Source = ViewManager.LocalizationManager };
            instance.SetBinding(Progress.TextProperty, textBinding);

            // Centres using the layer's actual size and the indicator's set size: for example, a
            // layer 800 wide and an indicator 200 wide give a left offset of (800 - 200) / 2 =
            // 300.
            instance.SetValue(Canvas.LeftProperty, (View.ContentLayer.ActualWidth - instance.Width) / 2);
            instance.SetValue(Canvas.TopProperty, (View.ContentLayer.ActualHeight - instance.Height) / 2);
        }
    }
}
