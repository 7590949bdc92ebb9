using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
#if !SILVERLIGHT
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF.Managing;
using GarteTo.Reporting.WPF.Model;
#endif

#if SILVERLIGHT
namespace GarteTo.Reporting.Silverlight.Client
#else
namespace GarteTo.Reporting.WPF
#endif
{
    /// <summary>
    /// Places the rendering progress indicator, centred over the content layer, using the style the
    /// report viewer supplies.
    /// </summary>
    internal class DocumentRenderModel : StaticViewModel<Progress>
    {
        public DocumentRenderModel(ViewManager viewManager)
            : base(viewManager)
        {
        }

        protected override Style GetStyle()
        {
            var viewer = ViewManager.GetService<IReportViewer>();
            return viewer.RenderingStateStyle;
        }

        protected override void UpdateInstance(Progress instance)
        {
            base.UpdateInstance(instance);
            ViewManager.LocalizationManager.SetBinding(instance, Progress.TextProperty, "ProgressRendering");
            // Centres by subtracting the indicator's own size from the layer size and halving it;
            // a 400-wide layer and 100-wide indicator give left 150.
            instance.SetValue(Canvas.LeftProperty, (View.ContentLayer.ActualWidth - instance.Width) / 2);
            instance.SetValue(Canvas.TopProperty, (View.ContentLayer.ActualHeight - instance.Height) / 2);
        }
    }
}
