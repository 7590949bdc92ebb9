/*
 * Lets an enum field carry a custom name. GetAttribute finds the public static field matching the
 * value's name and returns its single SpecificNameAttribute, or null otherwise.
 * ExportFormatExtensions.GetName uses this and falls back to the lower-case enum name when null is
 * returned.
 */
using System;
using System.Reflection;

namespace GarteTo.ReportingServices.Viewer.WPF.Utils
{
    [AttributeUsageAttribute(AttributeTargets.Field)]
    internal class SpecificNameAttribute : Attribute
    {
        public SpecificNameAttribute(string name)
        {
            Name = name;
        }

        public string Name
        {
            get;
            private set;
        }

        public static SpecificNameAttribute GetAttribute(object value)
        {
            // The value must be an enum, because Enum.GetName rejects any other type with an
            // ArgumentException.
            FieldInfo fi = value.GetType().GetField(Enum.GetName(value.GetType(), value), BindingFlags.Public | BindingFlags.Static);

            if (fi != null)
            {
                object[] vals = fi.GetCustomAttributes(typeof(SpecificNameAttribute), false);
                if (vals.Length == 1)
                {
                    return (vals[0] as SpecificNameAttribute);
                }
            }

            return null;
        }
    }
}
