/*
 * Description attribute that copies the description of a named property on another type. It reads
 * it again each time Description is asked for, and gives an empty string when none is declared.
 */
using System;
using System.ComponentModel;

namespace GarteTo.Reporting.MSChart.Design
{
    class LinkedDescriptionAttribute : DescriptionAttribute
    {
        public LinkedDescriptionAttribute(Type baseType, string propertyName)
            :base(GetDescriptionAttribute(baseType, propertyName))
        {
            _baseType = baseType;
            _propertyName = propertyName;
        }

        Type _baseType;
        string _propertyName;

        public override string Description
        {
            get
            {
                return GetDescriptionAttribute(_baseType,_propertyName);
            }
        }

        private static string GetDescriptionAttribute(Type source, string propertyName)
        {
            // Only attributes declared directly on that property are read, because inherit is
            // false, and the first one found is used.
            object[] obj = source.GetProperty(propertyName).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (obj.Length > 0)
                return (obj[0] as DescriptionAttribute).Description;
            return "";
        }
    }
}
