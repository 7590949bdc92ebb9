/*
 * Shows a progress control in the viewer's initializing-state style. Its text is bound to the
 * LocalizationManager's ProgressInitializing property, and the control is placed at the centre of
 * the content layer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GarteTo.ReportingServices.Viewer.Client
{
    internal class DocumentInitializerModel : StaticViewModel<Progress>
    {
        public DocumentInitializerModel(ViewManager viewManager) : base(viewManager) { }

        protected override Style GetStyle()
        {
            return ViewManager.GetService<IReportViewer>().InitializingStateStyle;
        }

        protected override void UpdateInstance(Progress instance)
        {
            base.UpdateInstance(instance);
            Binding binding = new Binding("ProgressInitializing") { Source = ViewManager.LocalizationManager };
            instance.SetBinding(Progress.TextProperty, binding);
            //установка положения - по центру
            instance.SetValue(Canvas.LeftProperty, (View.ContentLayer.ActualWidth - instance.Width) / 2);
            instance.SetValue(Canvas.TopProperty, (View.ContentLayer.ActualHeight - instance.Height) / 2);
        }
    }
}
