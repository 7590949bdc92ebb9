using System.Collections.Generic;

namespace GarteTo.WinRT.Viewer.Model
{
    ///<summary>
    /// Represents a request parameter of report document
    ///</summary>
    public class Parameter
    {
        ///<summary>
        /// Name of parameter
        ///</summary>
        public string Name { get; set; }

        ///<summary>
        /// Value of parameter
        ///</summary>
        public object Value { get; set; }
    }

    ///<summary>
    /// Tyoed list of parameters, containts some additional functional for working with parameters
    ///</summary>
    public class ParameterList : List<Parameter>
    {
        /// <summary>
        /// Accessor to parameter by its name
        /// </summary>
        /// <param name="name">Name of requested parameter.</param>
        /// <returns>Null if not found.</returns>
        public Parameter this[string name]
        {
            // Returns the first parameter whose name matches. The match uses ordinal,
            // case-sensitive string equality. Returns null when no name matches, and later
            // duplicates are never reached.
            get { return GetParameterByName(name); }
        }

        /// <summary>
        /// Metnod fo requesting parameter by its name
        /// </summary>
        /// <param name="name">Name of requested parameter.</param>
        private Parameter GetParameterByName(string name)
        {
            foreach (var param in this)
            {
                if (param.Name == name)
                {
                    return param;
                }
            }
            return null;
        }

        /// <summary>
        /// Create parameter list from existing List of Parameter instances.
        /// </summary>
        public static ParameterList CreateFromList(List<Parameter> source)
        {
            // Only the references are copied into the new list, so the same Parameter objects are
            // shared with source. A null source throws when enumerated.
            ParameterList pl = new ParameterList();
            foreach (var parameter in source)
            {
                pl.Add(parameter);
            }
            return pl;
        }
    }
}
