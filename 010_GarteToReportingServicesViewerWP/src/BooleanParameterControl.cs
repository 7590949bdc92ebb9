/*
 * Presents a boolean report parameter as a pair of radio buttons plus an optional null check box,
 * all found in the control template. OnApplyTemplate looks the parts up, pushes the stored values
 * into them and then wires the handlers. Values reads the current choice back as a one-item list
 * holding "True", "False" or a null value. Each user change raises ParameterValueChanged with that
 * list turned into ReportParameterValue entries named after the ReportParameter in DataContext.
 * Checking the null box disables both radio buttons.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    [TemplatePart(Name = TrueValueRadioButtonName, Type = typeof(RadioButton))]
    [TemplatePart(Name = FalseValueRadioButtonName, Type = typeof(RadioButton))]
    [TemplatePart(Name = NullableCheckBoxName, Type = typeof(CheckBox))]
    [TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class BooleanParameterControl : ReportParameterControl
    {
        /// <summary>
        /// Names looked up with GetTemplateChild; a template lacking a part is tolerated and that
        /// feature stays off.
        /// </summary>
        private const string TrueValueRadioButtonName = "TrueValue";
        private const string FalseValueRadioButtonName = "FalseValue";
        private const string NullableCheckBoxName = "Nullable";
        private const string IsRequiredTextBlockName = "IsRequired";
        private RadioButton _trueValueRadioButton;
        private RadioButton _falseValueRadioButton;
        private CheckBox _nullableCheckBox;
        private TextBlock _isRequiredTextBlock;
        /// <summary>
        /// Set only while OnApplyTemplate restores stored values, so the check box handler updates
        /// enabled state without raising a change.
        /// </summary>
        private bool _restoringValues;

        public BooleanParameterControl()
        {
            this.DefaultStyleKey = typeof (BooleanParameterControl);
        }

        public override List<ValidValue> Values
        {
            get
            {
                // Before the template is applied, or when nothing is checked, this returns an
                // empty list rather than the stored _values.
                if (_trueValueRadioButton != null && _falseValueRadioButton != null && _nullableCheckBox != null)
                {
                    // The null box is tested first because checking it only disables the radio
                    // buttons and does not clear them, so one may still be checked.
                    if (_nullableCheckBox.IsChecked.Value)
                    {
                        return new List<ValidValue>(){new ValidValue(){Value = null}};
                    }
                    if (_trueValueRadioButton.IsChecked.Value)
                    {
                        // bool.ToString() yields "True" and "False", the same strings the setter
                        // compares against.
                        return new List<ValidValue>() {new ValidValue() {Value = true.ToString()}};
                    }
                    if (_falseValueRadioButton.IsChecked.Value)
                    {
                        return new List<ValidValue>() {new ValidValue() {Value = false.ToString()}};
                    }
                }
                return new List<ValidValue>();
            }
            set
            {
                // Stored first even without a template, so OnApplyTemplate can push it into the
                // parts later.
                base.Values = value;
                if (_nullableCheckBox != null)
                {
                    if (_trueValueRadioButton != null)
                    {
                        // Comparison is exact and case-sensitive: a list holding "true" matches
                        // neither button and falls through to the null test; if both "True" and
                        // "False" are present, True wins.
                        if (value.Count(vv => vv.Value == true.ToString()) > 0)
                        {
                            _trueValueRadioButton.IsChecked = true;
                            _nullableCheckBox.IsChecked = false;

                            return;
                        }
                    }
                    if (_falseValueRadioButton != null)
                    {
                        if (value.Count(vv => vv.Value == false.ToString()) > 0)
                        {
                            _falseValueRadioButton.IsChecked = true;
                            _nullableCheckBox.IsChecked = false;

                            return;
                        }
                    }
                    // With no match at all, every control is left as it was.
                    if (value.Count(vv => vv.Value == null) > 0)
                    {
                        _nullableCheckBox.IsChecked = true;
                    }
                }
            }
        }

        public bool IsNullable { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _nullableCheckBox = this.GetTemplateChild(NullableCheckBoxName) as CheckBox;
            if (_nullableCheckBox != null)
            {
                // IsNullable and IsRequired are read only here, so they must be set before the
                // template is applied to take effect.
                _nullableCheckBox.Visibility = this.IsNullable ? Visibility.Visible : Visibility.Collapsed;
                _nullableCheckBox.Checked += _nullableCheckBox_Checked;
                // Unchecked shares the handler, so clearing the null box re-enables the buttons
                // and reports the value again.
                _nullableCheckBox.Unchecked += _nullableCheckBox_Checked;
            }

            _trueValueRadioButton = this.GetTemplateChild(TrueValueRadioButtonName) as RadioButton;
            _falseValueRadioButton = this.GetTemplateChild(FalseValueRadioButtonName) as RadioButton;
            if (_trueValueRadioButton != null && _falseValueRadioButton != null)
            {
                // Runs before the radio button Checked handlers are attached and with _restoringValues
                // set, so restoring stored values raises no change event.
                _restoringValues = true;
                Values = _values;
                _restoringValues = false;

                _trueValueRadioButton.Checked += _valueRadioButton_Checked;
                _falseValueRadioButton.Checked += _valueRadioButton_Checked;
            }

            _isRequiredTextBlock = this.GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (_isRequiredTextBlock != null)
            {
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
            }

            // Completes a SetFocus call that arrived before the parts existed.
            if (_needFocus)
            {
                this.SetFocus();
            }
        }

        public override void SetFocus()
        {
            // Falls back to the null box when it is checked, since that disables the radio
            // buttons; otherwise the request is kept for the next template application.
            if (_trueValueRadioButton != null && _trueValueRadioButton.IsEnabled)
            {
                _trueValueRadioButton.Focus();
            }
            else if (_nullableCheckBox != null && _nullableCheckBox.IsChecked == true)
            {
                _nullableCheckBox.Focus();
            }
            else
            {
                _needFocus = true;
            }
        }

        void _valueRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Only Checked is handled, so the newly chosen button drives the event; DataContext
            // must be a ReportParameter or the cast throws.
            OnParameterValueChanged(Values.Select(vv => new ReportParameterValue() {Label = vv.Label, Value = vv.Value, Name = ((ReportParameter) DataContext).Name}).ToList());
        }

        void _nullableCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (_trueValueRadioButton != null && _falseValueRadioButton != null && _nullableCheckBox != null)
            {
                // An indeterminate check box state is treated like unchecked and leaves both
                // buttons enabled.
                if (_nullableCheckBox.IsChecked == null)
                {
                    this._trueValueRadioButton.IsEnabled = true;
                    this._falseValueRadioButton.IsEnabled = true;
                }
                else
                {
                    this._trueValueRadioButton.IsEnabled = !this._nullableCheckBox.IsChecked.Value;
                    this._falseValueRadioButton.IsEnabled = !this._nullableCheckBox.IsChecked.Value;
                }
                if (!_restoringValues)
                {
                    OnParameterValueChanged(Values.Select(vv => new ReportParameterValue() {Label = vv.Label, Value = vv.Value, Name = ((ReportParameter) DataContext).Name}).ToList());
                }
            }
        }
    }
}
