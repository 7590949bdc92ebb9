/*
 * Event data carrying the full new value list for a changed report parameter; the list is set once
 * in the constructor and is read-only outside.
 */
using System;
using System.Collections.Generic;

using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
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
