using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using GarteTo.WinRT.Viewer.Commands;

namespace GarteTo.WinRT.Viewer.Controls.CustomItems
{
	/// <summary>
	/// A page of the grid view, shown as an image of ImageWidth by ImageHeight; a tap runs
	/// SwitchStyleCommand with SwitchStyleParameter, the page to open in another view.
	/// </summary>
	public class ViewerGridItem : GridViewItem
	{
		public static readonly DependencyProperty ImageHeightProperty =
			DependencyProperty.Register("ImageHeight", typeof(double), typeof(ViewerGridItem), new PropertyMetadata(double.NaN));

		public static readonly DependencyProperty ImageWidthProperty =
			DependencyProperty.Register("ImageWidth", typeof(double), typeof(ViewerGridItem), new PropertyMetadata(double.NaN));

		public static readonly DependencyProperty SwitchStyleCommandProperty =
			DependencyProperty.Register("SwitchStyleCommand", typeof(ReportViewerCommand<int>), typeof(ViewerGridItem), new PropertyMetadata(null));

		public static readonly DependencyProperty SwitchStyleParameterProperty =
			DependencyProperty.Register("SwitchStyleParameter", typeof(int), typeof(ViewerGridItem), new PropertyMetadata(-1));

		public ViewerGridItem()
		{
			// Picks up the template from the default style keyed to this type.
			DefaultStyleKey = typeof(ViewerGridItem);
		}

		public double ImageHeight
		{
			get { return (double)GetValue(ImageHeightProperty); }
			set { SetValue(ImageHeightProperty, value); }
		}

		public double ImageWidth
		{
			get { return (double)GetValue(ImageWidthProperty); }
			set { SetValue(ImageWidthProperty, value); }
		}

		public ReportViewerCommand<int> SwitchStyleCommand
		{
			get { return (ReportViewerCommand<int>)GetValue(SwitchStyleCommandProperty); }
			set { SetValue(SwitchStyleCommandProperty, value); }
		}

		public int SwitchStyleParameter
		{
			get { return (int)GetValue(SwitchStyleParameterProperty); }
			set { SetValue(SwitchStyleParameterProperty, value); }
		}

		protected override void OnTapped(TappedRoutedEventArgs e)
		{
			// Base handling runs first; the tap is marked handled only when the command actually
			// runs, so other taps keep routing.
			base.OnTapped(e);
			var command = SwitchStyleCommand;
			if (command != null && command.CanExecute(SwitchStyleParameter))
			{
				command.Execute(SwitchStyleParameter);
				e.Handled = true;
			}
		}
	}
}
