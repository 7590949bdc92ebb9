namespace GarteTo.Controls
{
	using System;
	using System.Globalization;
	using Windows.System;
	using Windows.UI.Xaml;
	using Windows.UI.Xaml.Controls;
	using Windows.UI.Xaml.Controls.Primitives;
	using Windows.UI.Xaml.Input;

	/// <summary>
	/// Edits a number between Minimum and Maximum; the up and down buttons and keys step it by
	/// Increment, and typed text is taken when it parses.
	/// </summary>
	[TemplatePart(Name = UpButtonName, Type = typeof(ButtonBase))]
	[TemplatePart(Name = DownButtonName, Type = typeof(ButtonBase))]
	[TemplatePart(Name = TextBoxName, Type = typeof(TextBox))]
	public class NumericUpDown : Control
	{
		private const string UpButtonName = "UpButton";
		private const string DownButtonName = "DownButton";
		private const string TextBoxName = "TextBox";

		/// <summary>
		/// A change of Minimum or Maximum clamps Value into the new range.
		/// </summary>
		public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
			"Minimum", typeof(double), typeof(NumericUpDown), new PropertyMetadata(0.0, OnRangePropertyChanged));

		public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
			"Maximum", typeof(double), typeof(NumericUpDown), new PropertyMetadata(100.0, OnRangePropertyChanged));

		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
			"Value", typeof(double), typeof(NumericUpDown), new PropertyMetadata(0.0, OnValuePropertyChanged));

		public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
			"Increment", typeof(double), typeof(NumericUpDown), new PropertyMetadata(1.0));

		private ButtonBase upButton;
		private ButtonBase downButton;
		private TextBox textBox;

		public NumericUpDown()
		{
			DefaultStyleKey = typeof(NumericUpDown);
		}

		public double Minimum
		{
			get { return (double)GetValue(MinimumProperty); }
			set { SetValue(MinimumProperty, value); }
		}

		public double Maximum
		{
			get { return (double)GetValue(MaximumProperty); }
			set { SetValue(MaximumProperty, value); }
		}

		public double Value
		{
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public double Increment
		{
			get { return (double)GetValue(IncrementProperty); }
			set { SetValue(IncrementProperty, value); }
		}

		/// <summary>
		/// Occurs when the value has changed.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs<double>> ValueChanged;

		protected override void OnApplyTemplate()
		{
			// The old parts are unhooked before the fields are replaced. Otherwise a reapplied
			// template would leave handlers on old parts and subscribe new ones twice.
			if (upButton != null)
				upButton.Click -= OnUpButtonClick;
			if (downButton != null)
				downButton.Click -= OnDownButtonClick;
			if (textBox != null)
				textBox.LostFocus -= OnTextBoxLostFocus;
			base.OnApplyTemplate();
			upButton = GetTemplateChild(UpButtonName) as ButtonBase;
			downButton = GetTemplateChild(DownButtonName) as ButtonBase;
			textBox = GetTemplateChild(TextBoxName) as TextBox;
			if (upButton != null)
				upButton.Click += OnUpButtonClick;
			if (downButton != null)
				downButton.Click += OnDownButtonClick;
			if (textBox != null)
				textBox.LostFocus += OnTextBoxLostFocus;
			// Shows the current value as soon as the text box exists, since Value may have been
			// set before the template.
			UpdateText();
		}

		protected override void OnKeyDown(KeyRoutedEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Key == VirtualKey.Up)
			{
				// Steps go through Value, whose callback clamps: with Value 99.5, Increment 1 and
				// Maximum 100 it ends at 100.
				Value += Increment;
				e.Handled = true;
			}
			else if (e.Key == VirtualKey.Down)
			{
				Value -= Increment;
				e.Handled = true;
			}
			else if (e.Key == VirtualKey.Enter)
			{
				// Enter takes the typed text without waiting for focus to leave. The key is not
				// marked handled.
				TakeText();
			}
		}

		private void OnUpButtonClick(object sender, RoutedEventArgs e)
		{
			Value += Increment;
		}

		private void OnDownButtonClick(object sender, RoutedEventArgs e)
		{
			Value -= Increment;
		}

		private void OnTextBoxLostFocus(object sender, RoutedEventArgs e)
		{
			TakeText();
		}

		/// <summary>
		/// Text that does not parse gives way to the value shown before.
		/// </summary>
		private void TakeText()
		{
			double value;
			// NumberStyles.Float allows sign, decimal point and exponent but no group separators,
			// so "1,000" fails in en-US and the old value comes back.
			if (textBox != null && double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
				Value = value;
			// Always rewrites the text. A failed parse reverts it, and an unchanged value runs no
			// callback that would.
			UpdateText();
		}

		private void UpdateText()
		{
			if (textBox != null)
				textBox.Text = Value.ToString(CultureInfo.CurrentCulture);
		}

		private static void OnRangePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (NumericUpDown)d;
			control.Value = MathHelper.Clamp(control.Value, control.Minimum, control.Maximum);
		}

		private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (NumericUpDown)d;
			var value = (double)e.NewValue;
			var clamped = MathHelper.Clamp(value, control.Minimum, control.Maximum);
			// An out-of-range value is replaced by the clamped one. That nested set runs this
			// callback again, which updates the text and raises ValueChanged, so this call stops
			// here.
			if (clamped != value)
			{
				control.Value = clamped;
				return;
			}
			control.UpdateText();
			var handler = control.ValueChanged;
			if (handler != null)
				handler(control, new PropertyChangedEventArgs<double>(e.OldValue, e.NewValue));
		}
	}
}
