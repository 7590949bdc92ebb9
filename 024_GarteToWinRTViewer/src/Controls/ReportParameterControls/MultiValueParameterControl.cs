using System;
using System.Collections.Generic;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Controls.ReportParameterControls
{
	/// <summary>
	/// A text box for a multi-value parameter without a list of valid values: the values are typed
	/// with ", " between them, as HelpText tells.
	/// </summary>
	[TemplatePart(Name = ValueTextBoxName, Type = typeof(TextBox))]
	public class MultiValueParameterControl : ReportParameterControl
	{
		private const string ValueTextBoxName = "ValueTextBox";
		private const string Separator = ", ";

		public static readonly DependencyProperty HelpTextProperty =
			DependencyProperty.Register("HelpText", typeof(string), typeof(MultiValueParameterControl), new PropertyMetadata(null));

		private TextBox _valueTextBox;

		public MultiValueParameterControl()
		{
			DefaultStyleKey = typeof(MultiValueParameterControl);
		}

		public string HelpText
		{
			get { return (string)GetValue(HelpTextProperty); }
			set { SetValue(HelpTextProperty, value); }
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
		}

		/// <summary>
		/// "a, b" gives the values a and b; an empty text gives one empty value.
		/// </summary>
		protected override List<ValidValue> ReadValues()
		{
			var text = _valueTextBox != null ? _valueTextBox.Text : string.Empty;
			return text.Split(new[] { Separator.Trim() }, StringSplitOptions.None)
				.Select(v => v.Trim())
				.Select(v => new ValidValue { Label = v, Value = v })
				.ToList();
		}

		protected override void ShowInputValues(List<ValidValue> values)
		{
			if (_valueTextBox != null)
				_valueTextBox.Text = string.Join(Separator, values.Select(v => v.Value));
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
	}
}
