using System;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Controls.ReportParameterControls
{
	/// <summary>
	/// True and false radio buttons for a boolean parameter; the value is "True" or "False", none
	/// while neither is chosen.
	/// </summary>
	[TemplatePart(Name = TrueRadioButtonName, Type = typeof(RadioButton))]
	[TemplatePart(Name = FalseRadioButtonName, Type = typeof(RadioButton))]
	public class BooleanParameterControl : ReportParameterControl
	{
		private const string TrueRadioButtonName = "TrueRadioButton";
		private const string FalseRadioButtonName = "FalseRadioButton";

		private RadioButton _trueRadioButton;
		private RadioButton _falseRadioButton;

		public BooleanParameterControl()
		{
			DefaultStyleKey = typeof(BooleanParameterControl);
		}

		public override void SetFocus()
		{
			if (_trueRadioButton != null)
				_trueRadioButton.Focus(FocusState.Programmatic);
			else
				base.SetFocus();
		}

		protected override void ApplyTemplateParts()
		{
			_trueRadioButton = Take(_trueRadioButton, TrueRadioButtonName);
			_falseRadioButton = Take(_falseRadioButton, FalseRadioButtonName);
		}

		/// <summary>
		/// Moves the Checked handler from the previous template's button to the new one. A
		/// re-applied template never leaves a handler on a discarded button or adds it twice.
		/// Returns null when the template lacks the part.
		/// </summary>
		private RadioButton Take(RadioButton oldButton, string name)
		{
			if (oldButton != null)
				oldButton.Checked -= OnRadioButtonChecked;
			var button = GetTemplateChild(name) as RadioButton;
			if (button != null)
				button.Checked += OnRadioButtonChecked;
			return button;
		}

		protected override List<ValidValue> ReadValues()
		{
			var values = new List<ValidValue>();
			// True is tested first, so it wins if both are checked. With neither checked the list
			// is empty, meaning no value.
			if (_trueRadioButton != null && _trueRadioButton.IsChecked == true)
				values.Add(new ValidValue { Label = bool.TrueString, Value = bool.TrueString });
			else if (_falseRadioButton != null && _falseRadioButton.IsChecked == true)
				values.Add(new ValidValue { Label = bool.FalseString, Value = bool.FalseString });
			return values;
		}

		protected override void ShowInputValues(List<ValidValue> values)
		{
			bool value;
			// A missing or unparsable value leaves both buttons unchecked. bool.Parse runs only
			// after TryParse succeeded, so it cannot throw.
			var known = values.Count > 0 && bool.TryParse(values[0].Value, out value);
			bool isTrue = known && bool.Parse(values[0].Value);
			if (_trueRadioButton != null)
				_trueRadioButton.IsChecked = known && isTrue;
			if (_falseRadioButton != null)
				_falseRadioButton.IsChecked = known && !isTrue;
		}

		protected override void EnableInput(bool isEnabled)
		{
			if (_trueRadioButton != null)
				_trueRadioButton.IsEnabled = isEnabled;
			if (_falseRadioButton != null)
				_falseRadioButton.IsEnabled = isEnabled;
		}

		/// <summary>
		/// Only Checked is handled, so only a button becoming checked raises OnInputChanged.
		/// </summary>
		private void OnRadioButtonChecked(object sender, RoutedEventArgs e)
		{
			OnInputChanged();
		}
	}
}
