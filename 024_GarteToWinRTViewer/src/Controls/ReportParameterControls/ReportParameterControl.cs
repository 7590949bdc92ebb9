using System.Collections.Generic;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Controls.ReportParameterControls
{
	/// <summary>
	/// A report parameter's control: its prompt, whether it is required, and for a nullable
	/// parameter the "null" check box that sets the value to null while it is ticked.
	/// </summary>
	[TemplatePart(Name = NullCheckBoxName, Type = typeof(CheckBox))]
	public abstract class ReportParameterControl : BaseParameterControl
	{
		private const string NullCheckBoxName = "NullCheckBox";

		public static readonly DependencyProperty PromptTextProperty =
			DependencyProperty.Register("PromptText", typeof(string), typeof(ReportParameterControl), new PropertyMetadata(null));

		public static readonly DependencyProperty IsRequiredProperty =
			DependencyProperty.Register("IsRequired", typeof(bool), typeof(ReportParameterControl), new PropertyMetadata(false));

		public static readonly DependencyProperty IsNullableProperty =
			DependencyProperty.Register("IsNullable", typeof(bool), typeof(ReportParameterControl), new PropertyMetadata(false, OnIsNullablePropertyChanged));

		private CheckBox _nullCheckBox;
		private bool _isShowing;

		public string PromptText
		{
			get { return (string)GetValue(PromptTextProperty); }
			set { SetValue(PromptTextProperty, value); }
		}

		public bool IsRequired
		{
			get { return (bool)GetValue(IsRequiredProperty); }
			set { SetValue(IsRequiredProperty, value); }
		}

		public bool IsNullable
		{
			get { return (bool)GetValue(IsNullableProperty); }
			set { SetValue(IsNullableProperty, value); }
		}

		protected override void OnApplyTemplate()
		{
			if (_nullCheckBox != null)
			{
				_nullCheckBox.Checked -= OnNullCheckBoxChanged;
				_nullCheckBox.Unchecked -= OnNullCheckBoxChanged;
			}
			base.OnApplyTemplate();
			_nullCheckBox = GetTemplateChild(NullCheckBoxName) as CheckBox;
			if (_nullCheckBox != null)
			{
				_nullCheckBox.Checked += OnNullCheckBoxChanged;
				_nullCheckBox.Unchecked += OnNullCheckBoxChanged;
			}
			ApplyTemplateParts();
			UpdateNullCheckBox();
			ShowValues(Values);
		}

		/// <summary>
		/// Looks up and hooks the input parts of the template.
		/// </summary>
		protected abstract void ApplyTemplateParts();

		/// <summary>
		/// The values the input shows now.
		/// </summary>
		protected abstract List<ValidValue> ReadValues();

		/// <summary>
		/// Puts the values into the input.
		/// </summary>
		protected abstract void ShowInputValues(List<ValidValue> values);

		/// <summary>
		/// Enables or disables the input; it is disabled while the value is null.
		/// </summary>
		protected abstract void EnableInput(bool isEnabled);

		/// <summary>
		/// Called by the input on each edit.
		/// </summary>
		protected void OnInputChanged()
		{
			if (_isShowing)
				return;
			ChangeValues(IsNullChecked ? new List<ValidValue> { new ValidValue() } : ReadValues());
		}

		protected override void ShowValues(List<ValidValue> values)
		{
			_isShowing = true;
			var isNull = IsNullable && values.Count > 0 && values.All(v => v == null || v.Value == null);
			if (_nullCheckBox != null)
				_nullCheckBox.IsChecked = isNull;
			EnableInput(!isNull);
			if (!isNull)
				ShowInputValues(values.Where(v => v != null).ToList());
			_isShowing = false;
		}

		private bool IsNullChecked
		{
			get { return IsNullable && _nullCheckBox != null && _nullCheckBox.IsChecked == true; }
		}

		private void OnNullCheckBoxChanged(object sender, RoutedEventArgs e)
		{
			EnableInput(!IsNullChecked);
			OnInputChanged();
		}

		private static void OnIsNullablePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ReportParameterControl)d).UpdateNullCheckBox();
		}

		private void UpdateNullCheckBox()
		{
			if (_nullCheckBox != null)
				_nullCheckBox.Visibility = IsNullable ? Visibility.Visible : Visibility.Collapsed;
		}
	}
}
