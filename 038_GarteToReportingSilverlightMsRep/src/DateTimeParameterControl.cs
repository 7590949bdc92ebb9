/*
 * Edits one date report parameter with a templated DatePicker, plus an optional CheckBox that
 * means "null". Values given before the template loads are kept in the base class. They are
 * applied to the controls in OnApplyTemplate, which also hooks the change handlers. When the user
 * picks a date, the current values become ReportParameterValue entries named after the
 * ReportParameter in DataContext, and they are passed to OnParameterValueChanged. Ticking the null
 * box disables the picker.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;

#endregion

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// Every template part is looked up with a null check, so a template that lacks any of them
    /// still loads.
    /// </summary>
    [TemplatePart(Name = ValueDatePickerName, Type = typeof(DatePicker))]
    [TemplatePart(Name = NullableCheckBoxName, Type = typeof(CheckBox))]
    [TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class DateTimeParameterControl : ReportParameterControl
    {
        #region Constants

        private const string ValueDatePickerName = "Value";
        private const string NullableCheckBoxName = "Nullable";
        private const string IsRequiredTextBlockName = "IsRequired";

        #endregion


        #region Fields

        private DatePicker _valueDatePicker;
        private CheckBox _nullableCheckBox;
        private TextBlock _isRequiredTextBlock;

        /// <summary>
        /// This stays false until the template has found the picker, and date changes are reported
        /// only after that.
        /// </summary>
        private bool _isInitialized;

        #endregion

        #region Constructors

        public DateTimeParameterControl()
        {
            DefaultStyleKey = typeof(DateTimeParameterControl);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The getter returns an empty list before the template loads. If the null box is ticked it
        /// returns one null value, and otherwise it returns one value holding the selected date as
        /// a current-culture string, or null when no date is picked.
        /// </summary>
        public override List<ValidValue> Values
        {
            get
            {
                if (_valueDatePicker == null)
                {
                    return new List<ValidValue>();
                }

                if (_nullableCheckBox != null)
                {
                    if (_nullableCheckBox.IsChecked.Value)
                    {
                        return new List<ValidValue>() { new ValidValue() { Value = null } };
                    }
                }

                
                return new List<ValidValue>() { new ValidValue() { Value = !_valueDatePicker.SelectedDate.HasValue ? (string)null : _valueDatePicker.SelectedDate.Value.ToString() } };
            }

            // The value is always stored in the base class, but the controls change only when the
            // list is non-empty and the null box exists; a string that cannot be parsed leaves the
            // picker's date unchanged.
            set
            {
                base.Values = value;

                if (value.Count > 0 && _nullableCheckBox != null)
                {
                    string dateValue = value[0].Value;
                    // A first value of null ticks the null box, and its Checked handler then
                    // disables the picker.
                    _nullableCheckBox.IsChecked = dateValue == null;

                    DateTime dateTime;
                    if (_valueDatePicker != null && DateTime.TryParse(dateValue, out dateTime))
                    {
                        _valueDatePicker.SelectedDate = dateTime;
                    }
                }
            }
        }

        public bool IsNullable { get; set; }

        #endregion

        #region Public Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _nullableCheckBox = GetTemplateChild(NullableCheckBoxName) as CheckBox;
            if (_nullableCheckBox != null)
            {
                // IsNullable is read only here, so it must be set before the template is applied
                // to take effect.
                _nullableCheckBox.Visibility = IsNullable ? Visibility.Visible : Visibility.Collapsed;
                _nullableCheckBox.Checked += _nullableCheckBox_Checked;
                _nullableCheckBox.Unchecked += _nullableCheckBox_Checked;
            }

            _valueDatePicker = GetTemplateChild(ValueDatePickerName) as DatePicker;
            if (_valueDatePicker != null)
            {
                // values that was set before template was loaded
                _isInitialized = true;

                // The stored values are restored before the handler below is attached, so this
                // restore does not raise a parameter change.
                Values = _values;
                _valueDatePicker.SelectedDateChanged += _valueDatePicker_SelectedDateChanged;
            }

            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (_isRequiredTextBlock != null)
            {
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
            }

            // A focus request made before the template loaded is carried out now.
            if (_needFocus)
            {
                SetFocus();
            }
        }

        #endregion

        #region Base Class Overrides

        /// <summary>
        /// Focus goes to the picker if it is enabled, and otherwise to the ticked null box. If
        /// neither can take it, the request is remembered for OnApplyTemplate.
        /// </summary>
        public override void SetFocus()
        {
            if (_valueDatePicker != null && _valueDatePicker.IsEnabled)
            {
                _valueDatePicker.Focus();
            }
            else if (_nullableCheckBox != null && (_nullableCheckBox.IsChecked == true))
            {
                _nullableCheckBox.Focus();
            }
            else
            {
                _needFocus = true;
            }
        }

        #endregion
        #region Event Handling

        private void _valueDatePicker_SelectedDateChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Clearing the date adds no items, so no change is reported for it.
            if (e.AddedItems.Count > 0)
            {
                // Date changes are reported only once the control is initialized.
                if (_isInitialized)
                {
                    // DataContext must be a ReportParameter; its Name is stamped on every value
                    // sent.
                    var paramValues = Values.Select(vv => new ReportParameterValue() { Label = vv.Label, Value = vv.Value, Name = ((ReportParameter)DataContext).Name }).ToList();
                    OnParameterValueChanged(paramValues);
                }

                _isInitialized = true;
            }
        }

        private void _nullableCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (_valueDatePicker != null)
            {
                // Both Checked and Unchecked come here, so the picker is disabled exactly while
                // the box is ticked.
                _valueDatePicker.IsEnabled = !_nullableCheckBox.IsChecked.Value;
            }
        }

        #endregion
    }
}
