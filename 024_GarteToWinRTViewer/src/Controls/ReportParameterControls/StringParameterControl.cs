using System.Collections.Generic;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Controls.ReportParameterControls
{
	/// <summary>
	/// A text box for a string, integer or float parameter; for numbers it offers the number
	/// keyboard.
	/// </summary>
	[TemplatePart(Name = ValueTextBoxName, Type = typeof(TextBox))]
	public class StringParameterControl : ReportParameterControl
	{
		private const string ValueTextBoxName = "ValueTextBox";

		public static readonly DependencyProperty ParameterTypeProperty =
			DependencyProperty.Register("ParameterType", typeof(ParameterTypeEnum), typeof(StringParameterControl), new PropertyMetadata(ParameterTypeEnum.String, OnParameterTypeChanged));

		private TextBox _valueTextBox;

		public StringParameterControl()
		{
			DefaultStyleKey = typeof(StringParameterControl);
		}

		public ParameterTypeEnum ParameterType
		{
			get { return (ParameterTypeEnum)GetValue(ParameterTypeProperty); }
			set { SetValue(ParameterTypeProperty, value); }
		}

		public override void SetFocus()
		{
			if (_valueTextBox != null)
				_valueTextBox.Focus(FocusState.Programmatic);
			else
				base.SetFocus();
		}

		protected override void ApplyTemplateParts()
		{
			if (_valueTextBox != null)
				_valueTextBox.TextChanged -= OnValueTextChanged;
			_valueTextBox = GetTemplateChild(ValueTextBoxName) as TextBox;
			if (_valueTextBox != null)
				_valueTextBox.TextChanged += OnValueTextChanged;
			// A new template brings a new text box, so the input scope is set again here.
			// OnParameterTypeChanged covers type changes made afterwards.
			UpdateInputScope();
		}

		/// <summary>
		/// Always exactly one value, even for empty text, so an empty box counts as an empty
		/// string, not as no value. Integer and Float text is not checked here.
		/// </summary>
		protected override List<ValidValue> ReadValues()
		{
			var text = _valueTextBox != null ? _valueTextBox.Text : string.Empty;
			return new List<ValidValue> { new ValidValue { Label = text, Value = text } };
		}

		protected override void ShowInputValues(List<ValidValue> values)
		{
			if (_valueTextBox != null)
				_valueTextBox.Text = values.Count > 0 ? values[0].Value ?? string.Empty : string.Empty;
		}

		protected override void EnableInput(bool isEnabled)
		{
			if (_valueTextBox != null)
				_valueTextBox.IsEnabled = isEnabled;
		}

		private void OnValueTextChanged(object sender, TextChangedEventArgs e)
		{
			OnInputChanged();
		}

		private static void OnParameterTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((StringParameterControl)d).UpdateInputScope();
		}

		private void UpdateInputScope()
		{
			// A type set before the template exists is applied later by ApplyTemplateParts.
			if (_valueTextBox == null)
				return;
			var scope = new InputScope();
			scope.Names.Add(new InputScopeName
			{
				NameValue = ParameterType == ParameterTypeEnum.Integer || ParameterType == ParameterTypeEnum.Float
					? InputScopeNameValue.Number
					: InputScopeNameValue.Default
			});
			_valueTextBox.InputScope = scope;
		}
	}
}
