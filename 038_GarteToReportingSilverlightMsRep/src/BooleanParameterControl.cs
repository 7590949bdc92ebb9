/*
 * Shows a boolean report parameter as a True/False radio pair plus an optional checkbox that
 * stands for no value, and converts between that state and the ValidValue list kept by the base
 * class. Values set before the template exists are held in the base list and pushed into the parts
 * once OnApplyTemplate finds them; that method attaches the change handlers afterwards. Each radio
 * check or checkbox toggle reports the current selection through OnParameterValueChanged. Focus
 * requests made before the parts exist are deferred through _needFocus and replayed at the end of
 * OnApplyTemplate.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// Defines a control for indicating boolean values, or a report parameter for which no value has been specified.
    /// </summary>
	[TemplatePart(Name = TrueValueRadioButtonName, Type = typeof(RadioButton))]
	[TemplatePart(Name = FalseValueRadioButtonName, Type = typeof(RadioButton))]
	[TemplatePart(Name = NullableCheckBoxName, Type = typeof(CheckBox))]
	[TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class BooleanParameterControl : ReportParameterControl
	{
		/// <summary>
		/// Part names looked up in the control template; the TemplatePart attributes on the class
		/// use the same constants.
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
        /// Initializes a new instance of the BooleanParameterControl class.
        /// </summary>
        public BooleanParameterControl()
		{
			DefaultStyleKey = typeof(BooleanParameterControl);
		}

        /// <summary>
        /// Contains two radio buttons: one for True and one for False.
        /// </summary>
        public override List<ValidValue> Values
        {
            get
            {
                // Without all three parts the state cannot be read, so the empty list at the end
                // is returned.
                if ((_trueValueRadioButton != null) && (_falseValueRadioButton != null) && (_nullableCheckBox != null))
                {
                    // The checkbox is tested first: while it is checked the result is a single
                    // null value, whatever radio button is still marked.
                    if (_nullableCheckBox.IsChecked.Value)
                    {
                        return new List<ValidValue>()
                        {
                            new ValidValue() { Value = null }
                        };
                    }
                    // Values are the strings from bool.ToString(), so a checked True button yields
                    // "True" and the False button yields "False".
                    if (_trueValueRadioButton.IsChecked.Value)
                    {
                        return new List<ValidValue>()
                        {
                            new ValidValue() { Value = true.ToString() }
                        };
                    }
                    if (_falseValueRadioButton.IsChecked.Value)
                    {
                        return new List<ValidValue>()
                        {
                            new ValidValue() { Value = false.ToString() }
                        };
                    }
                }
                // Also reached when no radio button is checked and the checkbox is clear, so
                // callers get an empty list, not null.
                return new List<ValidValue> {};
            }
            set
            {
                // Stored first so the list survives even when the parts are missing;
                // OnApplyTemplate later reapplies it.
                base.Values = value;
                if (_nullableCheckBox != null)
                {
                    if (_trueValueRadioButton != null)
                    {
                        // True is tested before False, so a list holding both checks the True
                        // button. Example: [{Value="False"}] skips this branch, checks FalseValue
                        // and clears the checkbox.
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
                    // A null entry only checks the checkbox; the radio buttons keep their previous
                    // state.
                    if (value.Count(vv => vv.Value == null) > 0)
                    {
                        _nullableCheckBox.IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// If the parameter should have no value.
        /// </summary>
        public bool IsNullable { get; set; }

        public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			
            // The checkbox gets its enabling handler before Values = _values below, so restoring a
            // null value also disables both radio buttons.
            _nullableCheckBox = GetTemplateChild(NullableCheckBoxName) as CheckBox;
            if (_nullableCheckBox != null)
            {
                _nullableCheckBox.Visibility = IsNullable ? Visibility.Visible : Visibility.Collapsed;
                // Checked and Unchecked share one handler that enables the radio buttons exactly
                // when the box is clear.
                _nullableCheckBox.Checked += new RoutedEventHandler(_nullableCheckBox_Checked);
                _nullableCheckBox.Unchecked += new RoutedEventHandler(_nullableCheckBox_Checked);
            }

            _trueValueRadioButton = GetTemplateChild(TrueValueRadioButtonName) as RadioButton;
            _falseValueRadioButton = GetTemplateChild(FalseValueRadioButtonName) as RadioButton;

			if (_trueValueRadioButton != null && _falseValueRadioButton != null)
			{
				// Restores the stored values before the change handlers are attached, so this
				// initial sync does not raise ParameterValueChanged.
				Values = _values;
                _trueValueRadioButton.Checked += new RoutedEventHandler(_valueRadioButton_Checked);
                _falseValueRadioButton.Checked += new RoutedEventHandler(_valueRadioButton_Checked);
                if (_nullableCheckBox != null)
                {
                    // Toggling the checkbox also reports a change, since it switches Values
                    // between a null entry and the radio selection.
                    _nullableCheckBox.Checked += new RoutedEventHandler(_valueRadioButton_Checked);
                    _nullableCheckBox.Unchecked += new RoutedEventHandler(_valueRadioButton_Checked);
                }
			}
			
			_isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
			if (_isRequiredTextBlock != null)
			{
                _isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
			}

            // Replays a SetFocus call that arrived before the template was applied.
            if (_needFocus)
            {
                SetFocus();
            }
		}

        /// <summary>
        /// After some action, focus must be set by code for user comfortable using keyboard only.
        /// </summary>
        public override void SetFocus()
        {
            // The True button is disabled while the checkbox is checked, in which case focus goes
            // to the checkbox; if neither part can take it, the request is kept for
            // OnApplyTemplate.
            if (this._trueValueRadioButton != null && this._trueValueRadioButton.IsEnabled)
            {
                _trueValueRadioButton.Focus();
            }
            else if (_nullableCheckBox != null && _nullableCheckBox.IsChecked == true)
            {
                _nullableCheckBox.Focus();
            }
            else
            {
                this._needFocus = true;
            }
        }

        private void _valueRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Only Checked is handled on the radio buttons, so switching from True to False raises
            // one event with the new value. DataContext must be a ReportParameter for the cast to
            // succeed; its Name is given to every value.
            OnParameterValueChanged((from vv in this.Values 
                    select new ReportParameterValue()
                    {
                        Label = vv.Label,
                        Value = vv.Value,
                        Name = ((ReportParameter)this.DataContext).Name
                    }).ToList());

        }

        private void _nullableCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (_trueValueRadioButton != null && _falseValueRadioButton != null)
            {
                _trueValueRadioButton.IsEnabled = !_nullableCheckBox.IsChecked.Value;
                _falseValueRadioButton.IsEnabled = !_nullableCheckBox.IsChecked.Value;
            }
        }
    }
}
