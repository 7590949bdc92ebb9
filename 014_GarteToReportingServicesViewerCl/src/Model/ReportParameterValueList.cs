/*
 * A list of StoredReportParameterValue objects that can be looked up by Name and built from a
 * plain list; these are the values that are converted back for the service.
 */
using System.Collections.Generic;

namespace GarteTo.ReportingServices.Viewer.Client.Model
{
    public class ReportParameterValueList : List<StoredReportParameterValue>
    {
        public StoredReportParameterValue this[string name] { get { return this.GetParameterByName(name); } }

        /// <summary>
        /// A linear search, so each lookup costs time in proportion to the count. It returns the
        /// first value whose Name matches exactly, or null.
        /// </summary>
        StoredReportParameterValue GetParameterByName(string name)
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
        /// The new list holds the same objects as the source; a null source throws from the
        /// foreach.
        /// </summary>
        public static ReportParameterValueList CreateFromList(List<StoredReportParameterValue> source)
        {
            ReportParameterValueList result = new ReportParameterValueList();
            foreach (var item in source)
            {
                result.Add(item);
            }
            return result;
        }
    }

}
