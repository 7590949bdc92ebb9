/*
 * Shows a loading indicator with localized text, styled by the viewer's loading style and centred
 * in the content layer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace GarteTo.Reporting.Silverlight.Client
{
	internal class DocumentLoaderModel : StaticViewModel<Progress>
    {
        public DocumentLoaderModel(ViewManager viewManager)
            : base(viewManager)
        { }

        protected override Style GetStyle()
        {
            return ViewManager.GetService<IReportViewer>().LoadingStateStyle;
        }

        protected override void UpdateInstance(Progress instance)
        {
            base.UpdateInstance(instance);
            ViewManager.LocalizationManager.SetBinding(instance, Progress.TextProperty, "ProgressLoading");
            // Centring uses the layer's actual size: an 800-wide layer and a 200-wide indicator
            // give a left edge of (800 - 200) / 2 = 300, and the top is found the same way.
            instance.SetValue(Canvas.LeftProperty, (View.ContentLayer.ActualWidth - instance.Width) / 2);
            instance.SetValue(Canvas.TopProperty, (View.ContentLayer.ActualHeight - instance.Height) / 2);
        }
    }
}
