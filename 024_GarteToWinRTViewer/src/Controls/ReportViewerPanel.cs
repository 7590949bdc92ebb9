/*
 * Base class for panels tied to a report viewer. Changing AttachedReportViewer first detaches the
 * old viewer and then attaches the new one. Applying the template runs the OnApplyPanelTemplate
 * hook and attaches the current viewer again, so subclasses must cope with AttachReportViewer
 * being called twice for the same viewer.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace GarteTo.WinRT.Viewer.Controls
{
	public abstract class ReportViewerPanel : Control
	{
		public static readonly DependencyProperty AttachedReportViewerProperty = DependencyProperty.Register(
			"AttachedReportViewer", typeof(ReportViewerBase), typeof(ReportViewerPanel), new PropertyMetadata(null, (o, e) =>
				{
					var control = o as ReportViewerPanel;
					control.AttachedReportViewerPropertyChanged(e);
				}));

		protected abstract void AttachReportViewer(ReportViewerBase reportViewer);

		protected abstract void DetachReportViewer(ReportViewerBase reportViewer);

		public ReportViewerBase AttachedReportViewer
		{
			get
			{
				return (ReportViewerBase)GetValue(AttachedReportViewerProperty);
			}
			set
			{
				SetValue(AttachedReportViewerProperty, value);
			}
		}

		public void AttachedReportViewerPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			if (e.OldValue != null)
				DetachReportViewer(e.OldValue as ReportViewerBase);
			if (e.NewValue != null)
				AttachReportViewer(e.NewValue as ReportViewerBase);
		}

		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			OnApplyPanelTemplate();
			if (AttachedReportViewer != null)
				AttachReportViewer(AttachedReportViewer);
		}
		protected virtual void OnApplyPanelTemplate() { }
		protected void HideAppBar()
		{
			// Acts only when this panel sits inside an AppBar and a viewer is attached; it closes
			// the top and bottom bars of the Page that holds the viewer.
			var parent = GarteTo.WinRT.Viewer.Utils.LogicalTreeHelper.GetParent<AppBar>(this);
			if (parent != null && AttachedReportViewer != null)
			{
				var page = GarteTo.WinRT.Viewer.Utils.LogicalTreeHelper.GetParent<Page>(AttachedReportViewer);
				if (page != null)
				{
					if (page.TopAppBar != null)
						page.TopAppBar.IsOpen = false;
					if (page.BottomAppBar != null)
						page.BottomAppBar.IsOpen = false;
				}
			}
		}
	}
}
