/*
 * Event data carrying the new list of report parameter values when parameters change.
 */
using System;
using System.Collections.Generic;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Managing
{
    public class ParameterValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Stores the given list reference, not a copy, so later edits to that list show through
        /// this property.
        /// </summary>
        public ParameterValueChangedEventArgs(List<ReportParameterValue> newParameterValueList)
        {
            NewParameterValueList = newParameterValueList;
        }

        public List<ReportParameterValue> NewParameterValueList
        {
            get;
            // The private setter means the list reference can be set only through the constructor.
            private set;
        }
    }
}
