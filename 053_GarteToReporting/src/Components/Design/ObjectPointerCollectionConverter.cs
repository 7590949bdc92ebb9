/*
 * Converts an ObjectPointerCollection for the designer: to a fixed "Objects" label for display in
 * the property grid, and to an InstanceDescriptor that lets code serialization recreate the
 * collection through its constructor taking parallel string[] and object[] arrays.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace GarteTo.Reporting.Components.Design
{
    internal class ObjectPointerCollectionConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
        {
            if (type == typeof(InstanceDescriptor))
            {
                return true;
            }
            if (type == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, type);
        }

        public override object ConvertTo(ITypeDescriptorContext context, 
            CultureInfo culture, object value, Type destinationType)
        {
            // Cast before the destination check, so value must be an ObjectPointerCollection or
            // null for every destination type.
            ObjectPointerCollection editValue = (ObjectPointerCollection)value;

            if (destinationType == typeof(string))
            {
                return "Objects";
            }

            if (destinationType == typeof(InstanceDescriptor))
            {
                ConstructorInfo info = typeof(ObjectPointerCollection).GetConstructor(
                    new Type[] { typeof(string[]), typeof(object[]) });

                // Both arrays are sized by Keys.Count and filled in the order Keys enumerates, so
                // keys[i] and objects[i] belong together; e.g. keys "a" and "b" give ["a", "b"]
                // and [collection["a"], collection["b"]].
                string[] keys = new string[editValue.Keys.Count];
                object[] objects = new object[editValue.Keys.Count];

                int count = 0;

                foreach (string key in editValue.Keys)
                {
                    keys[count] = key;
                    objects[count] = editValue[key];
                    count++;
                }

                InstanceDescriptor descriptor = new InstanceDescriptor(
                    info, new object[] { keys, objects });

                return descriptor;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
