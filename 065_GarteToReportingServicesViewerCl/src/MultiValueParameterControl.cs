/*
 * Edits a multi-valued report parameter as one comma-separated text box. The Values getter parses
 * the box text into ValidValue items, and the setter writes a list back as text. OnApplyTemplate
 * binds the template's text box and label, reapplies the stored values and completes a pending
 * focus request. Pressing Enter or leaving the box compares the parsed list with _values. When
 * they differ, it raises OnParameterValueChanged with one ReportParameterValue per entry, named
 * after the ReportParameter in DataContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client
{
    [TemplatePart(Name = ValueTextBoxName, Type = typeof(TextBox))]
    [TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class MultiValueParameterControl : ReportParameterControl 
    {
        public MultiValueParameterControl() 
        {
            // Makes the control look up its default style and template under this type, which
            // supply the parts named below.
            DefaultStyleKey = typeof(MultiValueParameterControl);
        }

        private const string ValueTextBoxName = "Value";
        private const string IsRequiredTextBlockName = "IsRequired";

        private TextBox _valueTextBox;
        private TextBlock _isRequiredTextBlock;

        public override List<ValidValue> Values
        {
            get
            {
                var res = new List<ValidValue>();
                if (_valueTextBox != null)
                {
                    // Splits only on a comma followed by a space, so "a, b" gives two entries but
                    // "a,b" stays one, and empty pieces are dropped.
                    string[] parts = _valueTextBox.Text.Split(new string[] {", "}, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in parts)
                        res.Add(new ValidValue { Label = s, Value = s });
                }
                // An empty box still yields one entry with a null label and value rather than an
                // empty list.
                if(res.Count == 0)
                    res.Add(new ValidValue { Label = null, Value = null});
                return res;
            }
            set
            {
                base.Values = value;
                if (_valueTextBox != null)
                {
                    // Joins the values with ", ", so values x and y become "x, y", the same form
                    // the getter splits.
                    string s = string.Empty;
                    foreach(ValidValue validValue in value)
                    {
                        if (string.IsNullOrEmpty(s))
                            s = validValue.Value;
                        else
                            s = s + ", " + validValue.Value;
                    }
                    _valueTextBox.Text = s;
                }
            }
        }

        public static readonly DependencyProperty HelpTextProperty =
            DependencyProperty.Register("HelpText", typeof(string), typeof(MultiValueParameterControl), null);
        public string HelpText
        {
            get { return (string)GetValue(HelpTextProperty); }
            set { SetValue(HelpTextProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _valueTextBox = GetTemplateChild(ValueTextBoxName) as TextBox;
            if(_valueTextBox != null)
            {
                // Re-runs the setter with _values so the newly found text box shows them.
                Values = _values;
                _valueTextBox.KeyDown += _valueTextBox_KeyDown;
                _valueTextBox.LostFocus += _valueTextBox_LostFocus;
            }

            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (_isRequiredTextBlock != null)
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;

            // Completes a focus request that SetFocus deferred because the template had not been
            // applied yet.
            if(_needFocus)
                SetFocus();
        }

        public override void SetFocus()
        {
            if (_valueTextBox != null)
                _valueTextBox.Focus();
            else
                _needFocus = true;
        }

        void _valueTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var focusedElement = FocusManager.GetFocusedElement();
            // Leaving the box for the panel's Accept or Cancel button, or with no panel set,
            // reports nothing here. Any other loss of focus reports the edit.
            if (ParametersPanel == null || focusedElement == ParametersPanel.AcceptButton || focusedElement == ParametersPanel.CancelButton)
                return;

            // Only a parsed list that CompareValidValueLists finds different from _values is
            // reported.
            if (!CompareValidValueLists(Values, _values))
            {
                List<ValidValue> values = Values;
                OnParameterValueChanged(new List<ReportParameterValue>(values.Select(vv => new ReportParameterValue
                {
                    Label = vv.Label,
                    Value = vv.Value,
                    Name = ((ReportParameter)DataContext).Name
                })));
            }
        }

        private void _valueTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter commits the typed text, and other keys are ignored.
            if (e.Key != Key.Enter)
                return;
            
            List<ValidValue> values = Values;
            if (!CompareValidValueLists(values, _values))
                OnParameterValueChanged(new List<ReportParameterValue>(values.Select(vv => new ReportParameterValue
                    {
                        Label = vv.Label,
                        Value = vv.Value,
                        Name = ((ReportParameter) DataContext).Name
                    })));
        }
    }
}
