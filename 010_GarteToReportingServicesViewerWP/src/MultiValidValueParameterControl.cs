/*
 * Presents a report parameter that takes several values from a fixed list, shown as a drop-down of
 * checkable items plus a text block that lists the chosen labels. ValidValues wraps each allowed
 * ValidValue in a Data item and keeps these in an observable collection that the combo box
 * displays. The Values setter checks the matching items and rebuilds the label text. Closing the
 * drop-down reads the checked items back into base.Values and raises OnParameterValueChanged only
 * when the new list differs from the one held before. Stored values and any pending focus request
 * are applied in OnApplyTemplate, once the template parts exist.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Контрол параметров отчется
    /// </summary>
    [TemplatePart(Name = ValueComboBoxName, Type = typeof(ComboBox))]
    [TemplatePart(Name = SelectedItemsTextBlockName, Type = typeof(TextBlock))]
    [TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class MultiValidValueParameterControl : ReportParameterControl
    {

        private const string ValueComboBoxName = "Value";
        private const string SelectedItemsTextBlockName = "SelectedItems";
        private const string IsRequiredTextBlockName = "IsRequired";
        /// <summary>
        /// Typed as ComboBoxSelectAll, so if the "Value" template part is a plain ComboBox this
        /// stays null and none of the drop-down handlers are attached.
        /// </summary>
        private ComboBoxSelectAll _valueComboBox;
        private TextBlock _selectedItems;
        private TextBlock _isRequiredTextBlock;
        /// <summary>
        /// Checkable wrappers for the allowed values; this collection is both the combo box's items
        /// source and the place where the checked state is kept.
        /// </summary>
        private readonly ObservableCollection<Data> _validValuesCollection = new ObservableCollection<Data>();

    public MultiValidValueParameterControl()
        { 
            DefaultStyleKey = typeof(MultiValidValueParameterControl);
        }

        /// <summary>
        /// Список текущих выбранных значений параметра (отображенных в контроле)
        /// </summary>
        public override List<ValidValue> Values
        {
            get
            {
                // Если не выбрано ни одного значения, подставляем "(null)"
                var currValues = base.Values;
                // When nothing is selected, a single entry with null Label and Value is appended
                // to the list obtained from base.Values and returned, so callers never get an
                // empty list.
                if (currValues.Count == 0)
                    currValues.Add(new ValidValue() { Label = null, Value = null });

                return currValues;
            }
            
            set
            {
                base.Values = value;

                // Until the template supplies the label text block, only base.Values is updated;
                // OnApplyTemplate replays the stored values later.
                if (_selectedItems != null)
                {
                    var text = string.Empty;
                    // All checks are cleared first so that items missing from the new list end up
                    // unchecked; ToList takes a snapshot of the matches before the setters run.
                    foreach (var data in _validValuesCollection.Where(vv => vv.IsChecked).ToList())
                    {
                        data.IsChecked = false;
                    }
                    foreach (ValidValue validValue in value)
                    {
                        var value1 = validValue;
                        // Items are matched by Value, and every item with that Value is checked,
                        // so duplicates each add their label. Labels follow the order of the
                        // incoming list: values b then a, with labels B and A, give "B, A".
                        foreach (var data in _validValuesCollection.Where(vv => vv.Value == value1.Value).ToList())
                        {
                            data.IsChecked = true;
                            text = string.IsNullOrEmpty(text) ? data.Label : text + ", " + data.Label;
                            
                        }
                    }

                    _selectedItems.Text = text;

                }
            }
            
        }

        /// <summary>
        /// список доступных значений параметра (для отображения в соответствующем списочном контроле)
        /// </summary>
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
            set
            {
                _validValues = value;
                // Only assignment rebuilds the displayed items; a list taken from the getter and
                // edited afterwards is not reflected in the combo box.
                _validValuesCollection.Clear();

                foreach (var validValue in value)
                {
                    // Data holds a reference to the ValidValue, so editing Label or Value through
                    // it changes the object inside this list.
                    var newData = new Data(validValue);
                    newData.UnChecked +=newData_UnChecked;
                    _validValuesCollection.Add(newData);
                }
            } 

      }

        private List<ValidValue> _validValues;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _valueComboBox = GetTemplateChild(ValueComboBoxName) as ComboBoxSelectAll;
            if (_valueComboBox != null)
            {
                // Making the collection the DataContext and binding ItemsSource to that source
                // lets the combo box follow additions and removals in the ObservableCollection.
                _valueComboBox.DataContext = _validValuesCollection;
                var myBinding = new Binding
                {
                    Source = _valueComboBox.DataContext
                };
                _valueComboBox.SetBinding(ItemsControl.ItemsSourceProperty, myBinding);
                _valueComboBox.DropDownClosed += _valueComboBox_DropDownClosed;
                _valueComboBox.Checked += _valueComboBox_Checked;
                _valueComboBox.Unchecked += _valueComboBox_Unchecked;
            }

            _selectedItems = GetTemplateChild(SelectedItemsTextBlockName) as TextBlock;

            // Both parts are needed before the stored values are replayed, because the setter
            // checks items in the combo box and writes the label text.
            if ((_valueComboBox != null) && (_selectedItems != null))
            {
                Values = _values;
            }

            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (_isRequiredTextBlock != null)
            {
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
            }

            if (_needFocus)
                SetFocus();
        }

        void newData_UnChecked(object sender, EventArgs e)
        {
            // UnChecked fires on every IsChecked assignment, so this handler acts only when the
            // item is now unchecked.
            if(!(sender as Data).IsChecked)
                _valueComboBox.UnSelect();
        }

        void _valueComboBox_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // While IsUserAction is true, the select-all unchecked state is copied to every item.
            // When it is false, the copy is skipped once and the flag is set back to true for the
            // next event.
            if (_valueComboBox.IsUserAction)
                foreach (var item in _valueComboBox.Items)
                {
                    Data data = item as Data;
                    if (data != null)
                        data.IsChecked = false;
                }
            _valueComboBox.IsUserAction = true;
        }

        void _valueComboBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Mirror of the Unchecked handler: it checks every Data item unless IsUserAction was
            // false, then resets the flag.
            if (_valueComboBox.IsUserAction)
                foreach (var item in _valueComboBox.Items)
                {
                    Data data = item as Data;
                    if (data != null)
                        data.IsChecked = true;
                }
            _valueComboBox.IsUserAction = true;
        }

        /// <summary>
        /// Устанавливает фокус на контроле параметра
        /// </summary>
        public override void SetFocus()
        {
            if (_valueComboBox != null)
            {
                // Если шаблон уже применен, устанавливаем фокус
                _valueComboBox.Focus();
            }
            else
                _needFocus = true;
        }

        void _valueComboBox_DropDownClosed(object sender, EventArgs e)
        {
            var text = string.Empty;
            // The current list is copied before base.Values is cleared. The copy includes the null
            // placeholder when nothing was selected, as the rebuilt Values will.
            var oldValidValues = new List<ValidValue>(Values);

            base.Values.Clear();

            foreach (var validValue in _validValuesCollection)
            {

                if (validValue.IsChecked)
                {
                    text = string.IsNullOrEmpty(text) ? validValue.Label : text + ", " + validValue.Label;
                    // The selection is rebuilt in collection order, not in the order in which the
                    // items were checked.
                    base.Values.Add(validValue.ValidValue);
                }
            }

            _selectedItems.Text = text;
            // Clearing SelectedItem keeps the combo box from holding one chosen item; the label
            // text block shows the selection instead.
            _valueComboBox.SelectedItem = null;

            
            
            if (!CompareValidValueLists(Values, oldValidValues))
                OnParameterValueChanged(Values.Select(vv => new ReportParameterValue() { Label = vv.Label, Value = vv.Value, Name = ((ReportParameter)DataContext).Name }).ToList());
        }


        /// <summary>
        /// Bindable wrapper that pairs a ValidValue with a checked flag for display in the
        /// drop-down.
        /// </summary>
        public class Data:INotifyPropertyChanged
        {
            readonly ValidValue _validValue;
            public ValidValue ValidValue
            {
                
                get{return _validValue;}
            }

            bool _isChecked;

            public string Label
            {
                get { return _validValue.Label; }
                set
                {
                    _validValue.Label = value;
                    FirePropertyChanged("Label");
                }
            }

            public string Value
            {
                get { return _validValue.Value; }
                set
                {
                    _validValue.Value = value;
                    // ValueComboBoxName equals "Value", so this raises the notification for the
                    // Value property.
                    FirePropertyChanged(ValueComboBoxName);
                }
            }

            public bool IsChecked
            {
                get { return _isChecked; }
                set
                {
                    _isChecked = value;
                    FirePropertyChanged("IsChecked");
                    // Raised for both true and false assignments, after PropertyChanged.
                    UnChecked(this, new EventArgs());
                }
            }

            public event EventHandler UnChecked;

            private void FirePropertyChanged(string property)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(property));
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public Data(ValidValue validValue)
            {
                _validValue = validValue;
            }

        }


    }

}
