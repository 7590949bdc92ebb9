/*
 * Two lists, of ReportParameter and of ReportParameterValue, each with a by-name indexer and a
 * CreateFromList factory. The indexer scans in order and returns the first item whose Name equals
 * the given string under ordinal, case-sensitive comparison, or null when none does. The factory
 * builds a new list holding the same item references as the source.
 */
using System.Collections.Generic;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF.Model
{
    public class ReportParameterList : List<ReportParameter>
    {
        public ReportParameter this[string name]
        {
            get { return GetParameterByName(name); }
        }

        /// <summary>
        /// An empty list or a missing name yields null rather than an exception.
        /// </summary>
        private ReportParameter GetParameterByName(string name)
        {
            foreach (ReportParameter parameter in this)
            {
                if (parameter.Name == name)
                    return parameter;
            }
            return null;
        }

        public static ReportParameterList CreateFromList(List<ReportParameter> source)
        {
            ReportParameterList result = new ReportParameterList();
            foreach (ReportParameter rp in source)
            {
                result.Add(rp);
            }
            return result;
        }
    }
    /// <summary>
    /// Mirrors ReportParameterList, but for parameter values.
    /// </summary>
    public class ReportParameterValueList : List<ReportParameterValue>
    {
        public ReportParameterValue this[string name]
        {
            get { return GetParameterByName(name); }
        }

        private ReportParameterValue GetParameterByName(string name)
        {
            foreach (ReportParameterValue parameter in this)
            {
                if (parameter.Name == name)
                    return parameter;
            }
            return null;
        }

        /// <summary>
        /// Copies the item references, not the items, so both lists share the same
        /// ReportParameterValue objects.
        /// </summary>
        public static ReportParameterValueList CreateFromList(List<ReportParameterValue> source)
        {
            ReportParameterValueList result = new ReportParameterValueList();
            foreach (ReportParameterValue rpv in source)
            {
                result.Add(rpv);
            }
            return result;
        }
    }
}
