/*
 * A single-value text editor for a report parameter, with an optional check box that sends null
 * instead of the text. Values is read live from the UI, while the setter stores the list in the
 * base class and pushes its first entry into the check box and text box. Changes are raised when
 * Enter is pressed or when the text box loses focus, and only if the live value differs from the
 * stored one. Ticking the check box disables the text box.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;

#endregion

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    [TemplatePart(Name = StringParameterControl.NullableCheckBoxName, Type = typeof(CheckBox))]
    [TemplatePart(Name = StringParameterControl.ValueTextBoxName, Type = typeof(TextBox))]
    [TemplatePart(Name = StringParameterControl.IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class StringParameterControl : ReportParameterControl
    {
        public StringParameterControl()
        {
            DefaultStyleKey = typeof(StringParameterControl);
        }

        /// <summary>
        /// Example: with the check box ticked this gives one entry with a null value; unticked with
        /// text "abc" it gives one entry "abc"; before the template is applied the list is empty.
        /// IsChecked must be non-null here, because .Value is read.
        /// </summary>
        public override List<ValidValue> Values
        {
            get
            {
                if (_nullableCheckBox != null && _nullableCheckBox.IsChecked.Value)
                {
                    return
                        new List<ValidValue>
                            {
                                new ValidValue
                                    {
                                        Value = null
                                    }
                            };
                }
                if (_valueTextBox != null)
                {
                    return
                        new List<ValidValue>
                            {
                                new ValidValue
                                    {
                                        Value = _valueTextBox.Text
                                    }
                            };
                }
                return new List<ValidValue>();
            }

            // Only the first entry is used. A null value ticks the check box and leaves the text
            // unchanged. An empty list changes nothing, and without the check box the text box
            // isn't updated either.
            set
            {
                base.Values = value;
                if (_nullableCheckBox != null)
                {
                    if (value.Count > 0)
                    {
                        var textValue = value[0].Value;
                        if (textValue == null)
                        {
                            _nullableCheckBox.IsChecked = true;
                        }
                        else
                        {
                            _nullableCheckBox.IsChecked = false;
                            if (_valueTextBox != null)
                            {
                                _valueTextBox.Text = textValue;
                            }
                        }
                    }
                }
            }
        }

        public bool IsNullable { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The check box and text box are both fetched before Values is replayed. The setter
            // needs the check box, and ticking it runs the handler that disables the text box.
            _nullableCheckBox = GetTemplateChild(NullableCheckBoxName) as CheckBox;
            if (_nullableCheckBox != null)
            {
                _nullableCheckBox.Visibility = IsNullable ? Visibility.Visible : Visibility.Collapsed;

                _nullableCheckBox.Checked += _nullableCheckBox_Checked;
                // Both events go to one handler, which keeps the text box's enabled state in step
                // with the check state.
                _nullableCheckBox.Unchecked += _nullableCheckBox_Checked;
            }

            _valueTextBox = GetTemplateChild(ValueTextBoxName) as TextBox;
            if (_valueTextBox != null)
            {
                Values = _values;
                _valueTextBox.KeyDown += _valueTextBox_KeyDown;
                _valueTextBox.LostFocus += _valueTextBox_LostFocus;
            }

            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (_isRequiredTextBlock != null)
            {
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
            }

            if (_needFocus)
            {
                SetFocus();
            }
        }

        /// <summary>
        /// Focus goes to the text box if it is enabled, otherwise to a ticked check box; if neither
        /// applies, the request waits for the next template application.
        /// </summary>
        public override void SetFocus()
        {
            if (_valueTextBox != null && _valueTextBox.IsEnabled)
            {
                _valueTextBox.Focus();
                return;
            }

            if (_nullableCheckBox != null && _nullableCheckBox.IsChecked == true)
            {
                _nullableCheckBox.Focus();
                return;
            }

            _needFocus = true;
        }

        /// <summary>
        /// No commit happens when there is no parameters panel or when focus moved to its accept or
        /// cancel button. Otherwise the live value is compared with the stored list: for example, a
        /// stored "abc" and a typed "abd" raise the change.
        /// </summary>
        private void _valueTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var focusedElement = FocusManager.GetFocusedElement();

            if (ParametersPanel == null
                || focusedElement == ParametersPanel.AcceptButton
                || focusedElement == ParametersPanel.CancelButton)
            {
                return;
            }

            if (!CompareValidValueLists(Values, _values))
            {
                OnParameterValueChanged(
                    Values.Select(
                        vv => new ReportParameterValue
                                  {
                                      Label = vv.Label,
                                      Value = vv.Value,
                                      Name = ((ReportParameter)DataContext).Name
                                  }).ToList());
            }
        }

        /// <summary>
        /// Enter commits the same way as losing focus, but without the panel check; other keys are
        /// ignored.
        /// </summary>
        private void _valueTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                if (!CompareValidValueLists(Values, _values))
                {
                    OnParameterValueChanged(
                        Values.Select(
                            vv => new ReportParameterValue
                                      {
                                          Label = vv.Label,
                                          Value = vv.Value,
                                          Name = ((ReportParameter)DataContext).Name
                                      }).ToList());
                }
            }
        }

        private void _nullableCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (_valueTextBox != null)
            {
                _valueTextBox.IsEnabled = !_nullableCheckBox.IsChecked.Value;
            }
        }

        private const string ValueTextBoxName = "Value";

        private const string NullableCheckBoxName = "Nullable";

        private const string IsRequiredTextBlockName = "IsRequired";

        private TextBox _valueTextBox;

        private CheckBox _nullableCheckBox;

        private TextBlock _isRequiredTextBlock;
    }
}
