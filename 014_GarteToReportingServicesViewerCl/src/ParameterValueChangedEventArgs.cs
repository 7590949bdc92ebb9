/*
 * Event data that carries a list of new report parameter values, set once in the constructor and
 * read-only to other code.
 */
namespace GarteTo.ReportingServices.Viewer.Client {
    using System;
    using System.Collections.Generic;

    using Model;

    public class ParameterValueChangedEventArgs : EventArgs {
        public ParameterValueChangedEventArgs(List<StoredReportParameterValue> newParameterValueList) {
            NewParameterValueList = newParameterValueList;
        }

        public List<StoredReportParameterValue> NewParameterValueList { get; private set; }
    }
}
