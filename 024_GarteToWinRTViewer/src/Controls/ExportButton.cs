using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// One export format in the export panel; a click hands its definition to the definition's
	/// export processor.
	/// </summary>
	public class ExportButton : ToggleButton
	{
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(ExportButton), new PropertyMetadata(null));

		public static readonly DependencyProperty ImageProperty =
			DependencyProperty.Register("Image", typeof(ImageSource), typeof(ExportButton), new PropertyMetadata(null));

		public static readonly DependencyProperty ExportDefinitionProperty =
			DependencyProperty.Register("ExportDefinition", typeof(ExportDefinition), typeof(ExportButton), new PropertyMetadata(null));

		public ExportButton()
		{
			DefaultStyleKey = typeof(ExportButton);
			// The button handles its own event, so the handler lives exactly as long as the
			// button.
			Click += OnExportButtonClick;
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public ImageSource Image
		{
			get { return (ImageSource)GetValue(ImageProperty); }
			set { SetValue(ImageProperty, value); }
		}

		public ExportDefinition ExportDefinition
		{
			get { return (ExportDefinition)GetValue(ExportDefinitionProperty); }
			set { SetValue(ExportDefinitionProperty, value); }
		}

		private void OnExportButtonClick(object sender, RoutedEventArgs e)
		{
			// The button only starts the export; it does not stay pressed.
			IsChecked = false;
			var definition = ExportDefinition;
			// Without a definition or processor, the click only unchecks the button.
			if (definition != null && definition.ExportProcessor != null)
				definition.ExportProcessor.ProcessExport(this, definition);
		}
	}
}
