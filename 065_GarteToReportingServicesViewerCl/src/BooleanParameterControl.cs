/*
 * Edits a boolean report parameter through a templated control made of true and false radio
 * buttons, a check box for null and a required marker. The Values getter reads the parts' states
 * into a list of at most one ValidValue, and null takes precedence over true and false. The setter
 * stores the list in the base class and mirrors it onto the parts. OnApplyTemplate finds the parts
 * and pushes the stored values into them before it subscribes the radio handlers. From then on,
 * each change is reported to OnParameterValueChanged as ReportParameterValue items named after the
 * DataContext's ReportParameter.
 */
namespace GarteTo.ReportingServices.Viewer.Client {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using GarteTo.ReportingServices.Viewer.Client.ReportService;

    [TemplatePart(Name = NullableCheckBoxName, Type = typeof(CheckBox))]
    [TemplatePart(Name = TrueValueRadioButtonName, Type = typeof(RadioButton))]
    [TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    [TemplatePart(Name = FalseValueRadioButtonName, Type = typeof(RadioButton))]
    public class BooleanParameterControl : ReportParameterControl {
        /// <summary>
        /// These names must match the named elements in the control's template, because
        /// GetTemplateChild looks the parts up by them.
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
        /// This stays false until the stored values have been pushed into the radio buttons. Until
        /// then, _nullableCheckBox_Checked only switches the radios' enabled state and reports no
        /// change.
        /// </summary>
        private bool _valuesRestored;

        public BooleanParameterControl() {
            DefaultStyleKey = typeof(BooleanParameterControl);
        }

        public override List<ValidValue> Values {
            get {
                // Before the template is applied, or when it lacks any of the three parts, the
                // getter falls through to an empty list.
                if ((_trueValueRadioButton != null) && (_falseValueRadioButton != null) && (_nullableCheckBox != null)) {
                    // The null box wins even while a radio stays checked: with True checked and
                    // the box checked, the result is a single null value.
                    if (_nullableCheckBox.IsChecked.Value) {
                        return new List<ValidValue>() { new ValidValue() { Value = null } };
                    }
                    if (_trueValueRadioButton.IsChecked.Value) {
                        // bool.ToString() gives "True" or "False". The setter matches these exact
                        // strings, so the comparison is case-sensitive.
                        return new List<ValidValue>() { new ValidValue() { Value = true.ToString() } };
                    }
                    if (_falseValueRadioButton.IsChecked.Value) {
                        return new List<ValidValue>() { new ValidValue() { Value = false.ToString() } };
                    }
                }
                return new List<ValidValue>();
            }
            set {
                // The base class keeps the list even when the parts don't exist yet, so
                // OnApplyTemplate can reapply it later.
                base.Values = value;

                if (_nullableCheckBox != null) {
                    if (_trueValueRadioButton != null) {
                        // True is tested first, so a list holding both "False" and "True" checks
                        // the true radio. A match also clears the null box.
                        if (value.Count(vv => vv.Value == true.ToString()) > 0) {
                            _trueValueRadioButton.IsChecked = true;
                            _nullableCheckBox.IsChecked = false;
                            return;
                        }
                    }
                    if (_falseValueRadioButton != null) {
                        if (value.Count(vv => vv.Value == false.ToString()) > 0) {
                            _falseValueRadioButton.IsChecked = true;
                            _nullableCheckBox.IsChecked = false;
                            return;
                        }
                    }
                    // A null entry only checks the box and leaves the radios as they were; the
                    // getter still reports null because it tests the box first. A list with no
                    // match changes nothing.
                    if (value.Count(vv => vv.Value == null) > 0) {
                        _nullableCheckBox.IsChecked = true;
                    }
                }
            }
        }

        public bool IsNullable { get; set; }

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            _nullableCheckBox = GetTemplateChild(NullableCheckBoxName) as CheckBox;
            if (_nullableCheckBox != null) {
                // Visibility is read from IsNullable once, when the template is applied.
                // IsNullable is a plain property, so a later change is not shown.
                _nullableCheckBox.Visibility = IsNullable ? Visibility.Visible : Visibility.Collapsed;
                _nullableCheckBox.Checked += new RoutedEventHandler(_nullableCheckBox_Checked);
                // The same handler serves both transitions, so the radios' enabled state follows
                // the box in both directions.
                _nullableCheckBox.Unchecked += new RoutedEventHandler(_nullableCheckBox_Checked);
            }
            _trueValueRadioButton = GetTemplateChild(TrueValueRadioButtonName) as RadioButton;
            _falseValueRadioButton = GetTemplateChild(FalseValueRadioButtonName) as RadioButton;
            if ((_trueValueRadioButton != null) && (_falseValueRadioButton != null)) {
                // The values are restored before the radio Checked handlers are attached, so the
                // restore raises no change. The box handler is already attached, but
                // _valuesRestored is still false here.
                Values = _values;
                _trueValueRadioButton.Checked += new RoutedEventHandler(_valueRadioButton_Checked);
                _falseValueRadioButton.Checked += new RoutedEventHandler(_valueRadioButton_Checked);
                _valuesRestored = true;
            }
            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (_isRequiredTextBlock != null) {
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
            }
            // A SetFocus call made before the template existed set _needFocus, and it is honoured
            // here.
            if (_needFocus) SetFocus();
        }

        public override void SetFocus() {
            // Focus goes to the true radio when it is usable. It goes to the box when the box is
            // checked, which disables the radios. Otherwise the request is recorded for
            // OnApplyTemplate.
            if (_trueValueRadioButton != null && _trueValueRadioButton.IsEnabled) {
                _trueValueRadioButton.Focus();
            }
            else if (_nullableCheckBox != null && _nullableCheckBox.IsChecked == true) {
                _nullableCheckBox.Focus();
            }
            else {
                _needFocus = true;
            }
        }

        private void _valueRadioButton_Checked(object sender, RoutedEventArgs e) {
            // The list is built from the getter, so it holds one entry or none. Each entry takes
            // its Name from the DataContext cast to ReportParameter.
            OnParameterValueChanged((from vv in Values select new ReportParameterValue { Label = vv.Label, Value = vv.Value, Name = ((ReportParameter)DataContext).Name }).ToList());
        }

        private void _nullableCheckBox_Checked(object sender, RoutedEventArgs e) {
            if (_trueValueRadioButton != null && _falseValueRadioButton != null && _nullableCheckBox != null) {
                // The indeterminate state enables both radios. Checked disables them and unchecked
                // enables them.
                if (_nullableCheckBox.IsChecked == null) {
                    _trueValueRadioButton.IsEnabled = true;
                    _falseValueRadioButton.IsEnabled = true;
                }
                else {
                    _trueValueRadioButton.IsEnabled = !_nullableCheckBox.IsChecked.Value;
                    _falseValueRadioButton.IsEnabled = !_nullableCheckBox.IsChecked.Value;
                }
                // After restoration, toggling the box also reports the resulting value: null, or
                // the current radio choice.
                if (_valuesRestored) {
                    _valueRadioButton_Checked(sender, e);
                }
            }
        }
    }
}
