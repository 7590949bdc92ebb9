/*
 * Collects a user name and a password through a TextBox and a PasswordBox taken from the control
 * template, and offers three string dependency properties (PromptText, UsernameText,
 * PasswordText). It derives from BaseParameterControl rather than ReportParameterControl, so it
 * has no Values list and raises no ParameterValueChanged; callers read UsernameValue and
 * PasswordValue directly. OnApplyTemplate finds both boxes and finishes any deferred focus
 * request, and SetFocus targets the user name box.
 */
namespace GarteTo.ReportingServices.Viewer.WPF
{
    using GarteTo.ReportingServices.Viewer.Core;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    [TemplatePart(Name=CredentialParameterControl.PasswordValueTextBoxName, Type=typeof(PasswordBox)), TemplatePart(Name=CredentialParameterControl.UsernameValueTextBoxName, Type=typeof(TextBox))]
    public class CredentialParameterControl : BaseParameterControl
    {
        // Fields
        private const string PasswordValueTextBoxName = "PasswordValue";
        private PasswordBox _passwordValueTextBox;
        private const string UsernameValueTextBoxName = "UsernameValue";
        private TextBox _usernameValueTextBox;
        /// <summary>
        /// The empty-string defaults make the three text getters return "" rather than null until a
        /// value is assigned.
        /// </summary>
        public static readonly DependencyProperty PasswordTextProperty = DependencyProperty.Register("PasswordText", typeof(string), typeof(CredentialParameterControl), new PropertyMetadata(""));
        public static readonly DependencyProperty PromptTextProperty = DependencyProperty.Register("PromptText", typeof(string), typeof(CredentialParameterControl), new PropertyMetadata(""));
        public static readonly DependencyProperty UsernameTextProperty = DependencyProperty.Register("UsernameText", typeof(string), typeof(CredentialParameterControl), new PropertyMetadata(""));

        // Methods
        public CredentialParameterControl()
        {
            base.DefaultStyleKey = typeof(CredentialParameterControl);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this._usernameValueTextBox = base.GetTemplateChild(UsernameValueTextBoxName) as TextBox;
            this._passwordValueTextBox = base.GetTemplateChild(PasswordValueTextBoxName) as PasswordBox;
            // Completes a SetFocus request made before the user name box existed.
            if (base._needFocus)
            {
                this.SetFocus();
            }
        }

        /// <summary>
        /// Only the user name box is focused; if it is absent the request is deferred to the next
        /// OnApplyTemplate.
        /// </summary>
        public override void SetFocus()
        {
            if (this._usernameValueTextBox != null)
            {
                this._usernameValueTextBox.Focus();
            }
            else
            {
                base._needFocus = true;
            }
        }

        // Properties
        public string PasswordText
        {
            get
            {
                return (string)base.GetValue(PasswordTextProperty);
            }
            set
            {
                base.SetValue(PasswordTextProperty, value);
            }
        }

        /// <summary>
        /// Reads and writes the PasswordBox directly: before the template is applied the getter
        /// returns an empty string and the setter drops the value.
        /// </summary>
        public string PasswordValue
        {
            get
            {
                if (this._passwordValueTextBox == null)
                {
                    return string.Empty;
                }
                return this._passwordValueTextBox.Password;
            }
            set
            {
                if (this._passwordValueTextBox != null)
                {
                    // PasswordBox.Password is not a dependency property, so this value cannot be
                    // data-bound and lives only in the template part.
                    this._passwordValueTextBox.Password = value;
                }
            }
        }

        public string PromptText
        {
            get
            {
                return (string)base.GetValue(PromptTextProperty);
            }
            set
            {
                base.SetValue(PromptTextProperty, value);
            }
        }

        public string UsernameText
        {
            get
            {
                return (string)base.GetValue(UsernameTextProperty);
            }
            set
            {
                base.SetValue(UsernameTextProperty, value);
            }
        }

        /// <summary>
        /// Same rule as PasswordValue: values set before OnApplyTemplate are lost, so assign them
        /// after the template exists.
        /// </summary>
        public string UsernameValue
        {
            get
            {
                if (this._usernameValueTextBox == null)
                {
                    return string.Empty;
                }
                return this._usernameValueTextBox.Text;
            }
            set
            {
                if (this._usernameValueTextBox != null)
                {
                    this._usernameValueTextBox.Text = value;
                }
            }
        }
    }
}
