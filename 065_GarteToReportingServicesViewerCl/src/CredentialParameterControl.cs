/*
 * Templated parameter control that asks for a username and a password. The prompt and label texts
 * are dependency properties for the template to bind. The entered values are read from and written
 * to the TextBox and PasswordBox parts that OnApplyTemplate finds. Before the template is applied
 * those parts are null, so the value properties read as empty, writes are dropped, and a focus
 * request waits until the parts exist.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace GarteTo.ReportingServices.Viewer.Client
{
    [TemplatePart(Name = UsernameValueTextBoxName, Type = typeof(TextBox))]
    [TemplatePart(Name = PasswordValueTextBoxName, Type = typeof(PasswordBox))]
    public class CredentialParameterControl : BaseParameterControl
    {
        /// <summary>
        /// string.Format("") supplies an empty-string default, as it does for the other two texts.
        /// </summary>
        public static readonly DependencyProperty PromptTextProperty =
            DependencyProperty.Register("PromptText", typeof(string), typeof(CredentialParameterControl),
                                        new PropertyMetadata(string.Format("")));

        public static readonly DependencyProperty UsernameTextProperty =
            DependencyProperty.Register("UsernameText", typeof(string), typeof(CredentialParameterControl),
                                        new PropertyMetadata(string.Format("")));

        public static readonly DependencyProperty PasswordTextProperty =
            DependencyProperty.Register("PasswordText", typeof(string), typeof(CredentialParameterControl),
                                        new PropertyMetadata(string.Format("")));

        /// <summary>
        /// The template parts must carry these names; a missing or wrongly typed part leaves the
        /// field null through the as-casts.
        /// </summary>
        private const string UsernameValueTextBoxName = "UsernameValue";
        private const string PasswordValueTextBoxName = "PasswordValue";

        private TextBox _usernameValueTextBox;
        private PasswordBox _passwordValueTextBox;

        public CredentialParameterControl()
        {
            // Looks up the control's default template style by its own type.
            DefaultStyleKey = typeof(CredentialParameterControl);
        }

        public string PromptText
        {
            get { return (string)GetValue(PromptTextProperty); }
            set { SetValue(PromptTextProperty, value); }
        }

        public string UsernameText
        {
            get { return (string)GetValue(UsernameTextProperty); }
            set { SetValue(UsernameTextProperty, value); }
        }

        public string PasswordText
        {
            get { return (string)GetValue(PasswordTextProperty); }
            set { SetValue(PasswordTextProperty, value); }
        }

        /// <summary>
        /// Backed by the template's text box and not by UsernameText; it is not a dependency
        /// property and raises no change notification.
        /// </summary>
        public string UsernameValue
        {
            get
            {
                if (_usernameValueTextBox == null) return string.Empty;
                return _usernameValueTextBox.Text;
            }
            set
            {
                if (_usernameValueTextBox != null) _usernameValueTextBox.Text = value;
            }
        }

        /// <summary>
        /// Same pattern over the PasswordBox's Password property.
        /// </summary>
        public string PasswordValue
        {
            get
            {
                if (_passwordValueTextBox == null) return string.Empty;
                return _passwordValueTextBox.Password;
            }
            set
            {
                if (_passwordValueTextBox != null) _passwordValueTextBox.Password = value;
            }
        }

        /// <summary>
        /// If called before the template exists, sets the inherited _needFocus flag so that
        /// OnApplyTemplate focuses the username box later.
        /// </summary>
        public override void SetFocus()
        {
            if (_usernameValueTextBox != null) _usernameValueTextBox.Focus();
            else _needFocus = true;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _usernameValueTextBox = GetTemplateChild(UsernameValueTextBoxName) as TextBox;
            _passwordValueTextBox = GetTemplateChild(PasswordValueTextBoxName) as PasswordBox;
            // Finishes a focus request deferred by SetFocus, now that the parts have been found.
            if (_needFocus) SetFocus();
        }
    }
}
