/*
 * A list of Parameter items that can also be looked up by name, and built by copying an existing
 * list.
 */
using System.Collections.Generic;

namespace GarteTo.ReportingServices.Viewer.Client.Model
{
    public class ParameterList : List<Parameter>
    {
        public Parameter this[string name] { get { return this.GetParameterByName(name); } }

        /// <summary>
        /// Scans in order and returns the first item whose Name equals the given name exactly, or
        /// null if none does; a duplicate name after the first is never returned.
        /// </summary>
        Parameter GetParameterByName(string name)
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
        /// Copies the items one by one into a new list; a null source throws from the foreach.
        /// </summary>
        public static ParameterList CreateFromList(List<Parameter> source)
        {
            ParameterList result = new ParameterList();
            foreach (var item in source)
            {
                result.Add(item);
            }
            return result;
        }
    }
}
