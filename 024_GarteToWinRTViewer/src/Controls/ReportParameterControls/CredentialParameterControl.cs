using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace GarteTo.WinRT.Viewer.Controls.ReportParameterControls
{
	/// <summary>
	/// User name and password of one data source; UsernameValue and PasswordValue follow what is
	/// typed.
	/// </summary>
	[TemplatePart(Name = UsernameTextBoxName, Type = typeof(TextBox))]
	[TemplatePart(Name = PasswordBoxName, Type = typeof(PasswordBox))]
	public class CredentialParameterControl : BaseParameterControl
	{
		private const string UsernameTextBoxName = "UsernameTextBox";
		private const string PasswordBoxName = "PasswordBox";

		public static readonly DependencyProperty PromptTextProperty =
			DependencyProperty.Register("PromptText", typeof(string), typeof(CredentialParameterControl), new PropertyMetadata(null));

		public static readonly DependencyProperty UsernameTextProperty =
			DependencyProperty.Register("UsernameText", typeof(string), typeof(CredentialParameterControl), new PropertyMetadata(null));

		public static readonly DependencyProperty PasswordTextProperty =
			DependencyProperty.Register("PasswordText", typeof(string), typeof(CredentialParameterControl), new PropertyMetadata(null));

		public static readonly DependencyProperty UsernameValueProperty =
			DependencyProperty.Register("UsernameValue", typeof(string), typeof(CredentialParameterControl), new PropertyMetadata(null, OnUsernameValueChanged));

		public static readonly DependencyProperty PasswordValueProperty =
			DependencyProperty.Register("PasswordValue", typeof(string), typeof(CredentialParameterControl), new PropertyMetadata(null, OnPasswordValueChanged));

		private TextBox _usernameTextBox;
		private PasswordBox _passwordBox;

		public CredentialParameterControl()
		{
			DefaultStyleKey = typeof(CredentialParameterControl);
		}

		public string PromptText
		{
			get { return (string)GetValue(PromptTextProperty); }
			set { SetValue(PromptTextProperty, value); }
		}

		/// <summary>
		/// Gets or sets the label of the user name.
		/// </summary>
		public string UsernameText
		{
			get { return (string)GetValue(UsernameTextProperty); }
			set { SetValue(UsernameTextProperty, value); }
		}

		/// <summary>
		/// Gets or sets the label of the password.
		/// </summary>
		public string PasswordText
		{
			get { return (string)GetValue(PasswordTextProperty); }
			set { SetValue(PasswordTextProperty, value); }
		}

		public string UsernameValue
		{
			get { return (string)GetValue(UsernameValueProperty); }
			set { SetValue(UsernameValueProperty, value); }
		}

		public string PasswordValue
		{
			get { return (string)GetValue(PasswordValueProperty); }
			set { SetValue(PasswordValueProperty, value); }
		}

		public override void SetFocus()
		{
			if (_usernameTextBox != null)
				_usernameTextBox.Focus(FocusState.Programmatic);
			else
				base.SetFocus();
		}

		/// <summary>
		/// Handlers come off the old boxes before the new parts are fetched. The new boxes then
		/// receive the current values, with null shown as empty, before their handlers are added.
		/// </summary>
		protected override void OnApplyTemplate()
		{
			if (_usernameTextBox != null)
				_usernameTextBox.TextChanged -= OnUsernameTextChanged;
			if (_passwordBox != null)
				_passwordBox.PasswordChanged -= OnPasswordChanged;
			base.OnApplyTemplate();
			_usernameTextBox = GetTemplateChild(UsernameTextBoxName) as TextBox;
			_passwordBox = GetTemplateChild(PasswordBoxName) as PasswordBox;
			if (_usernameTextBox != null)
			{
				_usernameTextBox.Text = UsernameValue ?? string.Empty;
				_usernameTextBox.TextChanged += OnUsernameTextChanged;
			}
			if (_passwordBox != null)
			{
				_passwordBox.Password = PasswordValue ?? string.Empty;
				_passwordBox.PasswordChanged += OnPasswordChanged;
			}
		}

		/// <summary>
		/// Once the box has been typed in, UsernameValue holds its text. A cleared box gives an
		/// empty string, never null.
		/// </summary>
		private void OnUsernameTextChanged(object sender, TextChangedEventArgs e)
		{
			UsernameValue = _usernameTextBox.Text;
		}

		/// <summary>
		/// PasswordValue is kept as a plain string and follows every change to the box.
		/// </summary>
		private void OnPasswordChanged(object sender, RoutedEventArgs e)
		{
			PasswordValue = _passwordBox.Password;
		}

		/// <summary>
		/// The text comparison ends the round trip. Typing sets UsernameValue, and this callback
		/// then finds the box already holding that text, so it leaves the box alone. Null is shown
		/// as an empty box.
		/// </summary>
		private static void OnUsernameValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (CredentialParameterControl)d;
			var value = (string)e.NewValue ?? string.Empty;
			if (control._usernameTextBox != null && control._usernameTextBox.Text != value)
				control._usernameTextBox.Text = value;
		}

		/// <summary>
		/// Same round-trip guard as for the user name: the box is written only when its password
		/// differs.
		/// </summary>
		private static void OnPasswordValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (CredentialParameterControl)d;
			var value = (string)e.NewValue ?? string.Empty;
			if (control._passwordBox != null && control._passwordBox.Password != value)
				control._passwordBox.Password = value;
		}
	}
}
