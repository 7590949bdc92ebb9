/*
 * List of Parameter with lookup by name, plus a factory that puts another list's items into a new
 * ParameterList.
 */
using System.Collections.Generic;

namespace GarteTo.ReportingServices.Viewer.WPF.Model
{
    public class ParameterList : List<Parameter>
    {
        public Parameter this[string name]
        {
            get { return GetParameterByName(name); }
        }

        /// <summary>
        /// Linear, case-sensitive scan that returns the first match or null. With duplicate names,
        /// the first one hides the rest.
        /// </summary>
        private Parameter GetParameterByName(string name)
        {
            foreach (Parameter parameter in this)
            {
                if (parameter.Name == name)
                    return parameter;
            }
            return null;
        }

        public static ParameterList CreateFromList(List<Parameter> source)
        {
            ParameterList result = new ParameterList();
            foreach (Parameter p in source)
            {
                result.Add(p);
            }
            return result;
        }
    }
}
