using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// Shows the page thumbnails of the view model it has as data context; IsHidden switches it
	/// between its Hidden and Shown states.
	/// </summary>
	[TemplateVisualState(GroupName = "VisibilityStates", Name = "Hidden")]
	[TemplateVisualState(GroupName = "VisibilityStates", Name = "Shown")]
	public class ThumbnailsPanel : Control
	{
		public static readonly DependencyProperty IsHiddenProperty =
			DependencyProperty.Register("IsHidden", typeof(bool), typeof(ThumbnailsPanel), new PropertyMetadata(true, OnIsHiddenChanged));

		public ThumbnailsPanel()
		{
			DefaultStyleKey = typeof(ThumbnailsPanel);
		}

		public bool IsHidden
		{
			get { return (bool)GetValue(IsHiddenProperty); }
			set { SetValue(IsHiddenProperty, value); }
		}

		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			VisualStateManager.GoToState(this, IsHidden ? "Hidden" : "Shown", false);
		}

		private static void OnIsHiddenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var panel = (ThumbnailsPanel)d;
			VisualStateManager.GoToState(panel, (bool)e.NewValue ? "Hidden" : "Shown", true);
		}
	}
}
