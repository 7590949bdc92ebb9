/*
 * A parameter editor that lets the user tick several allowed values in a drop-down and shows the
 * ticked labels as one comma-separated line. Each allowed value is wrapped in a Data item, and all
 * of them live in one observable collection that is bound as the combo box's item source. Values
 * flow two ways: setting Values ticks the matching items and rewrites the label line, while
 * closing the drop-down reads the ticks back into Values and raises a change only when the
 * selection differs. The setter touches the UI only once the template parts exist, so
 * OnApplyTemplate replays the stored values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    [TemplatePart(Name = MultiValidValueParameterControl.ValueComboBoxName, Type = typeof(ComboBox))]
    [TemplatePart(Name = MultiValidValueParameterControl.SelectedItemsTextBlockName, Type = typeof(TextBlock))]
    [TemplatePart(Name = MultiValidValueParameterControl.IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class MultiValidValueParameterControl : ReportParameterControl
    {
        /// <summary>
        /// Wraps one ValidValue with a check state for the drop-down; Label and Value write through
        /// to the wrapped object, so edits change that shared instance.
        /// </summary>
        public class Data : INotifyPropertyChanged
        {
            private readonly ValidValue _validValue;

            private bool _isChecked;

            #region Implementation of INotifyPropertyChanged

            private PropertyChangedEventHandler propertyChanged;

            /// <summary>
            /// Add and remove use a compare-and-swap loop. Each pass builds a new delegate from the
            /// current one and retries if another thread swapped the field in between, so no
            /// subscription is lost without a lock.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    PropertyChangedEventHandler handler = propertyChanged, h2;
                    do
                    {
                        h2 = handler;
                        var h3 = (PropertyChangedEventHandler)Delegate.Combine(h2, value);
                        handler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, h3, h2);
                    }
                    while (handler != h2);
                }
                remove
                {
                    PropertyChangedEventHandler handler = propertyChanged, h2;
                    do
                    {
                        h2 = handler;
                        var h3 = (PropertyChangedEventHandler)Delegate.Remove(h2, value);
                        handler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, h3, h2);
                    }
                    while (handler != h2);
                }
            }

            private void FirePropertyChanged(string property)
            {
                if (propertyChanged != null)
                {
                    propertyChanged(this, new PropertyChangedEventArgs(property));
                }
            }

            #endregion

            public Data(ValidValue validValue)
            {
                _validValue = validValue;
            }

            public ValidValue ValidValue
            {
                get
                {
                    return _validValue;
                }
            }

            public string Label
            {
                get
                {
                    return _validValue.Label;
                }

                set
                {
                    _validValue.Label = value;
                    FirePropertyChanged("Label");
                }
            }

            public string Value
            {
                get
                {
                    return _validValue.Value;
                }

                set
                {
                    _validValue.Value = value;
                    FirePropertyChanged(ValueComboBoxName);
                }
            }

            public bool IsChecked
            {
                get
                {
                    return _isChecked;
                }

                set
                {
                    _isChecked = value;
                    FirePropertyChanged("IsChecked");
                }
            }
        }

        public MultiValidValueParameterControl()
        {
            DefaultStyleKey = typeof(MultiValidValueParameterControl);
        }

        /// <summary>
        /// When the base list is empty, a placeholder entry with a null label and value is added to
        /// it, so callers get at least one entry.
        /// </summary>
        public override List<ValidValue> Values
        {
            get
            {
                var result = base.Values;

                if (result.Count == 0)
                {
                    result.Add(new ValidValue { Label = null, Value = null });
                }

                return result;
            }

            // Example: with allowed values A=1, B=2 and C=3 and a value list of 2 and 3, B and C
            // are ticked and the line reads "B, C". Before the template supplies the text block,
            // only the base list is stored.
            set
            {
                base.Values = value;

                if (_selectedItems != null)
                {
                    var text = string.Empty;

                    foreach (var item in _validValuesCollection)
                    {
                        item.IsChecked = false;
                    }

                    foreach (var valueItem in value)
                    {
                        var vValue = valueItem;
                        // Matching is by Value, so several valid values sharing a value are all
                        // ticked. Items not in the list were unticked above.
                        foreach (var vv in _validValuesCollection.Where(vv => vv.Value == vValue.Value).ToList())
                        {
                            vv.IsChecked = true;

                            // A first label that is null or empty leaves text empty, so the next
                            // label starts the line without a leading comma.
                            if (string.IsNullOrEmpty(text))
                            {
                                text = vv.Label;
                            }
                            else
                            {
                                text = text + ", " + vv.Label;
                            }
                        }
                    }

                    _selectedItems.Text = text;
                }
            }
        }

        /// <summary>
        /// The getter creates an empty list on first use. The setter replaces the list and rebuilds
        /// the wrapper collection from it, which drops all tick states, so setting it after Values
        /// clears the ticks that Values applied.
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
                _validValuesCollection.Clear();

                foreach (var validValue in value)
                {
                    _validValuesCollection.Add(new Data(validValue));
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _valueComboBox = GetTemplateChild(ValueComboBoxName) as ComboBox;
            if (_valueComboBox != null)
            {
                // The collection becomes both the data context and the binding source, so the
                // combo box lists one entry per Data item and follows adds and clears.
                _valueComboBox.DataContext = _validValuesCollection;

                var binding = new System.Windows.Data.Binding { Source = _valueComboBox.DataContext };
                _valueComboBox.SetBinding(ItemsControl.ItemsSourceProperty, binding);

                // Commits happen only when the drop-down closes, not on each tick.
                _valueComboBox.DropDownClosed += _valueComboBox_DropDownClosed;
            }

            _selectedItems = GetTemplateChild(SelectedItemsTextBlockName) as TextBlock;
            if (_valueComboBox != null && _selectedItems != null)
            {
                // Replays the stored values now that both parts exist, since the Values setter
                // skipped the UI before.
                Values = _values;
            }

            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (_isRequiredTextBlock != null)
            {
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
            }

            // A focus request made before the template was applied is honoured here.
            if (_needFocus)
            {
                SetFocus();
            }
        }

        /// <summary>
        /// Without the combo box, the request is remembered in the flag and run later by
        /// OnApplyTemplate.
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

        /// <summary>
        /// Rebuilds Values from the ticked items in collection order, not in the order they were
        /// ticked. The old list is copied first because Values is cleared in place. The selected
        /// item is reset so the combo box shows no single choice. The change event fires only when
        /// the new list differs from the copy, and each value is named after the parameter in
        /// DataContext, which must be a ReportParameter or the cast throws.
        /// </summary>
        private void _valueComboBox_DropDownClosed(object sender, System.EventArgs e)
        {
            var text = string.Empty;

            var oldValues = new List<ValidValue>(Values);
            Values.Clear();

            foreach (var vv in _validValuesCollection)
            {
                if (vv.IsChecked)
                {
                    if (string.IsNullOrEmpty(text))
                    {
                        text = vv.Label;
                    }
                    else
                    {
                        text = text + ", " + vv.Label;
                    }

                    Values.Add(vv.ValidValue);
                }
            }

            _selectedItems.Text = text;
            _valueComboBox.SelectedItem = null;

            if (!CompareValidValueLists(Values, oldValues))
            {
                OnParameterValueChanged(
                    Values.Select(
                        vv => new ReportParameterValue { Label = vv.Label, Value = vv.Value, Name = ((ReportParameter)DataContext).Name })
                        .ToList());
            }
        }

        private const string ValueComboBoxName = "Value";

        private const string SelectedItemsTextBlockName = "SelectedItems";

        private const string IsRequiredTextBlockName = "IsRequired";

        private ComboBox _valueComboBox;

        private TextBlock _selectedItems;

        private TextBlock _isRequiredTextBlock;

        private List<ValidValue> _validValues;

        /// <summary>
        /// Holds one Data per entry of ValidValues, in the same order; it is readonly so the combo
        /// box binding keeps pointing at the same instance.
        /// </summary>
        private readonly ObservableCollection<Data> _validValuesCollection = new ObservableCollection<Data>();
    }
}
