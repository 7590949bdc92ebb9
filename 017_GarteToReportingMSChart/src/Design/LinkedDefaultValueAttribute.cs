/*
 * Default value attribute that borrows its value from the DefaultValue attribute on a named
 * property of another type. It looks the value up again on every read of Value, and gives an empty
 * string when there is none.
 */
using System;
using System.ComponentModel;

namespace GarteTo.Reporting.MSChart.Design
{
    class LinkedDefaultValueAttribute : DefaultValueAttribute
    {
        public LinkedDefaultValueAttribute(Type baseType, string propertyName)
            :base(GetDefaultValueAttribute(baseType, propertyName))
        {
            _baseType = baseType;
            _propertyName = propertyName;
        }

        Type _baseType;
        string _propertyName;

        public override object Value
        {
            get
            {
                return GetDefaultValueAttribute(_baseType,_propertyName);
            }
        }

        private static object GetDefaultValueAttribute(Type source, string propertyName)
        {
            // GetProperty returns null for an unknown name, so a mistyped property name throws
            // here.
            object[] obj = source.GetProperty(propertyName).GetCustomAttributes(typeof(DefaultValueAttribute), false);
            if (obj.Length > 0)
                return (obj[0] as DefaultValueAttribute).Value;
            return "";
        }
    }
}
