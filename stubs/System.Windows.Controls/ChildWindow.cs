// Stand-in for the Silverlight SDK's System.Windows.Controls.ChildWindow (System.Windows.Controls.dll): a
// dialog over the application; over WPF it is the content of a window of its own, owned by the main window.
using System;
using System.Windows.Markup;

// The SDK's XAML namespace, as the real assembly declares it.
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation/sdk", "System.Windows.Controls")]

namespace System.Windows.Controls
{
	/// <summary>
	/// A dialog window with a title, shown over the application until it is closed.
	/// </summary>
	public class ChildWindow : ContentControl
	{
		/// <summary>The title of the dialog.</summary>
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(object), typeof(ChildWindow), null);

		private Window _window;

		/// <summary>The title of the dialog.</summary>
		public object Title
		{
			get { return GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		private bool? _dialogResult;

		/// <summary>Whether the dialog was accepted; setting it closes the dialog.</summary>
		public bool? DialogResult
		{
			get { return _dialogResult; }
			set
			{
				_dialogResult = value;
				Close();
			}
		}

		/// <summary>Whether the dialog shows a close button.</summary>
		public bool HasCloseButton { get; set; }

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		public void Show()
		{
			if (_window == null)
			{
				_window = new Window { Content = this, SizeToContent = SizeToContent.WidthAndHeight, Owner = Application.Current == null ? null : Application.Current.MainWindow };
				_window.WindowStyle = HasCloseButton ? WindowStyle.ToolWindow : WindowStyle.None;
				_window.SetBinding(Window.TitleProperty, new System.Windows.Data.Binding("Title") { Source = this });
				_window.Closed += delegate { _window = null; OnClosed(EventArgs.Empty); };
			}
			_window.Show();
		}

		/// <summary>
		/// Closes the dialog.
		/// </summary>
		public void Close()
		{
			if (_window != null)
			{
				_window.Close();
			}
		}

		/// <summary>
		/// Called when the dialog has closed.
		/// </summary>
		protected virtual void OnClosed(EventArgs e)
		{
		}
	}
}
