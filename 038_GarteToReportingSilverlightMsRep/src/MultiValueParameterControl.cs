/*
 * Edits a multi-valued report parameter as one text box whose text is the values joined by ", ",
 * converting between that text and the base class's ValidValue list. OnApplyTemplate finds the
 * parts, writes any stored values into the box and hooks Enter and focus loss. Both raise
 * ParameterValueChanged only when the parsed values differ from the stored list. Focus requests
 * made before the template is applied are deferred through _needFocus.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// Defines a control for entering parameter values that are a simple type.
    /// </summary>
	[TemplatePart(Name = ValueTextBoxName, Type = typeof(TextBox))]
	[TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class MultiValueParameterControl : ReportParameterControl
	{		
		#region Members

		/// <summary>
		/// Registered without metadata, so its default value is null.
		/// </summary>
		public static readonly DependencyProperty HelpTextProperty =
			DependencyProperty.Register("HelpText", typeof(string), typeof(MultiValueParameterControl), null);
	
		private const string ValueTextBoxName = "Value";
		private const string IsRequiredTextBlockName = "IsRequired";

		private TextBox _valueTextBox;
		private TextBlock _isRequiredTextBlock;

		#endregion Members

		#region .ctor

		public MultiValueParameterControl()
		{
			DefaultStyleKey = typeof(MultiValueParameterControl);
		}

		#endregion .ctor

		#region Properties

        /// <summary>
        /// Large text field used to enter values. Input as comma-separated list.
        /// </summary>
		public override List<ValidValue> Values
		{
			get
			{
				List<ValidValue> validValues = new List<ValidValue>();
				if (_valueTextBox != null)
				{
					// Splits only on a comma followed by a space and drops empty pieces: "a, b"
					// gives two values, "a,b" stays one value "a,b". Label and Value both get the
					// piece text.
					string[] values = _valueTextBox.Text.Split(new string[] { ", " }, System.StringSplitOptions.RemoveEmptyEntries);
					foreach (string value in values)
					{
						validValues.Add(new ValidValue() { Label = value, Value = value });
					}
				}

				// An empty box yields one entry with null label and value rather than an empty
				// list.
				if (validValues.Count == 0)
				{
					validValues.Add(new ValidValue { Label = null, Value = null });
				}
				
				return validValues;
			}
			set
			{
                base.Values = value;
				if (_valueTextBox != null)
				{
					// Joins values with ", ": [a, b, c] becomes "a, b, c". A value is appended
					// only once text is non-empty, so leading null or empty values vanish, e.g.
					// [null, b] becomes "b".
					string text = string.Empty;
					foreach (ValidValue v in value)
					{
						if (string.IsNullOrEmpty(text))
						{
							text = v.Value;
						}
						else
						{
							text += ", " + v.Value;
						}
					}
					_valueTextBox.Text = text;	
				}
			}
		}

		/// <summary>
		/// Gets or sets the help text displayed to the user.
		/// </summary>
		public string HelpText
		{
			get
			{
				return (string)GetValue(HelpTextProperty);
			}
			set
			{
				SetValue(HelpTextProperty, value);
			}
		}
		
		#endregion Properties

		#region Methods

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
            
            _valueTextBox = GetTemplateChild(ValueTextBoxName) as TextBox;
			if (_valueTextBox != null)
			{
				// Pushes values set before the template existed into the new text box; the
				// handlers are attached only afterwards.
				Values = _values;
				_valueTextBox.KeyDown += new KeyEventHandler(_valueTextBox_KeyDown);
                _valueTextBox.LostFocus += new RoutedEventHandler(_valueTextBox_LostFocus);
			}
			
			_isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
			if (_isRequiredTextBlock != null)
			{
				_isRequiredTextBlock.Visibility = (IsRequired) ? Visibility.Visible : Visibility.Collapsed;
			}

            if (_needFocus)
            {
                SetFocus();
            }
		}

        /// <summary>
        /// After some action, focus must be set by code for user comfortable using keyboard only.
        /// </summary>
        public override void SetFocus()
        {
            if (this._valueTextBox != null)
            {
                _valueTextBox.Focus();
            }
            else
            {
                // Remembered so OnApplyTemplate can focus the box once it exists.
                this._needFocus = true;
            }
        }

        private void _valueTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            object focusedElement = FocusManager.GetFocusedElement();
            // Nothing is raised when the control has no panel or when focus moves onto the panel's
            // accept or cancel button.
            if (this.ParametersPanel == null || focusedElement == this.ParametersPanel.AcceptButton || focusedElement == this.ParametersPanel.CancelButton)
                return;

            // Compares with the list last stored through the setter, ignoring order; only a
            // difference raises the event, each value named after the ReportParameter in
            // DataContext.
            if (!CompareValidValueLists(Values, _values))
            {
                OnParameterValueChanged(new List<ReportParameterValue>(
                    from vv in Values select new ReportParameterValue()
                   {
                       Label = vv.Label,
                       Value = vv.Value,
                       Name = ((ReportParameter)this.DataContext).Name
                   }));
                   
            }
        }

		void _valueTextBox_KeyDown(object sender, KeyEventArgs e)
		{
            // Enter raises the same notification as losing focus, but without the panel checks.
            if (e.Key == Key.Enter)
            {
                if (!CompareValidValueLists(Values, _values))
                {
                    OnParameterValueChanged(new List<ReportParameterValue>(
                        from vv in Values select new ReportParameterValue()
                        {
                            Label = vv.Label,
                            Value = vv.Value,
                            Name = ((ReportParameter)this.DataContext).Name
                        }));
                }
            }
		}
		
		#endregion Methods
	}
}
