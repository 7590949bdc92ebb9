/*
 * Holds Parameter objects as a list and adds a read-only string indexer that looks one up by name.
 */
using System.Collections.Generic;
using GarteTo.Reporting.DOM;


namespace GarteTo.Reporting.Data
{
    public class DatasourceParametersCollection : List<Parameter>
    {
        /// <summary>
        /// Linear scan in list order; the first exact name match wins, and null is returned when
        /// none matches.
        /// </summary>
        private Parameter GetByName(string name)
        {
            foreach (Parameter o in this)
                if (o.Name == name)
                    return o;
            return null;
        }

        public Parameter this[string name]
        {
            get
            {
                return this.GetByName(name);
            }
        }
    }
}
