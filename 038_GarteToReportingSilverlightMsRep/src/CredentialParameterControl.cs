/*
 * Collects a user name and password for a report parameter through a templated control. The text
 * entry parts are looked up by name when the template is applied. Before that, UsernameValue and
 * PasswordValue read as empty and ignore writes, and a SetFocus request is remembered and replayed
 * once the parts exist.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
	[TemplatePart(Name = UsernameValueTextBoxName, Type = typeof(TextBox))]
	[TemplatePart(Name = PasswordValueTextBoxName, Type = typeof(PasswordBox))]
	public class CredentialParameterControl : BaseParameterControl
	{
		/// <summary>
		/// PromptText, UsernameText and PasswordText are plain dependency properties that default
		/// to an empty string; they are separate from the values typed into the template's boxes.
		/// </summary>
		public static readonly DependencyProperty PromptTextProperty = DependencyProperty.Register("PromptText", typeof(string), typeof(CredentialParameterControl), new PropertyMetadata(""));
		public static readonly DependencyProperty UsernameTextProperty = DependencyProperty.Register("UsernameText", typeof(string), typeof(CredentialParameterControl), new PropertyMetadata(""));
		public static readonly DependencyProperty PasswordTextProperty = DependencyProperty.Register("PasswordText", typeof(string), typeof(CredentialParameterControl), new PropertyMetadata(""));

		private const string UsernameValueTextBoxName = "UsernameValue";
		private const string PasswordValueTextBoxName = "PasswordValue";

		private TextBox _usernameValueTextBox;
		private PasswordBox _passwordValueTextBox;

		public CredentialParameterControl()
		{
			this.DefaultStyleKey = typeof(CredentialParameterControl);
		}

		public string PromptText
		{
			get
			{
				return (string)GetValue(PromptTextProperty);
			}
			set
			{
				SetValue(PromptTextProperty, value);
			}
		}

		public string UsernameText
		{
			get
			{
				return (string)GetValue(UsernameTextProperty);
			}
			set
			{
				SetValue(UsernameTextProperty, value);
			}
		}

		public string PasswordText
		{
			get
			{
				return (string)GetValue(PasswordTextProperty);
			}
			set
			{
				SetValue(PasswordTextProperty, value);
			}
		}

		public string UsernameValue
		{
			get
			{
				// Returns empty rather than null when the template has not been applied or has no
				// TextBox named UsernameValue.
				if (_usernameValueTextBox == null)
					return string.Empty;
				return _usernameValueTextBox.Text;
			}
			set
			{
				// A value set before the template is applied is dropped, not kept for later.
				if (_usernameValueTextBox != null)
					_usernameValueTextBox.Text = value;
			}
		}

		public string PasswordValue
		{
			get
			{
				if (_passwordValueTextBox == null)
					return string.Empty;
				return _passwordValueTextBox.Password;
			}
			set
			{
				if (_passwordValueTextBox != null)
					_passwordValueTextBox.Password = value;
			}
		}

		public override void SetFocus()
		{
			// Without the box, focus is deferred through the inherited _needFocus flag, which
			// OnApplyTemplate checks after looking up the parts.
			if (_usernameValueTextBox != null)
				_usernameValueTextBox.Focus();
			else
				_needFocus = true;
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// The as-casts leave a field null when a part is absent or of another type, and every
			// accessor above handles that null.
			_usernameValueTextBox = GetTemplateChild(UsernameValueTextBoxName) as TextBox;
			_passwordValueTextBox = GetTemplateChild(PasswordValueTextBoxName) as PasswordBox;

			if (_needFocus)
				SetFocus();
		}
	}
}
