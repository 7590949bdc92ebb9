/*
 * An attribute that attaches a specific name string to an enum member, with a lookup from an enum
 * value to its attribute.
 */
using System;
using System.Reflection;

namespace GarteTo.ReportingServices.Viewer.Client.Utils
{
    [AttributeUsage(AttributeTargets.Field)]
    class SpecificNameAttribute : Attribute
    {
        public SpecificNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public static SpecificNameAttribute GetAttribute(object value)
        {
            // The enum value is turned into its member name and then into its public static field.
            // A value that is not an enum makes Enum.GetName throw, and an undefined value gives a
            // null name, which makes GetField throw.
            FieldInfo field = value.GetType().GetField(System.Enum.GetName(value.GetType(), value), BindingFlags.Public | BindingFlags.Static);
            if (field != null)
            {
                var attributes = field.GetCustomAttributes(typeof(SpecificNameAttribute), false);

                // Only exactly one attribute counts. Since AllowMultiple is not set, a field
                // cannot carry more than one, so only zero or one occurs.
                if (attributes.Length == 1)
                {
                    return attributes[0] as SpecificNameAttribute;
                }
            }

            return null;
        }
    }
}
