/*
 * Marks a class with the name of one of its properties, which holds the item's display name. That
 * property is then read or written by reflection on any object whose own type carries the
 * attribute. Each static helper first looks up the attribute. For an unmarked item, GetItemName
 * returns null, SetItemName writes nothing and IsSupported returns false.
 */
using System;
using System.Reflection;

namespace GarteTo.Framework.Windows.Forms.Design
{
    public class CollectionItemNameAttribute : Attribute
    {
        private string _propertyName;

        /// <summary>
        /// Creates new attribute.
        /// </summary>
        public CollectionItemNameAttribute(string propertyName)
        {
            _propertyName = propertyName;
        }

        private static CollectionItemNameAttribute GetValue(object item)
        {
            // With inherit false, only an attribute declared on the item's runtime type counts,
            // not one on a base class.
            object[] attributes = item.GetType().GetCustomAttributes(typeof(CollectionItemNameAttribute), false);
            if (attributes.Length > 0)
            {
                return attributes[0] as CollectionItemNameAttribute;
            }
            return null;
        }

        public static string GetItemName(object item)
        {
            CollectionItemNameAttribute attribute = GetValue(item);
            if (attribute == null)
            {
                return null;
            }
            // The named property must exist as a public property and hold a non-null value, since
            // its value is read and then converted with ToString.
            return item.GetType().GetProperty(attribute._propertyName).GetValue(item, null).ToString();
        }

        public static void SetItemName(object item, string value)
        {
            CollectionItemNameAttribute attribute = GetValue(item);
            if (attribute != null)
            {
                item.GetType().GetProperty(attribute._propertyName).SetValue(item, value, null);
            }
        }

        public static bool IsSupported(object item)
        {
            return (GetValue(item) != null);
        }
    }
}
