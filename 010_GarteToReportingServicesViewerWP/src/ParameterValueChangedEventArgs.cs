/*
 * Carries the new list of parameter values, each with name, label and value, set once in the
 * constructor and read-only after that.
 */
using System;
using System.Collections.Generic;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class ParameterValueChangedEventArgs : EventArgs
    {
        public ParameterValueChangedEventArgs(List<ReportParameterValue> newParameterValueList)
        {
            NewParameterValueList = newParameterValueList;
        }

        public List<ReportParameterValue> NewParameterValueList { get; private set; }
    }
}
