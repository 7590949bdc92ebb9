/*
 * Tags a property, including one inherited by subclasses, with an export option name that is given
 * once in the constructor and then exposed read-only.
 */
using System;

namespace GarteTo.Reporting.Export.Attribute
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class ExportOptionAttribute : System.Attribute
    {
        private string _name;

        public ExportOptionAttribute(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }
    }
}
