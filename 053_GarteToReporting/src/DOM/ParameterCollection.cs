#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using GarteTo.Framework;

using GarteTo.Reporting.DOM.Design;

#endregion

namespace GarteTo.Reporting.DOM
{
    /// <summary>
    /// Represents a collection of parameters.
    /// </summary>
    [Serializable]
    [Editor("GarteTo.Reporting.DOM.Design.DesignerCollectionEditor, GarteTo.Reporting", typeof(UITypeEditor))]
    public class ParameterCollection : CollectionBase
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public ParameterCollection()
        {
        }

        /// <summary>
        /// Adds specified parameter to the collection.
        /// </summary>
        /// <param name="parameter">The parameter to add.</param>
        public void Add(Parameter parameter)
        {
            // Duplicate names are not rejected; lookup by name returns the first match.
            List.Add(parameter);
        }

        /// <summary>
        /// Adds specified parameter to the collection.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="value">The parameter value.</param>
        public void Add(string name, object value)
        {
            Parameter p = new Parameter();
            p.Name = name;
           // A null value leaves whatever default Value the new Parameter already has instead of
           // assigning null.
           if (value!=null)
            {    
                p.Value = value;
            }
            Add(p);
        }

        /// <summary>
        /// Gets the parameter by the specified name.
        /// </summary>
        /// <param name="name">The desirable parameter name.</param>
        public Parameter this[string name]
        {
            get
            {
                // Linear scan in insertion order; the first parameter whose name matches wins.
                foreach(Parameter p in  List)
                {
                    if (p.Name == name)
                        return p;
                }
                // Returns null rather than throwing when no parameter has the name.
                return null;
            }
        }


        /// <summary>
        /// Gets or sets the parameter by the specified index.
        /// </summary>
        /// <param name="index">The desirable parameter index.</param>
        public Parameter this[int index]
        {
            get
            {
                // Throws when the index is out of range; a non-Parameter element added through the
                // IList interface would fail the cast.
                return (Parameter) List[index];
            }
            set
            {
                List[index] = value;
            }
        }
    }

}
