using System;
using System.Collections.Generic;
using System.Globalization;
using Windows.UI.Xaml;
using GarteTo.Controls;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Controls.ReportParameterControls
{
	/// <summary>
	/// A date picker for a date parameter; the value is the date written in the current UI
	/// culture, as the panel writes date defaults.
	/// </summary>
	[TemplatePart(Name = DatePickerName, Type = typeof(DatePicker))]
	public class DateTimeParameterControl : ReportParameterControl
	{
		private const string DatePickerName = "DatePicker";

		private DatePicker _datePicker;

		public DateTimeParameterControl()
		{
			DefaultStyleKey = typeof(DateTimeParameterControl);
		}

		public override void SetFocus()
		{
			if (_datePicker != null)
				_datePicker.Focus(FocusState.Programmatic);
			else
				base.SetFocus();
		}

		protected override void ApplyTemplateParts()
		{
			if (_datePicker != null)
				_datePicker.DateChanged -= OnDateChanged;
			_datePicker = GetTemplateChild(DatePickerName) as DatePicker;
			if (_datePicker != null)
				_datePicker.DateChanged += OnDateChanged;
		}

		/// <summary>
		/// While the picker exists there is always exactly one value, since a date is always set.
		/// The text uses CurrentUICulture, so ShowInputValues must parse with that same culture to
		/// read it back.
		/// </summary>
		protected override List<ValidValue> ReadValues()
		{
			var values = new List<ValidValue>();
			if (_datePicker != null)
			{
				var text = _datePicker.Date.ToString(CultureInfo.CurrentUICulture);
				values.Add(new ValidValue { Label = text, Value = text });
			}
			return values;
		}

		/// <summary>
		/// An empty list, or text that does not parse, leaves the picker's date unchanged rather
		/// than clearing it.
		/// </summary>
		protected override void ShowInputValues(List<ValidValue> values)
		{
			DateTime date;
			if (_datePicker != null && values.Count > 0
				&& DateTime.TryParse(values[0].Value, CultureInfo.CurrentUICulture, DateTimeStyles.None, out date))
				_datePicker.Date = date;
		}

		protected override void EnableInput(bool isEnabled)
		{
			if (_datePicker != null)
				_datePicker.IsEnabled = isEnabled;
		}

		private void OnDateChanged(object sender, PropertyChangedEventArgs<DateTime> e)
		{
			OnInputChanged();
		}
	}
}
