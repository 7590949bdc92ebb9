/*
 * Carries event data for two cases: filled parameter values, with a validation-error map that
 * handlers can fill, and a received list of report parameters.
 */
using System;
using System.Collections.Generic;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Managing
{
    public class ParametersFilledEventArgs : EventArgs
    {
        private List<ReportParameterValue> _values;
        /// <summary>
        /// Created empty for each instance and returned without a copy, so handlers add their
        /// errors to this same dictionary.
        /// </summary>
        private Dictionary<string, string> _validationErrors = new Dictionary<string, string>();

        public ParametersFilledEventArgs(List<ReportParameterValue> values)
        {
            _values = values;
        }

        public List<ReportParameterValue> Values
        {
            get { return _values; }
        }

        public Dictionary<string, string> ValidationErrors
        {
            get { return _validationErrors; }
        }
    }

    public class ParametersListReceivedEventArgs : EventArgs
    {
        private List<ReportParameter> _parameters;

        public ParametersListReceivedEventArgs(List<ReportParameter> parameters)
        {
            _parameters = parameters;
        }

        public List<ReportParameter> Parameters
        {
            get { return _parameters; }
        }
    }
}
