/*
 * Edits a parameter that takes one value chosen from a ComboBox of valid values. Values stored
 * before the template is applied are kept in the base list and turned into a ComboBox selection in
 * OnApplyTemplate. After that, each user selection updates Values and raises ParameterValueChanged
 * with a single value named after the ReportService.ReportParameter in DataContext. Focus
 * requested before the template exists is deferred through _needFocus.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Parameter control with single valid value.
    /// </summary>
    [TemplatePart(Name = ValueComboBoxName, Type = typeof(ComboBox))]
    [TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
    public class SingleValidValueParameterControl : ReportParameterControl
    {
        #region Static members

#pragma warning disable 169
        private const string ValueComboBoxName = "Value";
        private const string IsRequiredTextBlockName = "IsRequired";
        private ComboBox _valueComboBox;
        private TextBlock _isRequiredTextBlock;

        #endregion

        #region Contructor

        public SingleValidValueParameterControl()
        {
            DefaultStyleKey = typeof(SingleValidValueParameterControl);
        }

        #endregion

        #region Properties

        public override List<ReportService.ValidValue> Values
        {
            get
            {
                // Reads from the ComboBox selection, not from the stored list. Before the template
                // is applied, or with nothing selected, it returns one entry whose Label and Value
                // are null, so the result is never empty.
                if (_valueComboBox != null)
                {
                    ReportService.ValidValue valid = _valueComboBox.SelectedItem as ReportService.ValidValue;
                    if (valid != null)
                    {
                        return new List<ReportService.ValidValue>() { valid };
                    }
                }
                return new List<ReportService.ValidValue>() { new ReportService.ValidValue { Label = null, Value = null } };
            }

            set
            {
                // The list is stored even without a ComboBox so OnApplyTemplate can apply it
                // later. Only its first entry is used, matched by Value against ValidValues, and
                // no match leaves the current selection unchanged.
                base.Values = value;
                if (_valueComboBox != null)
                {
                    if (value.Count > 0)
                    {
                        string valueCandidate = value[0].Value;
                        ReportService.ValidValue item = ValidValues.FirstOrDefault(vv => vv.Value == valueCandidate);
                        if (item != null)
                        {
                            _valueComboBox.SelectedItem = item;
                        }
                    }
                }
            }
        }

        public List<ReportService.ValidValue> ValidValues
        {
            // Created lazily, so the getter never returns null.
            get => _validValues ?? (_validValues = new List<ReportService.ValidValue>());
            set
            {
                _validValues = value;
                // Null labels are replaced in place with "(Null)" so such entries still show text
                // in the ComboBox. This changes the caller's objects.
                foreach (ReportService.ValidValue vv in _validValues)
                {
                    if (vv.Label == null)
                    {
                        vv.Label = "(Null)";
                    }
                }
            }
        }

        private List<ReportService.ValidValue> _validValues;

        #endregion

        #region Override

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            //Находим шаблоны
            _valueComboBox = GetTemplateChild(ValueComboBoxName) as ComboBox;
            if (_valueComboBox != null)
            {
                _valueComboBox.ItemsSource = ValidValues;
                // Reapplies values set before the template existed so they become the initial
                // selection. The handler is attached afterwards, so this selection raises no
                // ParameterValueChanged.
                this.Values = this._values;
                _valueComboBox.SelectionChanged += new SelectionChangedEventHandler(_valueComboBox_SelectionChanged);
            }

            _isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
            if (_isRequiredTextBlock != null)
            {
                // The marker is visible only for required parameters.
                _isRequiredTextBlock.Visibility = (IsRequired) ? Visibility.Visible : Visibility.Collapsed;
            }

            if (_needFocus)
            {
                SetFocus();
            }
        }

        public override void SetFocus()
        {
            if (_valueComboBox != null)
            {
                _valueComboBox.Focus();
            }
            else
            {
                _needFocus = true;
            }
        }

        #endregion

        private void _valueComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                ReportService.ValidValue item = e.AddedItems[0] as ReportService.ValidValue;
                if (item != null)
                {
                    // Records the chosen item in the base list; the ComboBox already holds it, so
                    // the reselect in the setter changes nothing.
                    this.Values = new List<ReportService.ValidValue>() { item };
                }
                List<ReportService.ValidValue> values = this.Values;
                // DataContext must be a ReportService.ReportParameter here, because its Name is
                // attached to the single value sent.
                OnParameterValueChanged(values.Select(vv => new ReportService.ReportParameterValue { Label = vv.Label, Value = vv.Value, Name = ((ReportService.ReportParameter)this.DataContext).Name }).ToList());
            }
        }
    }
}
