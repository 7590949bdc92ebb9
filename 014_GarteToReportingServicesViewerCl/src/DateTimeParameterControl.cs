/*
 * Renders a date-time report parameter as a templated control made of a date picker, an optional
 * time picker, a checkbox for a null value and a required-field marker. OnApplyTemplate looks up
 * those parts, pushes any previously assigned values into them through the Values setter and then
 * hooks their change events. Each picker change flows through OnValueChanged, which reads the
 * combined value back through the Values getter and reports it via OnParameterValueChanged, with
 * the parameter name taken from the DataContext. The culture fields are static, so every instance
 * shares them.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Threading;
    using System.Globalization;

    using Control = System.Windows.Controls.Control;

    /// <summary>
    /// Предоставляет собой визуальное представление для параметра отчета типа
    /// <see cref="ReportParameterType.DateTime"/>.
    /// </summary>
    [TemplatePart(Name = ValueDatePickerName, Type = typeof(DatePicker))]
    [TemplatePart(Name = ValueTimePickerName, Type = typeof(TimePicker))]
    [TemplatePart(Name = NullableCheckBoxName, Type = typeof(CheckBox))]
    [TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class DateTimeParameterControl : ReportParameterControl
    {
        #region Fields

        /// <summary>
        /// These names must match the element names in the control template; a part that is missing
        /// or of another type is left null and the code skips it.
        /// </summary>
        private const string ValueDatePickerName = "Value";
        private const string ValueTimePickerName = "TimeValue";
        private const string NullableCheckBoxName = "Nullable";
        private const string IsRequiredTextBlockName = "IsRequired";

        /// <summary>
        /// Captured once when the type is initialized and shared by all instances; the Values
        /// getter replaces it when the current UI culture name no longer matches.
        /// </summary>
        private static CultureInfo _defaultCultureInfo = new CultureInfo(Thread.CurrentThread.CurrentUICulture.Name);
        private static string cultureDateForTransmitToSSRS = Thread.CurrentThread.CurrentUICulture.Name;

        private DatePicker _valueDatePicker;
        private TimePicker _valueTimePicker;
        private CheckBox _nullableCheckBox;
        private TextBlock _isRequiredTextBlock;
        private bool _isInitialized;

        #endregion Fields
        /// <summary>
        /// Static, so a value set here applies to every instance; it starts as the UI culture name
        /// taken at type initialization.
        /// </summary>
        public static string CultureDateForTransmitToSSRS  // property
        {
            get { return cultureDateForTransmitToSSRS; }   // get method
            set { cultureDateForTransmitToSSRS = value; }  // set method
        }
        
        #region .ctor

        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="DateTimeParameterControl"/>.
        /// </summary>
        public DateTimeParameterControl()
        {
            // Selects the default style, and so the template whose parts OnApplyTemplate looks up.
            DefaultStyleKey = typeof(DateTimeParameterControl);
        }

        #endregion .ctor


        public override List<Model.StoredValidValue> Values
        {
            get
            {
                // Before the template is applied there is no date picker, so the getter reports no
                // values at all.
                if (_valueDatePicker == null)
                {
                    return new List<Model.StoredValidValue>();
                }
                if (_nullableCheckBox != null)
                {
                    // A checked null box wins over whatever the pickers hold, yielding a single
                    // null value.
                    if (_nullableCheckBox.IsChecked.Value)
                    {
                        return new List<Model.StoredValidValue>() { new Model.StoredValidValue() {Value=null} };
                    }
                }
                // Date drops any time part of the picked date, so the time comes only from the
                // time picker; with no time picker or no time set, the result is midnight.
                long selectDateTicks = _valueDatePicker.SelectedDate.HasValue ? _valueDatePicker.SelectedDate.Value.Date.Ticks : 0;
                long selectTimeTicks = (_valueTimePicker == null || !_valueTimePicker.Value.HasValue) ? 0 : _valueTimePicker.Value.Value.TimeOfDay.Ticks;
                if (!_defaultCultureInfo.Name.Equals(Thread.CurrentThread.CurrentUICulture.Name))
                {
                    _defaultCultureInfo = new CultureInfo(Thread.CurrentThread.CurrentUICulture.Name);
                }
                // For example, a picked day plus a time picker at 14:30 adds the day's midnight
                // ticks to 14.5 hours of ticks, giving that day at 14:30; with no date picked the
                // value is null even when a time is set.
                return new List<Model.StoredValidValue>() { new Model.StoredValidValue() {Value=(_valueDatePicker.SelectedDate==null)? null:(object) new DateTime(selectDateTicks + selectTimeTicks)} };
            }

            set
            {
                base.Values = value;
                // An empty list changes no part; a first value that is null checks the null box,
                // and a non-DateTime value unchecks it but leaves the pickers as they are. Only
                // the first entry is used.
                if (value.Count > 0 && _nullableCheckBox != null)
                {
                    object val = value[0].Value;
                    _nullableCheckBox.IsChecked = val == null ? true : false;
                    if (_valueDatePicker != null && val != null && (val is DateTime))
                    {
                        DateTime dateValue = (DateTime)val;
       
                            // The whole DateTime goes to both pickers; once their handlers are
                            // attached, these assignments can raise the change events and so
                            // report the value.
                            _valueDatePicker.SelectedDate = dateValue;
                            if (_valueTimePicker != null)
                            {
                                _valueTimePicker.Value = dateValue;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets флаг, указывающий, может ли быть значение параметра пустым.
        /// </summary>
        public bool IsNullable { get; set; }

        #region Methods

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application
        /// code or internal processes (such as a rebuilding layout pass) call
        /// <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In
        /// simplest terms, this means the method is called just before a UI
        /// element displays in an application. For more information, see
        /// Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _nullableCheckBox = GetTemplateChild(NullableCheckBoxName) as CheckBox;
            if (_nullableCheckBox != null)
            {
                // IsNullable is read only here, so it must be set before the template is applied
                // to affect the checkbox's visibility.
                _nullableCheckBox.Visibility = IsNullable ? Visibility.Visible : Visibility.Collapsed;
                _nullableCheckBox.Checked += _nullableCheckBox_Checked;
                // One handler serves both events, toggling the pickers' enabled state to match the
                // checkbox.
                _nullableCheckBox.Unchecked += _nullableCheckBox_Checked;
            }
            _valueTimePicker = GetTemplateChild(ValueTimePickerName) as TimePicker;
            _valueDatePicker = GetTemplateChild(ValueDatePickerName) as DatePicker;
            if (_valueDatePicker != null)
            {
                // The picker handlers are attached only after Values is assigned on the next line,
                // so that assignment reaches no handler and reporting starts armed.
                _isInitialized = true;
                Values = _values;
                _valueDatePicker.SelectedDateChanged += _valueDatePicker_SelectedDateChanged;
            }
            if(_valueTimePicker != null)
            {
                    _valueTimePicker.ValueChanged += _valueTimePicker_ValueChanged;
            }
            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (_isRequiredTextBlock != null)
            {
                // Visibility follows IsRequired as it stands when the template is applied.
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
            }

            if (_needFocus)
            {
                SetFocus();
            }
        }

        public override void SetFocus()
        {
            // Focus goes to an enabled date picker, else to a checked null box; if neither is
            // possible the request is remembered so OnApplyTemplate can retry it.
            if (_valueDatePicker != null && _valueDatePicker.IsEnabled)
            {
                _valueDatePicker.Focus();
            }
            else
            {
                if (_nullableCheckBox != null && _nullableCheckBox.IsChecked == true)
                {
                    _nullableCheckBox.Focus();
                }
                else
                {
                    _needFocus = true;
                }
            }
        }

        private void _valueDatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the date leaves AddedItems empty, so only a newly selected date is
            // reported.
            if (e.AddedItems.Count > 0)
            {
                OnValueChanged();
            }
        }

        private void OnValueChanged()
        {
            if (_isInitialized)
            {
                // When a date picker exists, Values yields exactly one entry here; DataContext
                // must be a StoredReportParameter or the cast throws.
                List<Model.StoredReportParameterValue> newValues = Values
                    .Select(vv =>
                        new Model.StoredReportParameterValue
                        {
                            Label = vv.Label,
                            Value = vv.Value,
                            Name = ((Model.StoredReportParameter)DataContext).Name
                        })
                    .ToList();
                OnParameterValueChanged(newValues);
            }
            // OnApplyTemplate arms reporting when the template has a date picker; without one,
            // the first call only arms it.
            _isInitialized = true;
        }

        private void _valueTimePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<DateTime?> e)
        {
            // A cleared time is not reported, so the last reported value stays in effect.
            if (e.NewValue != null)
            {
                OnValueChanged();
            }
        }

        private void _nullableCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (_valueDatePicker != null && _nullableCheckBox != null)
            {
                // Checking the null box disables both pickers so the null value cannot be edited;
                // unchecking enables them again.
                _valueDatePicker.IsEnabled = _nullableCheckBox.IsChecked == true ? false : true;
            }
            if(_valueTimePicker != null && _nullableCheckBox != null)
            {
                    _valueTimePicker.IsEnabled = _nullableCheckBox.IsChecked == true ? false : true;
            }
        }

        #endregion Methods
    }
}
