// MultiValidValueParameterControl.cs

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GarteTo.ReportingServices.Viewer.Client.ReportService;
using System.Collections.ObjectModel;


namespace GarteTo.ReportingServices.Viewer.Client
{
	/// <summary>
	/// A report parameter control for multi-value parameters with a fixed list of valid values: the
	/// template's ComboBoxSelectAll shows each value as a checkable Data item, the TextBlock shows
	/// the checked labels joined by commas, and closing the drop-down turns the checked items into
	/// the parameter values and raises the change event if they differ.
	/// </summary>
	[TemplatePart(Name = ValueComboBoxName, Type = typeof(ComboBox))]
	[TemplatePart(Name = SelectedItemsTextBlockName, Type = typeof(TextBlock))]
	[TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
	public class MultiValidValueParameterControl : ReportParameterControl
	{
		/// <summary>
		/// The Value name also serves as the property name Data.Value reports in change
		/// notifications, so renaming it changes both.
		/// </summary>
		private const string ValueComboBoxName = "Value";
		private const string SelectedItemsTextBlockName = "SelectedItems";
		private const string IsRequiredTextBlockName = "IsRequired";

		private ComboBoxSelectAll _valueComboBox;
		private TextBlock _selectedItems;
		private TextBlock _isRequiredTextBlock;
		private List<ValidValue> _validValues;
		/// <summary>
		/// One Data wrapper per entry of ValidValues, rebuilt whenever ValidValues is set; it is
		/// the combo box items source and holds the checked state.
		/// </summary>
		private readonly ObservableCollection<Data> _validValuesCollection = new ObservableCollection<Data>();

		public MultiValidValueParameterControl()
		{
			DefaultStyleKey = typeof(MultiValidValueParameterControl);
		}

		/// <summary>
		/// The getter never returns an empty list: when the base list has no entries, one entry
		/// with null label and value is appended before returning.
		/// </summary>
		public override List<ValidValue> Values
		{
			get
			{
				List<ValidValue> list = base.Values;
				if (list.Count == 0)
				{
					list.Add(new ValidValue { Label = null, Value = null });
				}
				return list;
			}
			set
			{
				base.Values = value;
				// Once the text part exists, checks are re-synced: all items are unchecked, then
				// each item whose Value equals a given value is checked and its label appended, so
				// given B then A the text reads "B, A", and a value given twice lists its label
				// twice.
				if (_selectedItems != null)
				{
					string newSelectedItems = string.Empty;
					foreach (Data data in _validValuesCollection.Where(vv => vv.IsChecked).ToList())
					{
						// Each assignment raises Data.UnChecked, which calls UnSelect on the combo
						// box.
						data.IsChecked = false;
					}
					foreach (ValidValue selectedValidValue in value)
					{
						// Copied to a local so the lambda below captures this iteration's value.
						ValidValue vValue = selectedValidValue;
						foreach (Data data in _validValuesCollection.Where(vv => vv.Value == vValue.Value).ToList())
						{
							data.IsChecked = true;
							if (string.IsNullOrEmpty(newSelectedItems))
							{
								newSelectedItems = data.Label;
							}
							else
							{
								newSelectedItems += ", " + data.Label;
							}
						}
					}
					_selectedItems.Text = newSelectedItems;
				}
			}
		}

		/// <summary>
		/// The getter creates an empty list on first read; the setter replaces the list and
		/// rebuilds the item collection, so every new wrapper starts unchecked and is subscribed to
		/// UnChecked, and a null value throws in the foreach.
		/// </summary>
		public List<ValidValue> ValidValues
		{
			get
			{
				if (_validValues == null)
				{
					_validValues = new List<ValidValue>();
				}
				return _validValues;
			}
			set
			{
				_validValues = value;
				_validValuesCollection.Clear();
				foreach (ValidValue validValue in value)
				{
					Data newData = new Data(validValue);
					newData.UnChecked += newData_UnChecked;
					_validValuesCollection.Add(newData);
				}
			}
		}

		/// <summary>
		/// Order matters: the combo box is wired before Values is reassigned from the inherited
		/// _values, so values set before the template applied get their checks and text once both
		/// parts exist; a focus request made earlier through SetFocus is honored last.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			_valueComboBox = GetTemplateChild(ValueComboBoxName) as ComboBoxSelectAll;
			if (_valueComboBox != null)
			{
				// The collection is both the DataContext and the binding source, so ItemsSource
				// follows the same ObservableCollection.
				_valueComboBox.DataContext = _validValuesCollection;
				Binding binding = new Binding { Source = _valueComboBox.DataContext };
				_valueComboBox.SetBinding(ItemsControl.ItemsSourceProperty, binding);

				_valueComboBox.DropDownClosed += _valueComboBox_DropDownClosed;
				_valueComboBox.Checked += _valueComboBox_Checked;
				_valueComboBox.Unchecked += _valueComboBox_Unchecked;
			}

			_selectedItems = GetTemplateChild(SelectedItemsTextBlockName) as TextBlock;
			if (_valueComboBox != null && _selectedItems != null)
			{
				Values = _values;
			}

			_isRequiredTextBlock = GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
			if (_isRequiredTextBlock != null)
			{
				_isRequiredTextBlock.Visibility = IsRequired ? Visibility.Visible : Visibility.Collapsed;
			}

			if (_needFocus)
			{
				SetFocus();
			}
		}

		/// <summary>
		/// Raised by every IsChecked assignment, not only unchecking; it acts only when the item
		/// ended up unchecked.
		/// </summary>
		private void newData_UnChecked(object sender, EventArgs e)
		{
			if (!(sender as Data).IsChecked)
			{
				_valueComboBox.UnSelect();
			}
		}

		/// <summary>
		/// When IsUserAction is true, unchecking the combo box's own check unchecks every Data
		/// item; the flag is then set back to true, so a false value skips only one event.
		/// </summary>
		private void _valueComboBox_Unchecked(object sender, RoutedEventArgs e)
		{
			if (_valueComboBox.IsUserAction)
			{
				foreach (object obj in _valueComboBox.Items)
				{
					Data data = obj as Data;
					if (data != null)
					{
						data.IsChecked = false;
					}
				}
			}
			_valueComboBox.IsUserAction = true;
		}

		/// <summary>
		/// Mirror of the Unchecked handler: a user check marks every item checked.
		/// </summary>
		private void _valueComboBox_Checked(object sender, RoutedEventArgs e)
		{
			if (_valueComboBox.IsUserAction)
			{
				foreach (object obj in _valueComboBox.Items)
				{
					Data data = obj as Data;
					if (data != null)
					{
						data.IsChecked = true;
					}
				}
			}
			_valueComboBox.IsUserAction = true;
		}

		/// <summary>
		/// Before the template is applied there is no combo box, so the request is kept in
		/// _needFocus for OnApplyTemplate.
		/// </summary>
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

		/// <summary>
		/// Snapshots the current values through Values, rebuilds the base list and the text from
		/// checked items in collection order, clears the selection, and raises
		/// OnParameterValueChanged only when CompareValidValueLists finds a difference; e.g.
		/// checking A and C gives "A, C" and values [A, C], while checking none leaves the null
		/// placeholder as the single sent value. Each sent value takes its Name from the
		/// DataContext, which must be a ReportParameter.
		/// </summary>
		private void _valueComboBox_DropDownClosed(object sender, EventArgs e)
		{
			var selectedItemsVal = string.Empty;
			var currentValues = new List<ValidValue>(Values);
			base.Values.Clear();
			foreach (Data data in _validValuesCollection)
			{
				if (data.IsChecked)
				{
					if (string.IsNullOrEmpty(selectedItemsVal))
					{
						selectedItemsVal = data.Label;
					}
					else
					{
						selectedItemsVal += ", " + data.Label;
					}
					base.Values.Add(data.ValidValue);
				}
			}

			_selectedItems.Text = selectedItemsVal;
			_valueComboBox.SelectedItem = null;

			if (!CompareValidValueLists(Values, currentValues))
			{
				OnParameterValueChanged(new List<ReportParameterValue>(Values.Select(vv => new ReportParameterValue
				                                                                          	{
				                                                                          		Label = vv.Label,
				                                                                          		Value = vv.Value,
				                                                                          		Name = ((ReportParameter) DataContext).Name
				                                                                          	})));
			}
		}

		/// <summary>
		/// Wraps one ValidValue for binding: Label and Value write through to the wrapped object,
		/// and IsChecked holds the selection.
		/// </summary>
		public class Data : INotifyPropertyChanged
		{
			public event EventHandler UnChecked;
			private readonly ValidValue _validValue;

			public ValidValue ValidValue
			{
				get
				{
					return _validValue;
				}
			}
			public string Label
			{
				get
				{
					return _validValue.Label;
				}
				set
				{
					_validValue.Label = value;
					FirePropertyChanged("Label");
				}
			}
			public string Value
			{
				get
				{
					return _validValue.Value;
				}
				set
				{
					_validValue.Value = value;
					FirePropertyChanged(ValueComboBoxName);
				}
			}

			private bool _isChecked;

			public bool IsChecked
			{
				get { return _isChecked; }
				// Fires PropertyChanged and then UnChecked on every assignment, whether the value
				// is true or false and whether or not it changed.
				set
				{
					_isChecked = value;
					FirePropertyChanged("IsChecked");
					UnChecked(this, new EventArgs());
				}
			}

			private void FirePropertyChanged(string property)
			{
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs(property));
				}
			}

			#region Implementation of INotifyPropertyChanged

			/// <summary>
			/// Происходит, когда изменяется значение свойства.
			/// </summary>
			public event PropertyChangedEventHandler PropertyChanged;

			#endregion

			public Data(ValidValue validValue)
			{
				_validValue = validValue;
			}
		}
	}
}
