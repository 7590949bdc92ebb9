/*
 * Edits one report parameter as text, with an optional checkbox that stands for a null value. The
 * constructor picks a typed value processor, and OnApplyTemplate binds that processor to the
 * templated text box. Values and IsValid read the current input through the checkbox and the
 * processor. Edits are reported to the parameter panel when the text box loses focus or Enter is
 * pressed, but only if the values differ from the stored _values list. A focus request made before
 * the template exists is remembered and replayed once the parts are found.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GarteTo.ReportingServices.Viewer.Client.Controls.ReportParameterControls.ValueProcessors;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using GarteTo.ReportingServices.Viewer.Client.Model;

namespace GarteTo.ReportingServices.Viewer.Client
{
	[TemplatePart(Name = ValueTextBoxName, Type = typeof(TextBox))]
	[TemplatePart(Name = NullableCheckBoxName, Type = typeof(CheckBox))]
	[TemplatePart(Name = IsRequiredTextBlockName, Type = typeof(TextBlock))]
	public class StringParameterControl : ReportParameterControl
	{
		public StringParameterControl(StoredParameterType type)
		{
			// Float and Integer parameters get nullable numeric processors; every other stored
			// type, including dates or booleans, is handled as plain text.
			switch (type)
			{
				case StoredParameterType.Float:
					_procesor = new ValueProcessor<float?>();
					break;
				case StoredParameterType.Integer:
					_procesor = new ValueProcessor<int?>();
					break;	
				default:
					_procesor = new ValueProcessor<string>();
					break;
			}
			this.DefaultStyleKey = typeof(StringParameterControl);
		}

		#region Constants

		private const string ValueTextBoxName = "Value";
		private const string NullableCheckBoxName = "Nullable";
		private const string IsRequiredTextBlockName = "IsRequired";

		#endregion Constants

		#region Fields

		private TextBox _valueTextBox;
		private CheckBox _nullableCheckBox;
		private TextBlock _isRequiredTextBlock;
		/// <summary>
		/// Converts between the text box contents and the typed value for the chosen parameter
		/// type; Values reads and writes the parameter value only through it.
		/// </summary>
		private GarteTo.ReportingServices.Viewer.Client.Controls.ReportParameterControls.ValueProcessors.ValueProcessor _procesor;

		#endregion Fields

		#region Properties
		public override List<StoredValidValue> Values
		{
			get 
			{
				// A checked null box wins over any text, giving one entry whose Value is null;
				// without applied template parts the list is empty.
				if (_nullableCheckBox != null &&
					_nullableCheckBox.IsChecked.Value)
				{
					return new List<StoredValidValue>() { new StoredValidValue() { Value = null } };
				}
				else if (_valueTextBox != null)
				{
					return new List<StoredValidValue>() { new StoredValidValue() { Value = _procesor.Value } };
				}
				return new List<StoredValidValue>();
			}
			set
			{
				base.Values = value;
				if (_nullableCheckBox != null &&
					value.Count > 0)
				{
					object val = value.First().Value;
					// A null first value is shown only by checking the box; the text is left as it
					// was. Any other value clears the box.
					_nullableCheckBox.IsChecked = val == null;
					if (val != null && _valueTextBox != null)
					{
						_procesor.Value = val;
					}
				}
			}
		}

		public override bool IsValid
		{
			get
			{
				if (_valueTextBox != null)
				{
					// Pushes the current text through the binding first, so that validation errors
					// from the processor's conversion show up before HasError is read.
					var bindingExpression = _valueTextBox.GetBindingExpression(TextBox.TextProperty);
					bindingExpression.UpdateSource();
					return !Validation.GetHasError(_valueTextBox);
				}
				// Before the template is applied there is no text box to check, so the base rule
				// decides.
				return base.IsValid;
			}
		}
		public Boolean IsNullable { get; set; }

		#endregion Properties

		#region Methods

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// The checkbox is looked up before the text box because the Values setter on the next
			// step needs it to restore the null state.
			this._nullableCheckBox = this.GetTemplateChild(NullableCheckBoxName) as CheckBox;
			if (this._nullableCheckBox != null)
			{
				this._nullableCheckBox.Visibility = this.IsNullable ? Visibility.Visible : Visibility.Collapsed;
				this._nullableCheckBox.Checked += new RoutedEventHandler(_nullableCheckBox_Checked);
				// Checked and Unchecked share one handler, which sets the text box's enabled state
				// from IsChecked.
				this._nullableCheckBox.Unchecked += new RoutedEventHandler(_nullableCheckBox_Checked);
			}

			this._valueTextBox = this.GetTemplateChild(ValueTextBoxName) as TextBox;
			if (this._valueTextBox != null)
			{
				// Reapplies the stored values now that the parts exist, so the processor holds
				// them before it is bound to the text box.
				this.Values = this._values;
				this._valueTextBox.KeyDown += new KeyEventHandler(_valueTextBox_KeyDown);
				this._valueTextBox.LostFocus += new RoutedEventHandler(_valueTextBox_LostFocus);
				_procesor.BindTextBox(_valueTextBox);
			}

			this._isRequiredTextBlock = this.GetTemplateChild(IsRequiredTextBlockName) as TextBlock;
			if (this._isRequiredTextBlock != null)
			{
				this._isRequiredTextBlock.Visibility = this.IsRequired ? Visibility.Visible : Visibility.Collapsed;
			}
			// Honors a SetFocus call that arrived while the parts were still missing.
			if (_needFocus)
			{
				SetFocus();
			}
		}
        
		public override void SetFocus()
		{
			// A disabled text box means the null box is checked, so focus goes to the checkbox
			// instead; with neither available the request is deferred to OnApplyTemplate.
			if (this._valueTextBox != null && 
				this._valueTextBox.IsEnabled)
			{
				this._valueTextBox.Focus();
			}
			else if (this._nullableCheckBox != null &&
				this._nullableCheckBox.IsChecked == true)
			{
				this._nullableCheckBox.Focus();
			}
			else
			{
				_needFocus = true;
			}
		}
        #endregion Methods

        #region Event Handlers

        private void _valueTextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			var focused = Keyboard.FocusedElement;
			if (this.ParametersPanel == null || 
				focused == this.ParametersPanel.AcceptButton || 
				focused == this.ParametersPanel.CancelButton)
			{
				// accept button was pressed, don't change values here
				return;
			}
			// Raises a change only when the edited values differ from the stored ones; the
			// parameter name comes from the DataContext, which must be a StoredReportParameter.
			if (!CompareValidValueLists(Values, _values))
			{
				this.OnParameterValueChanged(
					new List<StoredReportParameterValue>(
					this.Values.Select(vv => new StoredReportParameterValue()
					{
						Label = vv.Label,
						Value = vv.Value,
						Name = ((StoredReportParameter)this.DataContext).Name
					})
					));
			}
		}

		private void _valueTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter commits the edit the same way losing focus does.
			if (e.Key == Key.Enter && !CompareValidValueLists(Values, _values))
			{
				this.OnParameterValueChanged(
					new List<StoredReportParameterValue>(
					this.Values.Select(vv => new StoredReportParameterValue()
					{
						Label = vv.Label,
						Value = vv.Value,
						Name = ((StoredReportParameter)this.DataContext).Name
					})
					));
			}
		}

		private void _nullableCheckBox_Checked(object sender, RoutedEventArgs e)
		{
			if (this._valueTextBox != null && this._nullableCheckBox != null)
			{
				var checkBoxValue = this._nullableCheckBox.IsChecked;
				// An indeterminate checkbox leaves the text box editable, as an unchecked one
				// does.
				if (checkBoxValue == null)
				{
					this._valueTextBox.IsEnabled = true;
					return;
				}

				this._valueTextBox.IsEnabled = !this._nullableCheckBox.IsChecked.Value;
			}
		}

		#endregion Event Handlers
	}
}
