/*
 * Text-entry editor for one report parameter. A template text box holds the value, an optional
 * check box stands for a null value, and a text block marks a required parameter. Values maps
 * between these parts and a list of ValidValue, and a checked box means a single null entry. A
 * change is reported through OnParameterValueChanged on Enter, or when focus leaves for anything
 * but the panel's accept or cancel buttons, and only when Values differs from _values.
 * OnApplyTemplate finds the parts, reapplies _values and honours a pending focus request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    [TemplatePart(Name = ValueTextBoxName, Type = typeof (TextBox))]
    [TemplatePart(Name = NullableCheckBoxName, Type = typeof (CheckBox))]
    [TemplatePart(Name = IsRequiredTextBlockName, Type = typeof (TextBlock))]
    public class StringParameterControl : ReportParameterControl
    {
        private const string ValueTextBoxName = "Value";
        private const string NullableCheckBoxName = "Nullable";
        private const string IsRequiredTextBlockName = "IsRequired";

        private TextBox _valueTextBox;
        private CheckBox _nullableCheckBox;
        private TextBlock _isRequiredTextBlock;

        public StringParameterControl()
        {
            DefaultStyleKey = typeof (StringParameterControl);
        }

        public override List<ValidValue> Values
        {
            // Only the first entry is shown, and a null Value checks the box and leaves the text
            // untouched. The parts are updated only when the check box part exists and the list is
            // non-empty.
            set
            {
                base.Values = value;
                if (_nullableCheckBox != null && value.Count > 0)
                {
                    var val = value[0].Value;
                    if (val == null)
                    {
                        _nullableCheckBox.IsChecked = true;
                        return;
                    }
                    _nullableCheckBox.IsChecked = false;
                    if (_valueTextBox != null)
                    {
                        _valueTextBox.Text = val;
                    }
                }
            }
            get
            {
                // A checked box wins over any typed text and yields a single null entry; with
                // neither part present the result is an empty list.
                if (_nullableCheckBox != null && _nullableCheckBox.IsChecked.Value)
                {
                    return new List<ValidValue>() {new ValidValue() {Value = null}};
                }
                if (_valueTextBox != null)
                {
                    return new List<ValidValue>() {new ValidValue() {Value = _valueTextBox.Text}};
                }
                return new List<ValidValue>();
            }
        }

        public bool IsNullable { set; get; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _nullableCheckBox = GetTemplateChild(NullableCheckBoxName) as CheckBox;
            if (_nullableCheckBox != null)
            {
                // IsNullable is read only here, so it must be set before the template is applied
                // to affect the check box.
                _nullableCheckBox.Visibility = IsNullable ? Visibility.Visible : Visibility.Collapsed;
                _nullableCheckBox.Checked += _nullableCheckBox_Checked;
                // One handler serves both events, so the text box is disabled while the box is
                // checked and enabled again when it is cleared.
                _nullableCheckBox.Unchecked += _nullableCheckBox_Checked;
            }
            _valueTextBox = GetTemplateChild(ValueTextBoxName) as TextBox;
            if (_valueTextBox != null)
            {
                // Runs the setter again with _values now that the parts exist, so values assigned
                // before the template was applied get shown.
                Values = _values;
                _valueTextBox.KeyDown += _valueTextBox_KeyDown;
                _valueTextBox.LostFocus += _valueTextBox_LostFocus;
            }
            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (_isRequiredTextBlock != null)
            {
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
            }
            // Completes a SetFocus call made before the parts could take focus.
            if (_needFocus)
            {
                SetFocus();
            }
        }

        public override void SetFocus()
        {
            // Focus goes to the enabled text box, else to a checked null box; when neither
            // qualifies the request is kept in _needFocus.
            if (_valueTextBox != null && _valueTextBox.IsEnabled)
            {
                _valueTextBox.Focus();
                return;
            }
            if (_nullableCheckBox != null && _nullableCheckBox.IsChecked.GetValueOrDefault())
            {
                _nullableCheckBox.Focus();
                return;
            }
            _needFocus = true;
        }

        private void _valueTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var element = Keyboard.FocusedElement;
            // not fire if loosing focus is impended by button
            if (ParametersPanel == null ||
                element == ParametersPanel.AcceptButton || element == ParametersPanel.CancelButton)
            {
                return;
            }
            // fire when focus moves outside of control
            // Skip ValueChanged event if values are the same
            if (!CompareValidValueLists(Values, _values))
            {
                // The parameter name comes from DataContext, which must be a ReportParameter here
                // or the cast throws.
                OnParameterValueChanged(new List<ReportParameterValue>(Values.Select(vv => new ReportParameterValue
                    {
                        Label = vv.Label,
                        Value = vv.Value,
                        Name = ((ReportParameter) DataContext).Name
                    })));
            }
        }

        private void _valueTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the typed value without waiting for focus to leave the text box.
            if (e.Key == Key.Return && // Enter key pressed
                !CompareValidValueLists(Values, _values)) // Skip ValueChanged event if values are the same
            {
                OnParameterValueChanged(new List<ReportParameterValue>(Values.Select(vv => new ReportParameterValue
                    {
                        Label = vv.Label,
                        Value = vv.Value,
                        Name = ((ReportParameter) DataContext).Name
                    })));
            }
        }

        private void _nullableCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (_valueTextBox != null && _nullableCheckBox != null)
            {
                var isChecked = _nullableCheckBox.IsChecked;
                // An indeterminate box keeps the text box enabled.
                if (!isChecked.HasValue)
                {
                    _valueTextBox.IsEnabled = true;
                    return;
                }
                _valueTextBox.IsEnabled = !_nullableCheckBox.IsChecked.Value;
            }
        }
    }
}
