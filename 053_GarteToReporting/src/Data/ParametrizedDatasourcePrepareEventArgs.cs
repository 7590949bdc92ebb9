/*
 * Event data carrying a DatasourceParametersCollection; Parameters returns the same instance the
 * constructor received, so handlers work on the caller's collection, not a copy.
 */
using System;


namespace GarteTo.Reporting.Data
{
    public class ParametrizedDatasourcePrepareEventArgs : EventArgs
    {
        private DatasourceParametersCollection parameters;

        public ParametrizedDatasourcePrepareEventArgs(DatasourceParametersCollection parameters)
        {
            this.parameters = parameters;
        }

        public DatasourceParametersCollection Parameters
        {
            get
            {
                return this.parameters;
            }
        }
    }
}
