/*
 * Edits a date/time report parameter through template parts: a DatePicker, an optional TimePicker,
 * an optional CheckBox that means "no value", and a required-field marker. The Values getter joins
 * the picked date and time of day into one DateTime and writes it as a string in the current UI
 * culture. If the no-value box is checked, the getter returns a single null value instead. The
 * setter parses such a string back with the same culture. OnApplyTemplate looks up the parts,
 * pushes the stored values into them and hooks their change events. Later edits are reported
 * through OnParameterValueChanged, named after the ReportParameter in DataContext.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using GarteTo.ReportingServices.Viewer.Properties;
    using System.Threading;
    using GarteTo.ReportingServices.Viewer.Client.ReportService;

    [TemplatePart(Name = DateTimeParameterControl.ValueDatePickerName, Type = typeof(DatePicker))]
    [TemplatePart(Name = DateTimeParameterControl.IsRequiredTextBlockName, Type = typeof(TextBlock))]
    [TemplatePart(Name = DateTimeParameterControl.ValueTimePickerName, Type = typeof(TimePicker))]
    [TemplatePart(Name = DateTimeParameterControl.NullableCheckBoxName, Type = typeof(CheckBox))]
    public class DateTimeParameterControl : ReportParameterControl
    {
        #region Constants and Fields

        private const string ValueDatePickerName = "Value";

        private const string ValueTimePickerName = "TimeValue";

        private const string NullableCheckBoxName = "Nullable";

        private const string IsRequiredTextBlockName = "IsRequired";

        private DatePicker _valueDatePicker;

        private TimePicker _valueTimePicker;

        private CheckBox _nullableCheckBox;

        private TextBlock _isRequiredTextBlock;

        private bool _isInitialized;
        #endregion

        #region Constructors and Destructors

        public DateTimeParameterControl()
        {
            DefaultStyleKey = typeof(DateTimeParameterControl);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Always yields one entry once the date picker exists, and an empty list before the
        /// template is applied.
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
                        return new List<ValidValue>
                        {
                            new ValidValue
                            {
                                Value = null
                            }
                        };
                    }
                }

                // Date and time are added as ticks. For example, a date at midnight plus a 14:30
                // time of day gives that date at 14:30. A missing time picker, or an empty one,
                // means midnight.
                long dateTicks = _valueDatePicker.SelectedDate == null ? 0 : _valueDatePicker.SelectedDate.Value.Date.Ticks;
                long timeTicks = _valueTimePicker == null || _valueTimePicker.Value == null ? 0 : _valueTimePicker.Value.Value.TimeOfDay.Ticks;
                
                return new List<ValidValue>
                    {
                        new ValidValue
                        {
                            // When no date is picked, the value is null even if a time was chosen.
                            // The string is written with CurrentUICulture, and the setter relies
                            // on parsing it with that same culture.
                            Value = _valueDatePicker.SelectedDate == null ? null : new DateTime(dateTicks + timeTicks).ToString(Thread.CurrentThread.CurrentUICulture)
                        }
                    };
            }
            set
            {
                // The base receives the list even before any template part exists; OnApplyTemplate
                // later reapplies _values.
                base.Values = value;
               
                // The parts are updated only when the no-value CheckBox exists and the list is not
                // empty. Otherwise the pickers keep their current values.
                if (value.Count > 0 && _nullableCheckBox != null)
                {
                    string parameterValue = value[0].Value;
                    // A null value checks the box. TryParse then fails on null, so the pickers
                    // keep whatever they showed before.
                    _nullableCheckBox.IsChecked = parameterValue == null;                    
                    DateTime nullableDateTime;
                    // A string that does not parse in the current UI culture leaves both pickers
                    // unchanged.
                    if (_valueDatePicker != null && DateTime.TryParse(parameterValue, Thread.CurrentThread.CurrentUICulture, DateTimeStyles.None, out nullableDateTime))
                    {
                        _valueDatePicker.SelectedDate = nullableDateTime;
                        if (_valueTimePicker != null)
                        {
                            _valueTimePicker.Value = nullableDateTime;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read only in OnApplyTemplate, so it must be set before the template is applied to take
        /// effect on the CheckBox.
        /// </summary>
        public bool IsNullable { get; set; }
       
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _nullableCheckBox = GetTemplateChild(NullableCheckBoxName) as CheckBox;
            if (_nullableCheckBox != null)
            {
                _nullableCheckBox.Visibility = IsNullable ? Visibility.Visible : Visibility.Collapsed;
                // Checked and Unchecked share one handler, which enables or disables the pickers.
                _nullableCheckBox.Checked += new RoutedEventHandler(_nullableCheckBox_Checked);
                _nullableCheckBox.Unchecked += new RoutedEventHandler(_nullableCheckBox_Checked);
            }

            _valueTimePicker = GetTemplateChild(ValueTimePickerName) as TimePicker;
            _valueDatePicker = GetTemplateChild(ValueDatePickerName) as DatePicker;
            if (_valueDatePicker != null)
            {
                // Every change event after this is reported, whether or not values were preset.
                _isInitialized = true;
                // The change handlers are attached after this assignment, so applying the stored
                // values here does not report a change.
                Values = _values;

                _valueDatePicker.SelectedDateChanged += new EventHandler<SelectionChangedEventArgs>(_valueDatePicker_SelectedDateChanged);              
            }
            if (_valueTimePicker != null)
            {
                _valueTimePicker.ValueChanged+=new RoutedPropertyChangedEventHandler<DateTime?>(_valueTimePicker_ValueChanged);
            }

            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (_isRequiredTextBlock != null)
            {
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
            }

            // SetFocus may have been called before the parts existed; that request is honoured
            // now.
            if (_needFocus)
            {
                SetFocus();
            }
        }

        /// <summary>
        /// Focus goes to the date picker if it is enabled. Otherwise it goes to a checked no-value
        /// box. If neither is available, the request is deferred through _needFocus until the
        /// template is applied.
        /// </summary>
        public override void SetFocus()
        {
            if (_valueDatePicker != null && _valueDatePicker.IsEnabled)
            {
                _valueDatePicker.Focus();
                return;
            }

            if (_nullableCheckBox != null && _nullableCheckBox.IsChecked == true)
            {
                _nullableCheckBox.Focus();
                return;
            }

            _needFocus = true;
        }

        private void _valueDatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection adds no items and is not reported.
            if (e.AddedItems.Count > 0)
            {
                OnValueChanged();
            }
        }

        private void OnValueChanged()
        {
            if (_isInitialized)
            {
                // DataContext must be a ReportParameter, because its Name labels every reported
                // value.
                OnParameterValueChanged(Values.Select(vv => new ReportParameterValue
                {
                    Label = vv.Label,
                    Value = vv.Value,
                    Name = ((ReportParameter)DataContext).Name
                }).ToList());
            }

            _isInitialized = true;
        }

        private void _valueTimePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<DateTime?> e)
        {
            // Clearing the time is not reported; only a new non-null time is.
            if (e.NewValue != null)
            {
                OnValueChanged();
            }
        }

        private void _nullableCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (_valueDatePicker != null && _nullableCheckBox != null)
            {
                // An indeterminate box counts as unchecked and keeps the pickers enabled.
                if (_nullableCheckBox.IsChecked == null)
                {
                    _valueDatePicker.IsEnabled = true;
                }
                else
                {
                    _valueDatePicker.IsEnabled = !_nullableCheckBox.IsChecked.Value;
                }
            }

            if (_valueTimePicker != null && _nullableCheckBox != null)
            {
                if (_nullableCheckBox.IsChecked == null)
                {
                    _valueTimePicker.IsEnabled = true;
                }
                else
                {
                    _valueTimePicker.IsEnabled = !_nullableCheckBox.IsChecked.Value;
                }
            }
        }
        #endregion
    }
}
