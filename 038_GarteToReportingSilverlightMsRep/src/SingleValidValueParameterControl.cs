/*
 * Report parameter editor that lets the user choose one entry from a list of valid values in a
 * templated ComboBox. Values reads and writes the selection through the combo box, and ValidValues
 * supplies its items. OnApplyTemplate links the two once the template parts exist, applying the
 * stored values and any focus request made earlier. Each new selection is turned into
 * ReportParameterValue entries named after the ReportParameter in DataContext and reported through
 * OnParameterValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    [TemplatePart(Name = ValueComboBoxName, Type = typeof(ComboBox))]
    [TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class SingleValidValueParameterControl : ReportParameterControl
    {
        private const string ValueComboBoxName = "Value";
        private const string IsRequiredTextBlockName = "IsRequired";

        private ComboBox _valueComboBox;
        private TextBlock _isRequiredTextBlock;
            
        private List<ValidValue> _validValues; 

        public SingleValidValueParameterControl()
        {
            DefaultStyleKey = typeof(SingleValidValueParameterControl);
        }

        /// <summary>
        /// The setter always stores the list in the base, then selects the valid value whose Value
        /// equals the first entry's; no match, an empty list or a missing combo box leaves the
        /// selection as it is.
        /// </summary>
        public override List<ValidValue> Values
        {
            set
            {
                base.Values = value;
                if (_valueComboBox != null && value.Count > 0)
                {
                    var val = value[0].Value;
                    var validValue = ValidValues.FirstOrDefault(vv => vv.Value == val);
                    if (validValue != null)
                        _valueComboBox.SelectedItem = validValue;
                }

            }
            // Always returns exactly one item; with no combo box or no selection that item has a
            // null Label and Value.
            get 
            {
                if (_valueComboBox != null)
                {
                    var validValue = _valueComboBox.SelectedItem as ValidValue;
                    if (validValue == null)
                        return new List<ValidValue> { new ValidValue() { Label = null, Value = null } };
                    return new List<ValidValue> { validValue };
                }
                return new List<ValidValue> {new ValidValue() {Label = null, Value = null}};
            }
        }

        public List<ValidValue> ValidValues
        {
            get
            {
                if (_validValues == null)
                {
                    _validValues = new List<ValidValue>();
                }
                return _validValues;
            }
            // Null labels are replaced in place with "(Null)", so these entries have text in the
            // combo box.
            set
            {
                _validValues = value;
                foreach (var vv in _validValues)
                {
                    if (vv.Label == null)
                        vv.Label = "(Null)";
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _valueComboBox = GetTemplateChild(ValueComboBoxName) as ComboBox;
            if (_valueComboBox != null)
            {
                _valueComboBox.ItemsSource = ValidValues;
                // Runs after ItemsSource is set so the matching item can be selected, and before
                // the handler is attached so restoring the selection does not report a parameter
                // change.
                Values = _values;
                _valueComboBox.SelectionChanged += _valueComboBox_SelectionChanged;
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
        /// Before the template is applied there is nothing to focus, so the request is kept in
        /// _needFocus and carried out by OnApplyTemplate.
        /// </summary>
        public override void SetFocus()
        {
            if (_valueComboBox != null)
            {
                _valueComboBox.Focus();
            }
            else
            {
                _needFocus = true;
            }
        }

        private void _valueComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var validValue = e.AddedItems[0] as ValidValue;
                if (validValue != null)
                    Values = new List<ValidValue> { validValue }; 
                // Requires DataContext to be a ReportParameter, since its Name is copied into each
                // reported value.
                var list = Values.Select(vv => new ReportParameterValue { Label = vv.Label, Value = vv.Value, Name = ((ReportParameter)DataContext).Name }).ToList();
                OnParameterValueChanged(list);
            }
        }
    }
}
