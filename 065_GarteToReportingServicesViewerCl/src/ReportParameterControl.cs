/*
 * Base for report parameter editors, holding the prompt text, the current valid values and a
 * required flag. Subclasses notify listeners of a new value through OnParameterValueChanged. It
 * also gives subclasses a value-based comparison of two valid-value lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public abstract class ReportParameterControl : BaseParameterControl
    {
        #region Static members
        
        public static readonly DependencyProperty PromptTextProperty =
            DependencyProperty.Register("PromptText", typeof(string), typeof(ReportParameterControl), null);

        #endregion

        #region Fields

        protected List<ReportService.ValidValue> _values = new List<ReportService.ValidValue>();

        #endregion

        #region Events

        public EventHandler<ParameterValueChangedEventArgs> ParameterValueChanged;

        #endregion

        #region Properties

        public string PromptText
        {
            get { return (string)GetValue(PromptTextProperty); }
            set { SetValue(PromptTextProperty, value); }
        }

        public virtual List<ReportService.ValidValue> Values
        {
            get { return _values; }
            set { _values = value; }
        }

        public virtual bool IsRequired { get; set; }

        #endregion

        public void OnParameterValueChanged(List<ReportService.ReportParameterValue> parameterValues)
        {
            // Fires only when a handler is attached; with none, the values are dropped.
            if (ParameterValueChanged != null)
            {
                ParameterValueChanged(this, new ParameterValueChangedEventArgs(parameterValues));
            }
        }

        /// <summary>
        /// Compares by Value only and ignores Label. The result is true when the counts match and
        /// each x value occurs somewhere in yList. Duplicates are not matched one-to-one, so x =
        /// [a, a, b] and y = [a, b, b] compare equal.
        /// </summary>
        protected bool CompareValidValueLists(List<ReportService.ValidValue> xList, List<ReportService.ValidValue> yList)
        {
            if (xList.Count != yList.Count)
            {
                return false;
            }
            foreach (ReportService.ValidValue xVV in xList)
            {
                ReportService.ValidValue tempvv = xVV;
                // Item with same value doesn't exist in yList
                if (yList.Count(vv => vv.Value == tempvv.Value) == 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
