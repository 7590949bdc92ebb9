/*
 * Provides templated controls for entering report parameter values: an abstract base with a
 * prompt, a required flag, stored valid values and a change notification, a boolean control made
 * of two radio buttons and a null check box, and a multi-value control that reads a
 * comma-separated text box. Each subclass looks up its named template parts in OnApplyTemplate and
 * pushes the stored values into them through the Values setter before wiring its handlers. After
 * that, the Values getter reads the current input from the parts. The handlers turn that input
 * into StoredReportParameterValue items named after the StoredReportParameter in DataContext and
 * raise ParameterValueChanged. Focus requests made before the parts exist are remembered in
 * _needFocus and replayed when the template is applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using GarteTo.ReportingServices.Viewer.Client.Model;

namespace GarteTo.ReportingServices.Viewer.Client
{
	/// <summary>
	/// Дополнительно все пользовательские элементы управления, предназначенные для расширения
	/// для ввода параметров должны наследоваться от этого класса.
	/// </summary>
	#region Классы элементов управления, которые следует использовать

	/// <summary>
	/// Базовый класс для элементов управления
	/// </summary>
	public abstract class ReportParameterControl : BaseParameterControl
    {
        /// <summary>
        /// Registered with no metadata, so PromptText defaults to null.
        /// </summary>
        public static readonly DependencyProperty PromptTextProperty =
            DependencyProperty.Register("PromptText", typeof(string),
                typeof(ReportParameterControl), null);

        public string PromptText
        {
            get { return (string)GetValue(PromptTextProperty); }
            set { SetValue(PromptTextProperty, value); }
        }

        /// <summary>
        /// Обработчик события, когда значение параметра изменилось
        /// </summary>
        public EventHandler<ParameterValueChangedEventArgs> ParameterValueChanged;

        /// <summary>
        /// Holds the last list given to the Values setter. The subclass getters read the template
        /// parts instead, so this list is what OnApplyTemplate pushes into the parts and what edits
        /// are compared against.
        /// </summary>
        protected List<StoredValidValue> _values = new List<StoredValidValue>();

        /// <summary>
        /// Значения параметра
        /// </summary>
        public virtual List<StoredValidValue> Values
        {
            get { return _values; }
            set { _values = value; }
        }

        /// <summary>
        /// Only read in OnApplyTemplate to show or hide the required marker, so a later change has
        /// no visible effect until the template is reapplied.
        /// </summary>
        public virtual bool IsRequired { get; set; }

        /// <summary>
        /// ParameterValueChanged is a plain delegate field, not an event, so the null check keeps
        /// the call from throwing when nothing is attached.
        /// </summary>
        public void OnParameterValueChanged(List<StoredReportParameterValue> parameterValues)
        {
            if (ParameterValueChanged != null)
            {
                ParameterValueChanged(this, new ParameterValueChangedEventArgs(parameterValues));
            }
        }

        /// <summary>
        /// Order is ignored. Example: x=[1,2] and y=[2,1] pass the count check, and 1 and 2 are
        /// each found in y, so the result is true. With y=[1] the lists fail at the count check.
        /// Neither list may be null.
        /// </summary>
        protected bool CompareValidValueLists(List<StoredValidValue> xList, List<StoredValidValue> yList)
        {
            if (xList.Count != yList.Count)
                return false;

            foreach (var validValue in xList)
            {
                // The static object.Equals makes two null values match, and compares boxed values
                // such as true by value.
                if (yList.Count(vv => Equals(vv.Value, validValue.Value)) == 0)
                    return false;
            }

            return true;
        }
	}
	#endregion Классы элементов управления, которые следует использовать


	/// <summary>
	/// Элемент управления, предназначенный для ввода параметров логического типа
	/// </summary>
	[TemplatePart(Name = TrueValueRadioButtonName, Type = typeof(System.Windows.Controls.RadioButton))]
	[TemplatePart(Name = NullableCheckBoxName, Type = typeof(System.Windows.Controls.CheckBox))]
	[TemplatePart(Name = FalseValueRadioButtonName, Type = typeof(System.Windows.Controls.RadioButton))]
	[TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(System.Windows.Controls.TextBlock))]
    public class BooleanParameterControl : ReportParameterControl
	{
		/// <summary>
		/// These are the names the control template must give its parts so that GetTemplateChild
		/// finds them.
		/// </summary>
		private const string TrueValueRadioButtonName = "TrueValue";
        private const string FalseValueRadioButtonName = "FalseValue";
        private const string NullableCheckBoxName = "Nullable";
		private const string IsRequiredTextBlockName = "IsRequired";

		private System.Windows.Controls.RadioButton _trueValueRadioButton;
        private System.Windows.Controls.RadioButton _falseValueRadioButton;
        private System.Windows.Controls.CheckBox _nullableCheckBox;
		private System.Windows.Controls.TextBlock _isRequiredTextBlock;

		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
        public BooleanParameterControl()
		{
		    DefaultStyleKey = typeof (BooleanParameterControl);
		}

		/// <summary>
		/// Список значений при вводе
		/// </summary>
        public override List<StoredValidValue> Values
        {
            get
            {
                // Reads the live parts, not _values, so before the template is applied this
                // returns an empty list. The null box takes priority over the true radio, which
                // takes priority over the false radio.
                if (_trueValueRadioButton != null && _falseValueRadioButton != null && _nullableCheckBox != null)
                {
                    // Assumes two-state parts, since .Value on a null IsChecked throws.
                    if (_nullableCheckBox.IsChecked.Value)
                        return
                            new List<StoredValidValue>
                            {
                                new StoredValidValue
                                {
                                    Value = null,
                                }
                            };

                    if (_trueValueRadioButton.IsChecked.Value)
                        return
                            new List<StoredValidValue>
                            {
                                new StoredValidValue
                                {
                                    Value = true,
                                }
                            };

                    if (_falseValueRadioButton.IsChecked.Value)
                        return
                            new List<StoredValidValue>
                            {
                                new StoredValidValue
                                {
                                    Value = false,
                                }
                            };
                }

                // Reached when the parts are missing or nothing is checked.
                return new List<StoredValidValue>();
            }
            set
            {
                // Stores the list even when the parts are missing, so OnApplyTemplate can replay
                // it later.
                base.Values = value;

                if (_nullableCheckBox != null)
                {
                    // Checks true, then false, then null, and the first match wins. Example:
                    // [false, true] checks the true radio and clears the null box.
                    if (_trueValueRadioButton != null)
                    {
                        if (value.Count(vv => Equals(vv.Value, true)) > 0)
                        {
                            _trueValueRadioButton.IsChecked = true;
                            _nullableCheckBox.IsChecked = false;

                            return;
                        }
                    }

                    if (_falseValueRadioButton != null)
                    {
                        if (value.Count(vv => Equals(vv.Value, false)) > 0)
                        {
                            _falseValueRadioButton.IsChecked = true;
                            _nullableCheckBox.IsChecked = false;

                            return;
                        }
                    }

                    // A null value only checks the box and leaves the radios as they are. The
                    // box's Checked handler, once attached, then disables them.
                    if (value.Count(vv => vv.Value == null) > 0)
                    {
                        _nullableCheckBox.IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Read only in OnApplyTemplate, to decide whether the null box is shown.
        /// </summary>
        public bool IsNullable { get; set; }

		/// <summary>
		/// Раскрытие шаблона
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

            _nullableCheckBox = GetTemplateChild(NullableCheckBoxName) as System.Windows.Controls.CheckBox;

            if (_nullableCheckBox != null)
            {
                _nullableCheckBox.Visibility = IsNullable ? Visibility.Visible : Visibility.Collapsed;

                // Both Checked and Unchecked go to the handler that enables or disables the
                // radios.
                _nullableCheckBox.Checked += _nullableCheckBox_Checked;
                _nullableCheckBox.Unchecked += _nullableCheckBox_Checked;
            }

			_trueValueRadioButton = GetTemplateChild(TrueValueRadioButtonName) as System.Windows.Controls.RadioButton;
            _falseValueRadioButton = GetTemplateChild(FalseValueRadioButtonName) as System.Windows.Controls.RadioButton;

			if (_trueValueRadioButton != null && _falseValueRadioButton != null)
			{
			    // Runs before the value handlers are attached, so the initial sync does not raise
			    // ParameterValueChanged. The enabling handler is already attached, so a stored
			    // null leaves the radios disabled.
			    Values = _values;

                _trueValueRadioButton.Checked += _valueRadioButton_Checked;
                _falseValueRadioButton.Checked += _valueRadioButton_Checked;
                if (_nullableCheckBox != null)
                {
                    // The box reports on Unchecked as well, because clearing it changes the value.
                    // The radios only need Checked, since switching fires Checked on the newly
                    // chosen one.
                    _nullableCheckBox.Checked += _valueRadioButton_Checked;
                    _nullableCheckBox.Unchecked += _valueRadioButton_Checked;
                }
            }

			_isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as System.Windows.Controls.TextBlock;

			if (_isRequiredTextBlock != null)
			{
				_isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
			}

            // Replays a focus request that arrived before the parts existed.
            if (_needFocus)
            {
                SetFocus();
            }
		}

        public override void SetFocus()
        {
            // The true radio is disabled while null is chosen, so focus then goes to the checked
            // null box. Otherwise the request is deferred. _needFocus is not cleared here.
            if (_trueValueRadioButton != null && _trueValueRadioButton.IsEnabled)
            {
                _trueValueRadioButton.Focus();
            }
            else 
            if (_nullableCheckBox != null && _nullableCheckBox.IsChecked == true)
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
            // DataContext must be a StoredReportParameter or the cast throws. If the null box is
            // cleared while no radio is checked, the list is empty.
            OnParameterValueChanged(
                Values.Select(vv => new StoredReportParameterValue
                    {
                        Label = vv.Label,
                        Value = vv.Value,
                        Name = ((StoredReportParameter)DataContext).Name
                    }).ToList());
        }

        void _nullableCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (_trueValueRadioButton != null && _falseValueRadioButton != null && _nullableCheckBox != null)
            {
                // An indeterminate box enables both radios.
                if (!_nullableCheckBox.IsChecked.HasValue)
                {
                    _trueValueRadioButton.IsEnabled = true;
                    _falseValueRadioButton.IsEnabled = true;
                }
                else
                {
                    // A checked null box disables both radios, so null can't be combined with a
                    // true or false choice.
                    _trueValueRadioButton.IsEnabled = !_nullableCheckBox.IsChecked.Value;
                    _falseValueRadioButton.IsEnabled = !_nullableCheckBox.IsChecked.Value;
                }
            }
        }
	}

	/// <summary>
	/// Элемент управления, предназначенный для ввода параметров с множественными значениями
	/// </summary>
	[TemplatePart(Name = ValueTextBoxName, Type = typeof(System.Windows.Controls.TextBox))]
	[TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(System.Windows.Controls.TextBlock))]
    public class MultiValueParameterControl : ReportParameterControl
    {
		private const string ValueTextBoxName = "Value";
		private const string IsRequiredTextBlockName = "IsRequired";

		private System.Windows.Controls.TextBox _valueTextBox;
		private System.Windows.Controls.TextBlock _isRequiredTextBlock;

		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
        public MultiValueParameterControl()
		{
            DefaultStyleKey = typeof (MultiValueParameterControl);
		}

        /// <summary>
        /// Список значений при вводе
        /// </summary>
        public override List<StoredValidValue> Values
        {
            get
            {
                var values = new List<StoredValidValue>();
                if(_valueTextBox != null)
                {
                    // Splits only on the exact ", " sequence. Example: "a, b,c" gives ["a",
                    // "b,c"].
                    var inputValues = _valueTextBox.Text.Split(new[] { ", "}, StringSplitOptions.RemoveEmptyEntries);

                    foreach (var inputValue in inputValues)
                    {
                        values.Add(new StoredValidValue { Label = inputValue, Value = inputValue });
                    }
                }

                // With no text box, or with text that yields no pieces, the result is one null
                // entry rather than an empty list.
                if (values.Count == 0)
                {
                    values.Add(new StoredValidValue
                        {
                            Label = null,
                            Value = null,
                        });
                }

                return values;
            }
            set 
            {
                base.Values = value;

                if (_valueTextBox != null)
                {
                    // Joins with ", ", so [1, 2] becomes "1, 2". If the first value converts to an
                    // empty string, the text stays empty and the next value starts it.
                    var text = string.Empty;
                    foreach (var validValue in value)
                    {
                        if (string.IsNullOrEmpty(text))
                        {
                            text = Convert.ToString(validValue.Value);
                        }
                        else
                        {
                            text = text + ", " + validValue.Value;
                        }
                    }

                    _valueTextBox.Text = text;
                }
            }
        }

        /// <summary>
        /// Registered with no metadata, so HelpText defaults to null.
        /// </summary>
        public static readonly DependencyProperty HelpTextProperty =
            DependencyProperty.Register("HelpText", typeof (string), typeof (MultiValueParameterControl), null);

        /// <summary>
        /// Текст клиентской подсказки
        /// </summary>
        public string HelpText
        {
            get { return (string)GetValue(HelpTextProperty); }
            set { SetValue(HelpTextProperty, value); }
        }

		/// <summary>
		/// Раскрытие шаблона
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			_valueTextBox = GetTemplateChild(ValueTextBoxName) as System.Windows.Controls.TextBox;

            if (_valueTextBox != null)
            {
                // Pushes the stored values into the text box before the key and focus handlers are
                // attached, so this does not raise a change.
                Values = _values;

                _valueTextBox.KeyDown += _valueTextBox_KeyDown;
                // Leaving the box and pressing Enter both commit the edit.
                _valueTextBox.LostFocus += _valueTextBox_LostFocus;
            }

			_isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as System.Windows.Controls.TextBlock;

			if (_isRequiredTextBlock != null)
			{
				_isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
			}

            if (_needFocus)
            {
                SetFocus();
            }
		}

        public override void SetFocus()
        {
            if (_valueTextBox != null)
            {
                _valueTextBox.Focus();
            }
            else
            {
                _needFocus = true;
            }
        }

        void _valueTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var focusedElement = Keyboard.FocusedElement;
            // Nothing is raised when ParametersPanel is null or when focus moved to its accept or
            // cancel button.
            if (ParametersPanel == null || ReferenceEquals(focusedElement, ParametersPanel.AcceptButton) || ReferenceEquals(focusedElement, ParametersPanel.CancelButton))
                return;

            // _values is replaced only through the Values setter. The comparison is therefore
            // against the last value set, not the last value raised.
            if (!CompareValidValueLists(Values, _values))
            {
                OnParameterValueChanged(
                    Values.Select(vv => new StoredReportParameterValue
                        {
                            Label = vv.Label,
                            Value = vv.Value,
                            Name = ((StoredReportParameter)DataContext).Name
                        }).ToList());
            }
        }

        void _valueTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only Enter commits; other keys just edit the text.
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                if (!CompareValidValueLists(Values, _values))
                {
                    OnParameterValueChanged(
                        Values.Select(vv => new StoredReportParameterValue
                            {
                                Label = vv.Label,
                                Value = vv.Value,
                                Name = ((StoredReportParameter)DataContext).Name
                            }).ToList());
                }
            }
        }
    }
}
