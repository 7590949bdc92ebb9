/*
 * Edits a single string report parameter through a templated text box, a check box that selects a
 * null value, and a required marker. Values read from and write to these template parts, and
 * OnApplyTemplate reapplies the stored values once the parts exist. Pressing Enter or leaving the
 * text box compares the current value with the inherited _values and raises a parameter-change
 * notification when they differ. Focus requests made before the template loads are remembered and
 * replayed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GarteTo.ReportingServices.Viewer.Client
{
    [TemplatePart(Name = "Value", Type = typeof(TextBox))]
    [TemplatePart(Name = "IsRequired", Type = typeof(TextBlock))]
    [TemplatePart(Name = "Nullable", Type = typeof(CheckBox))]
    public class StringParameterControl : ReportParameterControl
    {
        private const string ValueTextBoxName = "Value";
        private const string NullableCheckBoxName = "Nullable";
        private const string IsRequiredTextBlockName = "IsRequired";

        private TextBox _valueTextBox;
        private CheckBox _nullableCheckBox;
        private TextBlock _isRequiredTextBlock;

        public StringParameterControl()
        {
            DefaultStyleKey = typeof(StringParameterControl);
        }

        public override List<GarteTo.ReportingServices.Viewer.Client.ReportService.ValidValue> Values
        {
            get
            {
                // A checked null box wins over any text and yields one entry whose Value is null.
                if (_nullableCheckBox != null && _nullableCheckBox.IsChecked.Value)
                {
                    return (new[] { new GarteTo.ReportingServices.Viewer.Client.ReportService.ValidValue() { Value = null } }).ToList();
                }

                if (_valueTextBox != null)
                {
                    // Always one entry holding the raw text, so an empty box gives one entry with
                    // an empty string, not an empty list.
                    return (new[] { new GarteTo.ReportingServices.Viewer.Client.ReportService.ValidValue() { Value = _valueTextBox.Text } })
                            .ToList();
                }
                
                // Before the template is applied no parts exist, so the list is empty.
                return new List<GarteTo.ReportingServices.Viewer.Client.ReportService.ValidValue>();
            }
            set
            {
                base.Values = value;
                // The template parts are updated only when the check box part exists and the list
                // is non-empty; only the first entry is used.
                if (_nullableCheckBox != null && value.Count > 0)
                {
                    string firstValue = value.First().Value;

                    if (firstValue == null)
                    {
                        _nullableCheckBox.IsChecked = true;
                        // A null first value leaves the text box's previous text in place.
                        return;
                    }

                    _nullableCheckBox.IsChecked = false;

                    if (_valueTextBox != null)
                    {
                        _valueTextBox.Text = firstValue;
                    }                    
                }
            }
        }

        public bool IsNullable
        {
            get;
            set;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The check box is fetched before the text box, so the Values assignment below can set
            // its state; setting it raises Checked or Unchecked, which then enables or disables
            // the text box that is already stored.
            _nullableCheckBox = GetTemplateChild(NullableCheckBoxName) as CheckBox;
            if (_nullableCheckBox != null)
            {
                _nullableCheckBox.Visibility = IsNullable ? Visibility.Visible : Visibility.Collapsed;
                _nullableCheckBox.Checked += _nullableCheckBox_Checked;
                _nullableCheckBox.Unchecked += _nullableCheckBox_Checked;
            }

            _valueTextBox = GetTemplateChild(ValueTextBoxName) as TextBox;
            if (_valueTextBox != null)
            {
                // Pushes values set before the template loaded into the new parts.
                Values = _values;
                _valueTextBox.KeyDown += _valueTextBox_KeyDown;
                _valueTextBox.LostFocus += _valueTextBox_LostFocus;
            }

            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (_isRequiredTextBlock != null)
            {
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
            }

            // Replays a SetFocus call that arrived before any part could take focus.
            if (_needFocus)
            {
                SetFocus();
            }
        }

        public override void SetFocus()
        {
            if (_valueTextBox != null && _valueTextBox.IsEnabled)
            {
                _valueTextBox.Focus();
            }
            else if (_nullableCheckBox != null && _nullableCheckBox.IsChecked.GetValueOrDefault() && _nullableCheckBox.IsChecked.HasValue)
            {
                _nullableCheckBox.Focus();
            }
            else
            {
                // Neither part can take focus yet; OnApplyTemplate retries when the template is
                // applied.
                _needFocus = true;
            }
        }

        private void _valueTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var focusedChild = FocusManager.GetFocusedElement();
            // Moving focus to the panel's accept or cancel button, or having no panel, skips the
            // commit, leaving those buttons to handle the values.
            if (ParametersPanel == null || focusedChild == ParametersPanel.AcceptButton || focusedChild == ParametersPanel.CancelButton)
            {
                return;
            }

            if (!CompareValidValueLists(this.Values, _values))
            {
                // Each entry becomes a parameter value named after the ReportParameter in
                // DataContext.
                OnParameterValueChanged(this.Values.Select(vv => new GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue() { Label = vv.Label, Value = vv.Value, Name = (this.DataContext as GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameter).Name }).ToList());
            }
        }

        private void _valueTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits immediately, with the same change check as losing focus.
            if (e.Key == Key.Enter && !CompareValidValueLists(this.Values, _values))
            {
                OnParameterValueChanged(this.Values.Select(vv => new GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue() { Label = vv.Label, Value = vv.Value, Name = (this.DataContext as GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameter).Name }).ToList());
            }
        }

        /// <summary>
        /// Handles both Checked and Unchecked, keeping the text box disabled while null is
        /// selected.
        /// </summary>
        private void _nullableCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (_valueTextBox != null && _nullableCheckBox != null)
            {
                if (_nullableCheckBox.IsChecked == null)
                {
                    // An indeterminate state is treated as not null, so the text box stays
                    // editable.
                    _valueTextBox.IsEnabled = true;
                }
                else
                {
                    _valueTextBox.IsEnabled = !_nullableCheckBox.IsChecked.Value;
                }
            }
        }
    }
}
