/*
 * Presents a report parameter that takes one of a fixed set of valid values as a plain combo box.
 * ValidValues supplies the items, OnApplyTemplate binds them and selects the item that matches the
 * stored value, and a selection made afterwards updates Values and raises OnParameterValueChanged.
 * Values is read from the combo box selection rather than from the base.
 */
namespace GarteTo.ReportingServices.Viewer.Client {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using Model;

    [TemplatePart(Name = ValueComboBoxName, Type = typeof(ComboBox))]
    [TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class SingleValidValueParameterControl : ReportParameterControl {
        private const string ValueComboBoxName = "Value";
        private const string IsRequiredTextBlockName = "IsRequired";

        private ComboBox _valueComboBox;
        private TextBlock _isRequiredTextBlock;
        private List<StoredValidValue> _validValues;

        public SingleValidValueParameterControl() {
            DefaultStyleKey = typeof(SingleValidValueParameterControl);
        }

        public override List<StoredValidValue> Values {
            get {
                // Reads the current selection; with no template or no selection it returns one
                // placeholder whose Label and Value are null.
                if(_valueComboBox != null) {
                    var value = _valueComboBox.SelectedItem as StoredValidValue;
                    if(value != null)
                        return new List<StoredValidValue>() { value };
                }
                return new List<StoredValidValue>() { new StoredValidValue() { Label = null, Value = null } };
            }
            set {
                base.Values = value;
                if(_valueComboBox != null && value.Count > 0) {
                    // Only the first value is used; if no valid value's Value equals it, the
                    // selection stays as it was.
                    object val = value[0].Value;
                    StoredValidValue matchingValue = ValidValues.FirstOrDefault(vv => vv.Value == null ? val == null : vv.Value.Equals(val));
                    if(matchingValue != null)
                        _valueComboBox.SelectedItem = matchingValue;
                }
            }
        }

        public List<StoredValidValue> ValidValues {
            get {
                if(_validValues == null)
                    _validValues = new List<StoredValidValue>();
                return _validValues;
            }
            set {
                _validValues = value;
                // Null labels are replaced in the given objects themselves, so the list passed in
                // changes too: a valid value with label null shows as "(Null)".
                foreach(StoredValidValue validValue in _validValues)
                    if(validValue.Label == null)
                        validValue.Label = "(Null)";
            }
        }

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();

            _valueComboBox = GetTemplateChild(ValueComboBoxName) as ComboBox;
            if(_valueComboBox != null) {
                _valueComboBox.ItemsSource = ValidValues;
                // Items must be set before Values so the match can be selected; the handler is
                // attached afterwards, so restoring the stored value does not raise
                // OnParameterValueChanged.
                Values = _values;
                _valueComboBox.SelectionChanged += _valueComboBox_SelectionChanged;
            }

            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if(_isRequiredTextBlock != null)
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;

            if(_needFocus)
                SetFocus();
        }

        #region Focus support

        bool _needFocus;

        public override void SetFocus() {
            if(_valueComboBox != null)
                _valueComboBox.Focus();
            else
                _needFocus = true;
        }
        #endregion

        private void _valueComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Events with no added item, such as a cleared selection, are ignored. The event
            // carries Values as read back from the combo box, named after the parameter in
            // DataContext, which must be a StoredReportParameter.
            if(e.AddedItems.Count > 0) {
                var selectedItem = e.AddedItems[0] as StoredValidValue;
                if(selectedItem != null)
                    Values = new List<StoredValidValue>() { selectedItem };

                OnParameterValueChanged(Values.Select(vv => new StoredReportParameterValue { Label = vv.Label, Value = vv.Value, Name = ((StoredReportParameter)DataContext).Name }).ToList());
            }
        }
    }
}
