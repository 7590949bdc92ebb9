// Stand-in for the Silverlight Toolkit's System.Windows.Controls.TimePicker
// (System.Windows.Controls.Input.Toolkit.dll): a control holding a time of day, which its template edits.
using System;

namespace System.Windows.Controls
{
	/// <summary>
	/// Picks a time of day; the date part of Value is kept.
	/// </summary>
	public class TimePicker : Control
	{
		/// <summary>The time picked.</summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(DateTime?), typeof(TimePicker),
			new PropertyMetadata(null, OnValueChanged));

		/// <summary>Raised when Value changes.</summary>
		public event RoutedPropertyChangedEventHandler<DateTime?> ValueChanged;

		/// <summary>The time picked, or null.</summary>
		public DateTime? Value
		{
			get { return (DateTime?)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			TimePicker picker = (TimePicker)d;
			if (picker.ValueChanged != null)
			{
				picker.ValueChanged(picker, new RoutedPropertyChangedEventArgs<DateTime?>((DateTime?)e.OldValue, (DateTime?)e.NewValue));
			}
		}
	}
}
