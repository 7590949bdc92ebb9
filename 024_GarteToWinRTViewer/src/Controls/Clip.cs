using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// Clip.ToBounds="True" on an element cuts off what is drawn outside it, also after it is
	/// resized.
	/// </summary>
	public class Clip
	{
		public static readonly DependencyProperty ToBoundsProperty =
			DependencyProperty.RegisterAttached("ToBounds", typeof(bool), typeof(Clip), new PropertyMetadata(false, OnToBoundsChanged));

		public static bool GetToBounds(FrameworkElement element)
		{
			return (bool)element.GetValue(ToBoundsProperty);
		}

		public static void SetToBounds(FrameworkElement element, bool value)
		{
			element.SetValue(ToBoundsProperty, value);
		}

		private static void OnToBoundsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var element = d as FrameworkElement;
			if (element == null)
				return;
			// Handlers are removed first, so setting true twice never subscribes twice.
			element.SizeChanged -= OnElementSizeChanged;
			element.Loaded -= OnElementLoaded;
			if ((bool)e.NewValue)
			{
				element.SizeChanged += OnElementSizeChanged;
				element.Loaded += OnElementLoaded;
				// Clip at once, since the element may already be loaded and sized.
				ClipToBounds(element);
			}
			else
			{
				// Turning it off removes the clip entirely, including one set elsewhere.
				element.Clip = null;
			}
		}

		private static void OnElementLoaded(object sender, RoutedEventArgs e)
		{
			ClipToBounds((FrameworkElement)sender);
		}

		private static void OnElementSizeChanged(object sender, SizeChangedEventArgs e)
		{
			ClipToBounds((FrameworkElement)sender);
		}

		private static void ClipToBounds(FrameworkElement element)
		{
			// Local coordinates; ActualWidth and ActualHeight are 0 before the first layout.
			element.Clip = new RectangleGeometry { Rect = new Rect(0, 0, element.ActualWidth, element.ActualHeight) };
		}
	}
}
