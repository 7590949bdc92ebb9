using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// Defines a control that represents a single report parameter.
    /// </summary>
    public abstract class ReportParameterControl : BaseParameterControl
	{
		/// <summary>
		/// The metadata is null, so PromptText defaults to null until it is set.
		/// </summary>
		public static readonly DependencyProperty PromptTextProperty =
			DependencyProperty.Register("PromptText", typeof(string), typeof(ReportParameterControl), null);

        /// <summary>
        /// Occures when a value of the parameter is changed.
        /// </summary>
        public EventHandler<ParameterValueChangedEventArgs> ParameterValueChanged;

		/// <summary>
		/// Gets or sets the text displayed to the user above the editor control.
		/// </summary>
		public string PromptText
		{
			get
			{
				return (string)GetValue(PromptTextProperty);
			}
			set
			{
				SetValue(PromptTextProperty, value);
			}
		}

        /// <summary>
        /// Gets and sets the list of possible values for the report parameter.
        /// </summary>
        /// <remarks>
        /// This is a list of <see cref="ValidValue"/> objects each one of which
        /// has a Label and Value property. The Label is what will presented to
        /// the user to pick from and the Value is the value actually passed to
        /// the underlying report datasource.
        /// </remarks>
        public virtual List<ValidValue> Values
        {
            // Subclasses override this to read the current state of their editors. This getter
            // returns the last list that was assigned.
            get { return _values; }
            set { _values = value; }
        }

        /// <summary>
        /// Gets and sets whether the control allows an empty string an a value,
        /// or must always have a defined value.
        /// </summary>
        public virtual bool IsRequired { get; set; }

        /// <summary>
        /// Raises the ParameterValueChanged event. Used for parameters dependencies.
        /// </summary>
        /// <param name="parameterValues"></param>
        public void OnParameterValueChanged(List<ReportParameterValue> parameterValues)
        {
            // Raised synchronously. When no handler is attached, the change is not reported
            // anywhere.
            if (ParameterValueChanged != null)
            {
                ParameterValueChanged(this, new ParameterValueChangedEventArgs(parameterValues));
            }
        }

        /// <summary>
        /// Compares two values lists.
        /// </summary>
        /// <param name="xList">First list.</param>
        /// <param name="yList">Second list.</param>
        /// <returns>True if lists contains same valid values. Otherwise false.</returns>
        protected bool CompareValidValueLists(List<ValidValue> xList, List<ValidValue> yList)
        {
            // Order and labels are ignored, and only Value is compared. For example, [a, b] and
            // [b, a] are equal.
            if (xList.Count != yList.Count)
                return false;
            foreach (ValidValue vv in xList)
            {
                if (yList.Count(x => x.Value == vv.Value) == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Starts as an empty list, so the first OnApplyTemplate of a subclass never hands null to
        /// the Values setter.
        /// </summary>
        protected List<ValidValue> _values = new List<ValidValue>();
    }
}
