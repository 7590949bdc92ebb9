/*
 * Lets the user type several values for a report parameter into one text box, separated by a comma
 * and a space. The Values getter parses the current text into ValidValue entries whose Label and
 * Value are both the typed piece, and the setter writes each Value back joined by ", ". When the
 * user presses Return, or when focus leaves the box for anything other than the panel's accept or
 * cancel button, the parsed list is compared with the stored _values and OnParameterValueChanged
 * is raised if they differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Контрол параметров отчется
    /// </summary>
    [TemplatePart(Name = ValueTextBoxName, Type = typeof(TextBox))]
    [TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class MultiValueParameterControl : ReportParameterControl
    {

        private const string ValueTextBoxName = "Value";
        private const string IsRequiredTextBlockName = "IsRequired";
        private TextBox _valueTextBox;
        private TextBlock _isRequiredTextBlock;

        /// <summary>
        /// Вспомогательный текст, вывадимый внтури текстового поля
        /// </summary>
        public static readonly DependencyProperty HelpTextProperty = DependencyProperty.Register("HelpText", typeof(string), typeof(MultiValueParameterControl), null);

        public MultiValueParameterControl()
        {
            DefaultStyleKey = typeof(MultiValueParameterControl);
        }

        /// <summary>
        /// Список текущих выбранных значений параметра (отображенных в контроле)
        /// </summary>
        public override List<ValidValue> Values
        {
            get
            {
                var res = new List<ValidValue>();

                // Before the template is applied, the text box is null and the getter returns only
                // the null placeholder, whatever base.Values holds.
                if (_valueTextBox != null)
                {
                    // Text is split on the full ", " separator and empty pieces are dropped: "a,
                    // b, , c" gives a, b and c, while "a,b" stays one value. A value that itself
                    // contains ", " comes back as two.
                    var values = _valueTextBox.Text.Split(new[] { ", "}, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var value in values)
                    {
                        res.Add(new ValidValue() { Label = value, Value = value });
                    }
                }
                // Если не выбрано ни одного значения, подставляем "(null)"
                if (res.Count == 0)
                    res.Add(new ValidValue() { Label = null, Value = null });


                return res;
            }
            
            set
            {
                base.Values = value;

                if (_valueTextBox != null)
                {
                    var text = string.Empty;
                    foreach (ValidValue validValue in value)
                    {
                        // Only Value is written, so any Labels passed in are not shown.
                        text = string.IsNullOrEmpty(text) ? validValue.Value : text + ", " + validValue.Value;
                    }

                    _valueTextBox.Text = text;
                }
            }
        }

        /// <summary>
        /// Gets or sets the help text.
        /// </summary>
        /// <value>The help text.</value>
        public string HelpText
        {
            get { return (string)GetValue(HelpTextProperty); }
            set { SetValue(HelpTextProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _valueTextBox = GetTemplateChild(ValueTextBoxName) as TextBox;
            if (_valueTextBox != null)
            {
                // Stored values are pushed into the text box before the key and focus handlers are
                // attached.
                Values = _values;

                _valueTextBox.KeyDown += _valueTextBox_KeyDown;
                _valueTextBox.LostFocus += _valueTextBox_LostFocus;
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
            if (_valueTextBox != null)
            {
                // Если шаблон уже применен, устанавливаем фокус
                _valueTextBox.Focus();
            }
            else
                _needFocus = true;
        }

        void _valueTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (ParametersPanel == null)
                return;

            object focusedElement = Keyboard.FocusedElement;

            // Moving focus from the box to the accept or cancel button raises no change here.
            if ((focusedElement == ParametersPanel.AcceptButton) || (focusedElement == ParametersPanel.CancelButton))
                return;

            if (!CompareValidValueLists(Values, _values))
                OnParameterValueChanged(Values.Select(vv => new ReportParameterValue() { Label = vv.Label, Value = vv.Value, Name = ((ReportParameter)DataContext).Name }).ToList());

        }

        void _valueTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return raises the change at once when the typed list differs from the stored one.
            if ((e.Key == Key.Return)
                && !CompareValidValueLists(Values, _values))
            {
                OnParameterValueChanged(Values.Select(vv => new ReportParameterValue() { Label = vv.Label, Value = vv.Value, Name = ((ReportParameter)DataContext).Name }).ToList());
            }
        }
    }
}
