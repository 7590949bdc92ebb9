using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// A text box whose CurrentText follows every key stroke, so a binding to it sees the text
	/// before the box loses the focus; setting CurrentText sets the text.
	/// </summary>
	public class ImmediateUpdateTextBox : TextBox
	{
		public static readonly DependencyProperty CurrentTextProperty =
			DependencyProperty.Register("CurrentText", typeof(string), typeof(ImmediateUpdateTextBox), new PropertyMetadata(string.Empty, OnCurrentTextChanged));

		public ImmediateUpdateTextBox()
		{
			TextChanged += OnTextChanged;
		}

		public string CurrentText
		{
			get { return (string)GetValue(CurrentTextProperty); }
			set { SetValue(CurrentTextProperty, value); }
		}

		private void OnTextChanged(object sender, TextChangedEventArgs e)
		{
			if (CurrentText != Text)
				CurrentText = Text;
		}

		private static void OnCurrentTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var textBox = (ImmediateUpdateTextBox)d;
			var text = (string)e.NewValue ?? string.Empty;
			if (textBox.Text != text)
				textBox.Text = text;
		}
	}
}
