/*
 * Builds the Progress indicator shown while a document initializes: it takes its style from the
 * report viewer, binds its text to the localized ProgressInitializing string, and centers it on
 * the content layer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GarteTo.ReportingServices.Viewer.Client
{
	internal class DocumentInitializerModel : StaticViewModel<Progress>
	{
		public DocumentInitializerModel(ViewManager viewManager)
			: base(viewManager)
		{
		}

		protected override Style GetStyle()
		{
			return ViewManager.GetService<IReportViewer>().InitializingStateStyle;
		}

		protected override void UpdateInstance(Progress instance)
		{
			base.UpdateInstance(instance);

			Binding binding = new Binding("ProgressInitializing") { Source = ViewManager.LocalizationManager };
			instance.SetBinding(Progress.TextProperty, binding);

			// Centering uses the current layout sizes, e.g. an 800-wide layer and a 200-wide
			// indicator put Left at (800 - 200) / 2 = 300; the position is computed only in this
			// call.
			instance.SetValue(Canvas.LeftProperty, (View.ContentLayer.ActualWidth - instance.Width) / 2);
			instance.SetValue(Canvas.TopProperty, (View.ContentLayer.ActualHeight - instance.Height) / 2);
		}
	}
}
