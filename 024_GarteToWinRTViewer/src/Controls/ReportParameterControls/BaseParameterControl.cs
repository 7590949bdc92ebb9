using System;
using System.Collections.Generic;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.Managing;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Controls.ReportParameterControls
{
	/// <summary>
	/// Base of the controls in a parameters panel. Values holds what the control shows; an edit
	/// replaces it and raises ParameterValueChanged and DependencyParameterValueChanged with the
	/// values named after the control (a control with no value sends its name with a null value).
	/// </summary>
	public abstract class BaseParameterControl : Control
	{
		public static readonly DependencyProperty ParametersPanelProperty =
			DependencyProperty.Register("ParametersPanel", typeof(ParametersPanel), typeof(BaseParameterControl), new PropertyMetadata(null));

		public static readonly DependencyProperty ValuesProperty =
			DependencyProperty.Register("Values", typeof(List<ValidValue>), typeof(BaseParameterControl), new PropertyMetadata(null, OnValuesPropertyChanged));

		public static readonly DependencyProperty ValueIsInvalidProperty =
			DependencyProperty.Register("ValueIsInvalid", typeof(bool), typeof(BaseParameterControl), new PropertyMetadata(false));

		public static readonly DependencyProperty ValidationErrorTextProperty =
			DependencyProperty.Register("ValidationErrorText", typeof(string), typeof(BaseParameterControl), new PropertyMetadata(null));

		private bool _isChangingValues;

		protected BaseParameterControl()
		{
			Values = new List<ValidValue>();
		}

		/// <summary>
		/// Gets or sets the panel the control is in.
		/// </summary>
		public ParametersPanel ParametersPanel
		{
			get { return (ParametersPanel)GetValue(ParametersPanelProperty); }
			set { SetValue(ParametersPanelProperty, value); }
		}

		/// <summary>
		/// Gets or sets the values shown; setting them from outside shows them without raising the
		/// change events.
		/// </summary>
		public List<ValidValue> Values
		{
			get { return (List<ValidValue>)GetValue(ValuesProperty); }
			set { SetValue(ValuesProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the server found the value invalid.
		/// </summary>
		public bool ValueIsInvalid
		{
			get { return (bool)GetValue(ValueIsInvalidProperty); }
			set { SetValue(ValueIsInvalidProperty, value); }
		}

		public string ValidationErrorText
		{
			get { return (string)GetValue(ValidationErrorTextProperty); }
			set { SetValue(ValidationErrorTextProperty, value); }
		}

		public event EventHandler<ParameterValueChangedEventArgs> ParameterValueChanged;

		/// <summary>
		/// Raised with every change too; the panel listens to it only for parameters others depend
		/// on.
		/// </summary>
		public event EventHandler<ParameterValueChangedEventArgs> DependencyParameterValueChanged;

		/// <summary>
		/// Moves the focus to the control's input.
		/// </summary>
		public virtual void SetFocus()
		{
			Focus(FocusState.Programmatic);
		}

		/// <summary>
		/// Takes the values the user entered and tells the panel.
		/// </summary>
		protected void ChangeValues(List<ValidValue> values)
		{
			_isChangingValues = true;
			Values = values;
			_isChangingValues = false;

			var list = values.Select(v => new ReportParameterValue { Name = Name, Label = v.Label, Value = v.Value }).ToList();
			if (list.Count == 0)
				list.Add(new ReportParameterValue { Name = Name });
			var e = new ParameterValueChangedEventArgs(list);
			var handler = ParameterValueChanged;
			if (handler != null)
				handler(this, e);
			var dependencyHandler = DependencyParameterValueChanged;
			if (dependencyHandler != null)
				dependencyHandler(this, e);
		}

		/// <summary>
		/// Puts values set from outside into the control's input.
		/// </summary>
		protected virtual void ShowValues(List<ValidValue> values)
		{
		}

		private static void OnValuesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (BaseParameterControl)d;
			if (control._isChangingValues)
				return;
			if (e.NewValue == null)
			{
				control.Values = new List<ValidValue>();
				return;
			}
			control.ShowValues((List<ValidValue>)e.NewValue);
		}
	}
}
