/*
 * Edits a date report parameter through a DatePicker and an optional null check box taken from the
 * template. Values reads the selected date back as a string formatted with the current UI culture,
 * while the setter parses incoming values with the culture named by the static
 * CultureDateForTransmitToSSRS before selecting the date. OnApplyTemplate looks up the parts,
 * pushes stored _values into them and only then subscribes to SelectedDateChanged, whose handler
 * raises ParameterValueChanged through OnValueChanged. When the picker loads, text and brush from
 * the two Watermark properties are placed into the picker's inner text box.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GarteTo.ReportingServices.Viewer.Core;
using DatePicker=System.Windows.Controls.DatePicker;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using System.Linq;
    using GarteTo.ReportingServices.Viewer.Core;

    [TemplatePart(Name=DateTimeParameterControl.ValueDatePickerName, Type=typeof(DatePicker)), TemplatePart(Name=DateTimeParameterControl.IsRequiredTextBlockName, Type=typeof(TextBlock)), TemplatePart(Name=DateTimeParameterControl.NullableCheckBoxName, Type=typeof(CheckBox))]
    public class DateTimeParameterControl : ReportParameterControl
    {
        // Fields
        private const string IsRequiredTextBlockName = "IsRequired";
        /// <summary>
        /// Gates OnValueChanged: while false, the first call only sets it and raises nothing.
        /// OnApplyTemplate sets it before restoring stored values, which happens before
        /// SelectedDateChanged is subscribed.
        /// </summary>
        private bool _isInitialized;
        private CheckBox _nullableCheckBox;
        private TextBlock _isRequiredTextBlock;
        private DatePicker _valueDatePicker;
        private const string NullableCheckBoxName = "Nullable";
        private const string ValueDatePickerName = "Value";
        private const string ValueTimePickerName = "TimeValue";
        /// <summary>
        /// The default pattern is taken from the current culture once, when the type is
        /// initialized, e.g. "M/d/yyyy" under en-US; later culture changes do not alter it.
        /// </summary>
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.RegisterAttached("Watermark", typeof(string), typeof(DateTimeParameterControl), new PropertyMetadata
            {
                DefaultValue = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern
            });

        public static readonly DependencyProperty WatermarkColorProperty = DependencyProperty.RegisterAttached("WatermarkColor", typeof(Brush), typeof(DateTimeParameterControl), new PropertyMetadata
            {
                DefaultValue = Brushes.Gray
            });
        public static string CultureDateForTransmitToSSRS { get { return cultureDateForTransmitToSSRS; } set { cultureDateForTransmitToSSRS = value; } }
        /// <summary>
        /// Static and shared by every instance; it defaults to the UI culture name of the thread
        /// that first touches the type, and setting it changes how all controls parse incoming
        /// values.
        /// </summary>
        private static string cultureDateForTransmitToSSRS = Thread.CurrentThread.CurrentUICulture.Name;

        // Methods
        public DateTimeParameterControl()
        {
            this.DefaultStyleKey = typeof(DateTimeParameterControl);
        }

        // Properties
        public string Watermark
        {
            get
            {
                return (string)GetValue(WatermarkProperty);
            }
            set
            {
                SetValue(WatermarkProperty, value);
            }
        }

        public Brush WatermarkColor
        {
            get
            {
                return (Brush)GetValue(WatermarkColorProperty);
            }
            set
            {
                SetValue(WatermarkColorProperty, value);
            }
        }

        public override List<ValidValue> Values
        {
            get
            {
                // Without the picker the getter returns an empty list, not the stored values.
                if (this._valueDatePicker == null)
                {
                    return new List<ValidValue>();
                }
                if (this._nullableCheckBox != null && this._nullableCheckBox.IsChecked.Value)
                {
                    return new List<ValidValue>
					       	{
					       		new ValidValue
					       			{
					       				Value = null,
					       			}
					       	};
                }
                return new List<ValidValue>
				       	{
				       		new ValidValue
				       			{
				       				// Only the date part is kept and formatted with the thread's
				       				// current UI culture in the general format, so the time reads
				       				// as midnight, e.g. "12:00:00 AM" under en-US; no selected
				       				// date gives a null value.
				       				Value = !this._valueDatePicker.SelectedDate.HasValue ? null : 
									new DateTime(this._valueDatePicker.SelectedDate.HasValue ?
									this._valueDatePicker.SelectedDate.Value.Date.Ticks : 0).ToString(Thread.CurrentThread.CurrentUICulture),
				       			}
				       	};
            }
            set
            {
                base.Values = value;
                // Only the first entry is used, and nothing is applied unless the Nullable part
                // exists; an empty list leaves the controls unchanged.
                if (value.Count > 0 && this._nullableCheckBox != null)
                {
                    string val = value[0].Value;
                    this._nullableCheckBox.IsChecked = val == null;
                    DateTime dtTemp;
                    // Parsing uses CultureDateForTransmitToSSRS while the getter formats with the
                    // current UI culture, so values round-trip only when both name the same
                    // culture. A failed parse keeps the picker's previous date; an unknown culture
                    // name makes the CultureInfo constructor throw.
                    if (this._valueDatePicker != null && DateTime.TryParse(val, new CultureInfo(CultureDateForTransmitToSSRS), DateTimeStyles.None, out dtTemp))
                    {
                        this._valueDatePicker.SelectedDate = dtTemp;
                    }
                }
            }
        }

        public bool IsNullable { get; set; }

        // Methods
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this._nullableCheckBox = this.GetTemplateChild(NullableCheckBoxName) as CheckBox;
            if (this._nullableCheckBox != null)
            {
                // IsNullable and IsRequired are read only during template application.
                this._nullableCheckBox.Visibility = this.IsNullable ? Visibility.Visible : Visibility.Collapsed;
                this._nullableCheckBox.Checked += new RoutedEventHandler(this._nullableCheckBox_Checked);
                this._nullableCheckBox.Unchecked += new RoutedEventHandler(this._nullableCheckBox_Checked);
            }
            this._valueDatePicker = this.GetTemplateChild(ValueDatePickerName) as DatePicker;
            if (this._valueDatePicker != null)
            {
                // The watermark waits for Loaded because the picker's inner text box exists only
                // once its own template is built.
                this._valueDatePicker.Loaded += this._valueDatePicker_Loaded;
                this._isInitialized = true;
                // Restored before SelectedDateChanged is subscribed, so pushing stored values
                // raises no change.
                this.Values = this._values;
                this._valueDatePicker.SelectedDateChanged += new EventHandler<SelectionChangedEventArgs>(this._valueDatePicker_SelectedDateChanged);

            }
            this._isRequiredTextBlock = this.GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (this._isRequiredTextBlock != null)
            {
                this._isRequiredTextBlock.Visibility = this.IsRequired ? Visibility.Visible : Visibility.Collapsed;
            }
            if (base._needFocus)
            {
                this.SetFocus();
            }
        }

        void _valueDatePicker_Loaded(object sender, RoutedEventArgs e)
        {
            this.AssignWatermark();
        }

        private void AssignWatermark()
        {
            var child = GetFirstChildOfType<DatePickerTextBox>(_valueDatePicker);

            if (child == null)
            {
                return;
            }

            // PART_Watermark is the watermark content part of the DatePickerTextBox template; a
            // template without it keeps its existing watermark.
            ContentControl contentControl = child.Template.FindName("PART_Watermark", child) as ContentControl;
            if (contentControl == null)
            {
                return;
            }

            contentControl.Content = new TextBlock { Text = Watermark, Foreground = WatermarkColor };
        }

        /// <summary>
        /// Depth-first search that descends into each child before trying its next sibling; returns
        /// null for a null root or when no match exists.
        /// </summary>
        private static T GetFirstChildOfType<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            if (dependencyObject == null)
            {
                return null;
            }
            for (int ix = 0; ix < VisualTreeHelper.GetChildrenCount(dependencyObject); ix++)
            {
                var child = VisualTreeHelper.GetChild(dependencyObject, ix);

                var result = (child as T) ?? GetFirstChildOfType<T>(child);

                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }


        // Methods
        public override void SetFocus()
        {
            // Same order as the boolean control: the enabled picker, then a checked null box, else
            // the request waits for the next template application.
            if (this._valueDatePicker != null && this._valueDatePicker.IsEnabled)
            {
                this._valueDatePicker.Focus();
            }
            else if (this._nullableCheckBox != null && this._nullableCheckBox.IsChecked == true)
            {
                this._nullableCheckBox.Focus();
            }
            else
            {
                base._needFocus = true;
            }
        }

        private void _valueDatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the date leaves AddedItems empty, so only selecting a date raises a change.
            if (e.AddedItems.Count > 0)
            {
                this.OnValueChanged();
            }
        }

        private void OnValueChanged()
        {
            if (this._isInitialized)
            {
                // DataContext must be a ReportParameter, otherwise the cast throws.
                base.OnParameterValueChanged(
                    this
                        .Values.Select(
                            vv =>
                            new ReportParameterValue{Label = vv.Label, Value = vv.Value, Name = ((ReportParameter) this.DataContext).Name})
                        .ToList());
            }
            this._isInitialized = true;
        }

        private void _valueTimePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<DateTime?> e)
        {
            if (e.NewValue != null)
            {
                this.OnValueChanged();
            }
        }

        private void _nullableCheckBox_Checked(object sender, RoutedEventArgs e)
        {


            // Only toggles the picker's enabled state and raises no ParameterValueChanged; a
            // switch to null is seen only when Values is read.
            if (_valueDatePicker != null && _nullableCheckBox != null)
            {
                if (_nullableCheckBox.IsChecked == null)
                {
                    _valueDatePicker.IsEnabled = true;
                }
                else
                {
                    _valueDatePicker.IsEnabled = !_nullableCheckBox.IsChecked.Value;
                }
            }
        }
    }
}
