using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Controls.ReportParameterControls
{
	/// <summary>
	/// A combo box of the parameter's valid values, each with a check box, and a "select all" box;
	/// the values are the ones ticked.
	/// </summary>
	[TemplatePart(Name = ValuesComboBoxName, Type = typeof(ComboBoxSelectAll))]
	public class MultiValidValueParameterControl : ReportParameterControl
	{
		private const string ValuesComboBoxName = "ValuesComboBox";

		/// <summary>
		/// One valid value in the list, with whether it is ticked.
		/// </summary>
		public class Data : INotifyPropertyChanged
		{
			private bool _isChecked;

			public string Label { get; set; }

			public string Value { get; set; }

			public bool IsChecked
			{
				get { return _isChecked; }
				set
				{
					if (_isChecked != value)
					{
						_isChecked = value;
						var handler = PropertyChanged;
						if (handler != null)
							handler(this, new PropertyChangedEventArgs("IsChecked"));
					}
				}
			}

			public event PropertyChangedEventHandler PropertyChanged;
		}

		public static readonly DependencyProperty ValidValuesProperty =
			DependencyProperty.Register("ValidValues", typeof(List<ValidValue>), typeof(MultiValidValueParameterControl), new PropertyMetadata(null, OnValidValuesChanged));

		private ComboBoxSelectAll _valuesComboBox;
		private List<Data> _items = new List<Data>();
		/// <summary>
		/// True only while CheckAll runs. This stops each item's handler from unticking "select
		/// all" or raising OnInputChanged once per item. CheckAll raises it once at the end
		/// instead.
		/// </summary>
		private bool _isCheckingAll;

		public MultiValidValueParameterControl()
		{
			DefaultStyleKey = typeof(MultiValidValueParameterControl);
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
			{
				_valuesComboBox.Checked -= OnSelectAllChecked;
				_valuesComboBox.Unchecked -= OnSelectAllUnchecked;
			}
			_valuesComboBox = GetTemplateChild(ValuesComboBoxName) as ComboBoxSelectAll;
			if (_valuesComboBox != null)
			{
				// ItemsSource is the _items list itself. Because OnValidValuesChanged replaces
				// that list, it must set ItemsSource again.
				_valuesComboBox.ItemsSource = _items;
				_valuesComboBox.Checked += OnSelectAllChecked;
				_valuesComboBox.Unchecked += OnSelectAllUnchecked;
			}
		}

		protected override List<ValidValue> ReadValues()
		{
			// Values come out in valid-value order, not in the order they were ticked. An empty
			// list means nothing is ticked.
			return _items.Where(i => i.IsChecked).Select(i => new ValidValue { Label = i.Label, Value = i.Value }).ToList();
		}

		/// <summary>
		/// Items match by Value, not Label. Values that are not among the valid values are dropped.
		/// Each item whose tick changes raises OnItemPropertyChanged.
		/// </summary>
		protected override void ShowInputValues(List<ValidValue> values)
		{
			foreach (var item in _items)
				item.IsChecked = values.Any(v => v.Value == item.Value);
		}

		protected override void EnableInput(bool isEnabled)
		{
			if (_valuesComboBox != null)
				_valuesComboBox.IsEnabled = isEnabled;
		}

		private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (_isCheckingAll)
				return;
			// Unticking one item also unticks "select all", without unticking the others.
			if (!((Data)sender).IsChecked && _valuesComboBox != null)
				_valuesComboBox.UnSelect();
			OnInputChanged();
		}

		private void OnSelectAllChecked(object sender, RoutedEventArgs e)
		{
			CheckAll(true);
		}

		private void OnSelectAllUnchecked(object sender, RoutedEventArgs e)
		{
			// Cleared by UnSelect when one item was unticked: the others stay ticked.
			if (_valuesComboBox.IsUserAction)
				CheckAll(false);
			// Reset after every Unchecked, so a false IsUserAction suppresses only the one
			// Unchecked that follows UnSelect.
			_valuesComboBox.IsUserAction = true;
		}

		private void CheckAll(bool isChecked)
		{
			_isCheckingAll = true;
			foreach (var item in _items)
				item.IsChecked = isChecked;
			_isCheckingAll = false;
			OnInputChanged();
		}

		private static void OnValidValuesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (MultiValidValueParameterControl)d;
			// Handlers come off the old items first, so the discarded Data objects no longer call
			// into this control.
			foreach (var item in control._items)
				item.PropertyChanged -= control.OnItemPropertyChanged;
			var validValues = e.NewValue as List<ValidValue>;
			// A null list gives an empty _items, never null, because the other members enumerate
			// it without checks.
			control._items = validValues == null
				? new List<Data>()
				: validValues.Select(v => new Data { Label = v.Label, Value = v.Value }).ToList();
			foreach (var item in control._items)
				item.PropertyChanged += control.OnItemPropertyChanged;
			if (control._valuesComboBox != null)
				control._valuesComboBox.ItemsSource = control._items;
			// Re-applies the current Values to the new items. Ticks survive a new valid-value list
			// wherever the same Value is still present.
			control.ShowValues(control.Values);
		}
	}
}
