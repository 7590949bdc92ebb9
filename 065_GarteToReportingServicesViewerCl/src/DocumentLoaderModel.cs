/*
 * Supplies the loading indicator: a Progress control styled by the report viewer's
 * LoadingStateStyle. Its text is bound to the localized ProgressLoading string, and it is centered
 * over the content layer each time the instance is updated.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GarteTo.ReportingServices.Viewer.Client
{
    class DocumentLoaderModel : StaticViewModel<Progress>
    {
        public DocumentLoaderModel( ViewManager viewManager ) : base( viewManager )
        {
        }

        protected override Style GetStyle()
        {
            return ViewManager.GetService<IReportViewer>().LoadingStateStyle;
        }

        protected override void UpdateInstance( Progress instance )
        {
            base.UpdateInstance( instance );

            var binding = new Binding("ProgressLoading") { Source = ViewManager.LocalizationManager };
            instance.SetBinding( Progress.TextProperty, binding );
            // To center it, a content layer 800 wide and an indicator 200 wide give a left of (800
            // - 200) / 2 = 300. The top is worked out the same way from the heights.
            instance.SetValue( Canvas.LeftProperty, ( View.ContentLayer.ActualWidth - instance.Width ) / 2);
            instance.SetValue( Canvas.TopProperty, ( View.ContentLayer.ActualHeight - instance.Height ) / 2);
        }
    }
}
