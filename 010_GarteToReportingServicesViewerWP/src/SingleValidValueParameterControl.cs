/*
 * Shows a report parameter with one value chosen from a fixed list, in a combo box whose items are
 * the ValidValue objects themselves. The Values getter returns the selected item, or a single null
 * entry when nothing is selected. The setter selects the first allowed value whose Value equals
 * the first incoming entry. OnApplyTemplate binds the list, replays the stored values and only
 * then subscribes to SelectionChanged, after which each user selection is reported through
 * OnParameterValueChanged.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Контрол параметров отчется
    /// </summary>
    [TemplatePart(Name = ValueComboBoxName, Type = typeof(ComboBox))]
    [TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class SingleValidValueParameterControl : ReportParameterControl
    {

        private const string ValueComboBoxName = "Value";
        private const string IsRequiredTextBlockName = "IsRequired";
        private ComboBox _valueComboBox;
        private TextBlock _isRequiredTextBlock;

        public SingleValidValueParameterControl()
        {
            DefaultStyleKey = typeof(SingleValidValueParameterControl);
        }

        /// <summary>
        /// Список текущих выбранных значений параметра (отображенных в контроле)
        /// </summary>
        public override List<ValidValue> Values
        {
            get
            {
                if (_valueComboBox != null)
                {
                    // SelectedItem is one of the ValidValues objects, so the returned entry is
                    // that same object, labelled "(Null)" if it had no label.
                    ValidValue currValue = _valueComboBox.SelectedItem as ValidValue;
                    if (currValue != null)
                    {
                        return new List<ValidValue> { currValue };
                    }
                }

                return new List<ValidValue> { new ValidValue() { Label = null, Value = null } };
            }
            
            set
            {
                base.Values = value;

                // Only the first entry is used; an empty list, or a value with no match, leaves
                // the current selection unchanged. For incoming values x and y, with x and y both
                // allowed, the combo box selects x.
                if ((_valueComboBox != null)&&(value.Count > 0))
                {
                    var val = value[0].Value;

                    var matchingValue = ValidValues.FirstOrDefault(vv => vv.Value == val);

                    if (matchingValue != null)
                        _valueComboBox.SelectedItem = matchingValue;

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
                foreach (var validValue in _validValues)
                {
                    // Null labels are replaced in place on the caller's objects, so the combo box
                    // has text to show for them.
                    if (validValue.Label == null)
                        validValue.Label = "(Null)";
                }
            } 

      }

        private List<ValidValue> _validValues;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _valueComboBox = GetTemplateChild(ValueComboBoxName) as ComboBox;
            if (_valueComboBox != null)
            {
                // ItemsSource is set before the stored values are replayed, because the Values
                // setter can only select an item that is already in the list.
                _valueComboBox.ItemsSource = ValidValues;

                Values = _values;

                _valueComboBox.SelectionChanged += _valueComboBox_SelectionChanged;
            }

            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (_isRequiredTextBlock != null)
            {
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
            }

            if (_needFocus)
                SetFocus();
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

        void _valueComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only selections that add an item report a change; clearing the selection raises
            // nothing.
            if (e.AddedItems.Count > 0)
            {
                var validValue = e.AddedItems[0] as ValidValue;
                if (validValue != null)
                {
                    Values = new List<ValidValue>{validValue};
                }

                // Unlike the multi-value controls, this makes no comparison with the earlier
                // value, so every added selection is reported.
                var newValidValues = Values;

                OnParameterValueChanged(newValidValues.Select(vv => new ReportParameterValue(){Label = vv.Label, Value = vv.Value, Name = ((ReportParameter)DataContext).Name}).ToList());
            }
        }
    }
}
