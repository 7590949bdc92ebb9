/*
 * Shows a Progress control while a document initializes, styled with the report viewer's
 * initializing-state style. The generic base creates or reuses the control and applies that style.
 * UpdateInstance then binds the control's text to the localization manager's ProgressInitializing
 * entry and centers the control in the content layer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    internal class DocumentInitializerModel : StaticViewModel<Progress>
    {
        public DocumentInitializerModel(ViewManager viewManager)
            : base(viewManager)
        {
        }

        protected override Style GetStyle()
        {
            return ViewManager.GetService<IReportViewer>().
                                InitializingStateStyle;
        }
        
        protected override void UpdateInstance(Progress instance)
        {
            base.UpdateInstance(instance);
            instance.SetBinding(Progress.TextProperty,
                new Binding("ProgressInitializing") { Source = ViewManager.LocalizationManager });
            // Centers horizontally: an 800-wide layer and a 200-wide control give a left offset of
            // 300; the top offset is worked out the same way from the heights.
            instance.SetValue(Canvas.LeftProperty,
                (View.ContentLayer.ActualWidth - instance.Width) / 2);
            instance.SetValue(Canvas.TopProperty,
                (View.ContentLayer.ActualHeight - instance.Height) / 2);
        }
    }
}
