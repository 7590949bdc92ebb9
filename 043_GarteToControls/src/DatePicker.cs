namespace GarteTo.Controls
{
	using System;
	using System.Globalization;
	using Windows.UI.Xaml;
	using Windows.UI.Xaml.Data;

	/// <summary>
	/// Shows a date as text and picks it from a <see cref="Calendar"/> in the drop-down. DateString
	/// is Date written with DateFormat in the current culture. With AutoClose the drop-down closes
	/// once a date is picked.
	/// </summary>
	public class DatePicker : DropDownPickerBase
	{
		/// <summary>
		/// The Today default is read once, when the property is registered, so it is the date the
		/// type was first used, not the date each picker is created.
		/// </summary>
		public static readonly DependencyProperty DateProperty = DependencyProperty.Register(
			"Date", typeof(DateTime), typeof(DatePicker), new PropertyMetadata(DateTime.Today, OnDatePropertyChanged));

		/// <summary>
		/// Shares the change callback so a new format rewrites DateString. Only Date changes raise
		/// DateChanged.
		/// </summary>
		public static readonly DependencyProperty DateFormatProperty = DependencyProperty.Register(
			"DateFormat", typeof(string), typeof(DatePicker), new PropertyMetadata("d", OnDatePropertyChanged));

		public static readonly DependencyProperty DateStringProperty = DependencyProperty.Register(
			"DateString", typeof(string), typeof(DatePicker), new PropertyMetadata(null));

		public static readonly DependencyProperty CalendarStyleProperty = DependencyProperty.Register(
			"CalendarStyle", typeof(Style), typeof(DatePicker), new PropertyMetadata(null));

		public static readonly DependencyProperty AutoCloseProperty = DependencyProperty.Register(
			"AutoClose", typeof(bool), typeof(DatePicker), new PropertyMetadata(true));

		public DatePicker()
		{
			// A default value does not run the change callback, so without this call DateString
			// would stay null until the first change.
			UpdateDateString();
		}

		public DateTime Date
		{
			get { return (DateTime)GetValue(DateProperty); }
			set { SetValue(DateProperty, value); }
		}

		public string DateFormat
		{
			get { return (string)GetValue(DateFormatProperty); }
			set { SetValue(DateFormatProperty, value); }
		}

		/// <summary>
		/// Gets the date as shown.
		/// </summary>
		public string DateString
		{
			get { return (string)GetValue(DateStringProperty); }
			private set { SetValue(DateStringProperty, value); }
		}

		public Style CalendarStyle
		{
			get { return (Style)GetValue(CalendarStyleProperty); }
			set { SetValue(CalendarStyleProperty, value); }
		}

		public bool AutoClose
		{
			get { return (bool)GetValue(AutoCloseProperty); }
			set { SetValue(AutoCloseProperty, value); }
		}

		/// <summary>
		/// Occurs when the date has changed.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs<DateTime>> DateChanged;

		private static void OnDatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var picker = (DatePicker)d;
			picker.UpdateDateString();
			if (e.Property == DateProperty)
			{
				var handler = picker.DateChanged;
				if (handler != null)
					handler(picker, new PropertyChangedEventArgs<DateTime>(e.OldValue, e.NewValue));
			}
		}

		private void UpdateDateString()
		{
			// A null or empty format falls back to "d". An invalid format makes ToString throw a
			// FormatException.
			DateString = Date.ToString(string.IsNullOrEmpty(DateFormat) ? "d" : DateFormat, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// A calendar bound both ways to Date.
		/// </summary>
		protected override FrameworkElement GetFlyoutContent()
		{
			// A new calendar is built on every call. The two-way binding writes a pick to Date,
			// whose callback updates DateString and raises DateChanged.
			var calendar = new Calendar();
			if (CalendarStyle != null)
				calendar.Style = CalendarStyle;
			calendar.SetBinding(Calendar.DateProperty, new Binding { Source = this, Path = new PropertyPath("Date"), Mode = BindingMode.TwoWay });
			calendar.DateChanged += OnCalendarDateChanged;
			return calendar;
		}

		private void OnCalendarDateChanged(object sender, PropertyChangedEventArgs<DateTime> e)
		{
			// Closes only an open flyout. With AutoClose false the flyout stays open after a pick.
			if (AutoClose && Flyout != null && Flyout.IsOpen)
				Flyout.IsOpen = false;
		}
	}
}
