/*
 * Presents a report parameter that takes several of a fixed set of valid values as a checkbox
 * drop-down. ValidValues wraps each allowed value in a Data item, and all of them sit in one
 * observable collection that OnApplyTemplate binds to the ComboBoxSelectAll template part. Setting
 * Values checks the matching items and writes their labels into the summary TextBlock. Closing the
 * drop-down reads the checked items back into Values and raises OnParameterValueChanged when the
 * list differs. Values set before the template is applied are re-applied from _values once both
 * template parts exist.
 */
namespace GarteTo.ReportingServices.Viewer.Client {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Model;

    [TemplatePart(Name = ValueComboBoxName, Type = typeof(ComboBox))]
    [TemplatePart(Name = SelectedItemsTextBlockName, Type = typeof(TextBlock))]
    [TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class MultiValidValueParameterControl : ReportParameterControl {
        private const string ValueComboBoxName = "Value";
        private const string SelectedItemsTextBlockName = "SelectedItems";
        private const string IsRequiredTextBlockName = "IsRequired";

        private ComboBoxSelectAll _valueComboBox;
        private TextBlock _selectedItems;
        private TextBlock _isRequiredTextBlock;
        private List<StoredValidValue> _validValues;

        /// <summary>
        /// Single source of items for the combo box; ValidValues clears and refills this same
        /// instance, so the binding made in OnApplyTemplate keeps seeing the current items.
        /// </summary>
        private readonly ObservableCollection<Data> _validValuesCollection = new ObservableCollection<Data>();

        public MultiValidValueParameterControl() {
            DefaultStyleKey = typeof(MultiValidValueParameterControl);
        }

        /// <summary>
        /// Checkable wrapper around one StoredValidValue: Label and Value write through to the
        /// wrapped object, while IsChecked is held only here.
        /// </summary>
        public class Data : INotifyPropertyChanged {
            public event EventHandler UnChecked;

            private readonly StoredValidValue _validValue;

            public StoredValidValue ValidValue { get { return _validValue; } }

            public string Label {
                get { return _validValue.Label; }
                set {
                    _validValue.Label = value;
                    FirePropertyChanged("Label");
                }
            }
            public object Value {
                get { return _validValue.Value; }
                set {
                    _validValue.Value = value;
                    // ValueComboBoxName is the string "Value", so this notifies a change of the
                    // Value property.
                    FirePropertyChanged(ValueComboBoxName);
                }
            }

            private bool _isChecked;
            public bool IsChecked {
                get { return _isChecked; }
                set {
                    _isChecked = value;
                    FirePropertyChanged("IsChecked");
                    // UnChecked is raised on every assignment, true or false; the subscriber reads
                    // IsChecked itself and ignores the checked case.
                    UnChecked(this, new EventArgs());
                }
            }


            public event PropertyChangedEventHandler PropertyChanged;
            private void FirePropertyChanged(string property) {
                if(PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(property));
            }

            public Data(StoredValidValue validValue) {
                _validValue = validValue;
            }
        }

        public override List<StoredValidValue> Values {
            get {
                var values = base.Values;
                // The getter always returns at least one entry: an empty list gets a placeholder
                // whose Label and Value are null.
                if(values.Count == 0)
                    values.Add(new StoredValidValue() { Label = null, Value = null });

                return values;
            }
            set {
                base.Values = value;
                // Before the template is applied there is no summary TextBlock; OnApplyTemplate
                // sets Values again from _values once it exists.
                if(_selectedItems == null) return;
                var details = string.Empty;
                // ToList takes a snapshot first, since each assignment raises events on the item.
                foreach(var checkedData in _validValuesCollection.Where(item => item.IsChecked).ToList())
                    checkedData.IsChecked = false;
                foreach(var vv in value) {
                    // Items checked earlier were cleared above, so only the given values stay
                    // checked. Labels are appended in the order of the given values, e.g. values B
                    // then A give "B, A".
                    foreach(var newData in _validValuesCollection.Where(item => item.Value == null ? vv == null : item.Value.Equals(vv.Value)).ToList()) {
                        newData.IsChecked = true;
                        if(string.IsNullOrEmpty(details))
                            details = newData.Label;
                        else
                            details = details + ", " + newData.Label;
                    }
                }
                _selectedItems.Text = details;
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
                _validValuesCollection.Clear();
                foreach(StoredValidValue vv in value) {
                    var newData = new Data(vv);
                    // Every item reports each assignment to IsChecked to newData_UnChecked.
                    newData.UnChecked += newData_UnChecked;
                    _validValuesCollection.Add(newData);
                }
            }
        }

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();

            _valueComboBox = GetTemplateChild(ValueComboBoxName) as ComboBoxSelectAll;
            if(_valueComboBox != null) {
                _valueComboBox.DataContext = _validValuesCollection;
                // The binding's source is the observable collection itself, so items added or
                // removed later show in the drop-down.
                var binding = new Binding { Source = _valueComboBox.DataContext };
                _valueComboBox.SetBinding(ItemsControl.ItemsSourceProperty, binding);
                _valueComboBox.DropDownClosed += _valueComboBox_DropDownClosed;
                _valueComboBox.Checked += _valueComboBox_Checked;
                _valueComboBox.Unchecked += _valueComboBox_Unchecked;
            }

            _selectedItems = GetTemplateChild(SelectedItemsTextBlockName) as TextBlock;

            // Stored values are re-applied only when both parts exist, because the Values setter
            // writes to the summary TextBlock.
            if(_valueComboBox != null && _selectedItems != null)
                Values = _values;

            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if(_isRequiredTextBlock != null)
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;

            // A SetFocus call made before the template existed is carried out now.
            if(_needFocus)
                SetFocus();
        }

        void newData_UnChecked(object sender, EventArgs e) {
            var data = sender as Data;
            if(data == null) return;
            if(data.IsChecked) return;
            // An item that ends up unchecked, by any means, calls UnSelect on the combo box.
            _valueComboBox.UnSelect();
        }

        private void _valueComboBox_Unchecked(object sender, RoutedEventArgs e) {
            // The select-all box is copied to every item only when IsUserAction is true; when it
            // is false the loop is skipped for this one event, and the flag is set back to true so
            // the next event propagates again.
            if(_valueComboBox.IsUserAction) {
                foreach(var item in _valueComboBox.Items) {
                    var data = item as Data;
                    if(data != null)
                        data.IsChecked = false;
                }
            }
            _valueComboBox.IsUserAction = true;
        }

        private void _valueComboBox_Checked(object sender, RoutedEventArgs e) {
            // Same rule as the Unchecked handler, but sets every item checked.
            if(_valueComboBox.IsUserAction) {
                foreach(var item in _valueComboBox.Items) {
                    var data = item as Data;
                    if(data != null)
                        data.IsChecked = true;
                }
            }
            _valueComboBox.IsUserAction = true;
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

        private void _valueComboBox_DropDownClosed(object sender, EventArgs e) {
            string details = string.Empty;
            // The previous values are copied before the list is cleared, so the comparison below
            // can detect a change.
            List<StoredValidValue> oldVV = new List<StoredValidValue>(Values);
            var values = Values;
            values.Clear();
            // Labels follow the order of the collection, not the order of checking: with items A,
            // B, C and C then A checked, the text is "A, C".
            foreach(var item in _validValuesCollection) {
                if(item.IsChecked) {
                    if(string.IsNullOrEmpty(details))
                        details = item.Label;
                    else
                        details = details + ", " + item.Label;
                    values.Add(item.ValidValue);
                }
            }
            _selectedItems.Text = details;
            _valueComboBox.SelectedItem = null;

            // The event fires only when CompareValidValueLists reports a difference; each value
            // carries the parameter's name, so DataContext must be a StoredReportParameter or the
            // cast throws.
            if(!CompareValidValueLists(Values, oldVV))
                OnParameterValueChanged(new List<StoredReportParameterValue>(Values.Select(vv => new StoredReportParameterValue { Label = vv.Label, Value = vv.Value, Name = ((StoredReportParameter)DataContext).Name })));
        }
    }
}
