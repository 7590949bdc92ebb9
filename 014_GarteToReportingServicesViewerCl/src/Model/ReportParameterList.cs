/*
 * A list of StoredReportParameter objects with a string indexer for lookup by parameter name and a
 * factory that copies from a plain list.
 */
using System.Collections.Generic;

namespace GarteTo.ReportingServices.Viewer.Client.Model
{
    public class ReportParameterList : List<StoredReportParameter>
    {
        public StoredReportParameter this[string name] { get { return this.GetParameterByName(name); } }

        /// <summary>
        /// The name match is an ordinal, case-sensitive string equality; the first match wins, and
        /// a missing name gives null instead of an exception.
        /// </summary>
        StoredReportParameter GetParameterByName(string name)
        {
            foreach (var item in this)
            {
                if (item.Name == name)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// The items are shared with the source rather than cloned, so changing a parameter through
        /// either list is seen in both.
        /// </summary>
        public static ReportParameterList CreateFromList(List<StoredReportParameter> source)
        {
            ReportParameterList result = new ReportParameterList();
            foreach (var item in source)
            {
                result.Add(item);
            }
            return result;
        }
    }

}
