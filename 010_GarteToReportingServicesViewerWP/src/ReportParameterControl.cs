/*
 * Base for report parameter editors that keep a list of ValidValue entries and publish edits
 * through ParameterValueChanged; subclasses override Values to map it onto their template parts
 * and fall back on _values until those parts exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public abstract class ReportParameterControl : BaseParameterControl
    {
        /// <summary>
        /// A public delegate field rather than an event; OnParameterValueChanged does nothing while
        /// it is null.
        /// </summary>
        public EventHandler<ParameterValueChangedEventArgs> ParameterValueChanged;
        protected List<ValidValue> _values = new List<ValidValue>();

        protected ReportParameterControl()
        {
        }

        public void OnParameterValueChanged(List<ReportParameterValue> parameterValues)
        {
            if (ParameterValueChanged != null)
            {
                ParameterValueChanged(this, new ParameterValueChangedEventArgs(parameterValues));
            }
        }

        // Properties
        public string PromptText
        {
            get
            {
                return (string)this.GetValue(PromptTextProperty);
            }
            set
            {
                this.SetValue(PromptTextProperty, value);
            }
        }

        /// <summary>
        /// Registered without metadata, so PromptText defaults to null.
        /// </summary>
        public static readonly DependencyProperty PromptTextProperty = DependencyProperty.Register("PromptText", typeof(string), typeof(ReportParameterControl), null);


        public virtual List<ValidValue> Values
        {
            get
            {
                return this._values;
            }
            set
            {
                this._values = value;
            }
        }

        public virtual bool IsRequired { get; set; }

        /// <summary>
        /// Equal when counts match and every x value appears somewhere in y by string equality;
        /// duplicates are not tallied, e.g. {A, A} and {A, B} compare equal.
        /// </summary>
        protected bool CompareValidValueLists(List<ValidValue> xList, List<ValidValue> yList)
        {
            if (xList.Count != yList.Count)
                return false;

            foreach (var item in xList)
            {
                if (yList.Count(vv => vv.Value == item.Value) == 0)
                    return false;
            }
            return true;
        }
    }
}
