using System.Collections.Generic;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Controls.ReportParameterControls
{
	/// <summary>
	/// A combo box of the parameter's valid values, by label; the value is the one chosen.
	/// </summary>
	[TemplatePart(Name = ValuesComboBoxName, Type = typeof(ComboBox))]
	public class SingleValidValueParameterControl : ReportParameterControl
	{
		private const string ValuesComboBoxName = "ValuesComboBox";

		public static readonly DependencyProperty ValidValuesProperty =
			DependencyProperty.Register("ValidValues", typeof(List<ValidValue>), typeof(SingleValidValueParameterControl), new PropertyMetadata(null, OnValidValuesChanged));

		private ComboBox _valuesComboBox;

		public SingleValidValueParameterControl()
		{
			DefaultStyleKey = typeof(SingleValidValueParameterControl);
		}

		public List<ValidValue> ValidValues
		{
			get { return (List<ValidValue>)GetValue(ValidValuesProperty); }
			set { SetValue(ValidValuesProperty, value); }
		}

		public override void SetFocus()
		{
			if (_valuesComboBox != null)
				_valuesComboBox.Focus(FocusState.Programmatic);
			else
				base.SetFocus();
		}

		protected override void ApplyTemplateParts()
		{
			if (_valuesComboBox != null)
				_valuesComboBox.SelectionChanged -= OnSelectionChanged;
			_valuesComboBox = GetTemplateChild(ValuesComboBoxName) as ComboBox;
			if (_valuesComboBox != null)
			{
				_valuesComboBox.DisplayMemberPath = "Label";
				// ItemsSource is the ValidValues list itself, so SelectedItem must be one of its
				// instances. That is why ShowInputValues looks the instance up by Value.
				_valuesComboBox.ItemsSource = ValidValues;
				_valuesComboBox.SelectionChanged += OnSelectionChanged;
			}
		}

		protected override List<ValidValue> ReadValues()
		{
			var values = new List<ValidValue>();
			// A new ValidValue is returned, so callers cannot alter the entry shown in the list.
			var selected = _valuesComboBox != null ? _valuesComboBox.SelectedItem as ValidValue : null;
			if (selected != null)
				values.Add(new ValidValue { Label = selected.Label, Value = selected.Value });
			return values;
		}

		protected override void ShowInputValues(List<ValidValue> values)
		{
			// With no valid values yet, the current selection is left as it is.
			if (_valuesComboBox == null || ValidValues == null)
				return;
			// An empty list or a value not in ValidValues clears the selection. With duplicate
			// Values, the first entry wins.
			_valuesComboBox.SelectedItem = values.Count > 0
				? ValidValues.FirstOrDefault(v => v.Value == values[0].Value)
				: null;
		}

		protected override void EnableInput(bool isEnabled)
		{
			if (_valuesComboBox != null)
				_valuesComboBox.IsEnabled = isEnabled;
		}

		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			OnInputChanged();
		}

		private static void OnValidValuesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (SingleValidValueParameterControl)d;
			// Before the template is applied, only the property changes. ApplyTemplateParts picks
			// it up later.
			if (control._valuesComboBox != null)
			{
				control._valuesComboBox.ItemsSource = e.NewValue;
				control.ShowValues(control.Values);
			}
		}
	}
}
