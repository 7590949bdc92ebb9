using GarteTo.Framework.Localization;
using System;
using System.ComponentModel;
using System.Globalization;

namespace GarteTo.Reporting.Ralvatix
{
    /// <summary>
    /// Declares the <see cref="EnumConverter"/> that creates culture sensitive enumeration strings used by designers.
    /// </summary>
    internal class LocalaziableEnumTypeConverter : EnumConverter
    {
        /// <summary>
        /// Provides the name of the resource section to use in <see cref="Language.GetString(string,string,string)"/> method.
        /// </summary>
        public const string SectionName = "LocalaziableEnumTypeConverter";
        /// <summary>
        /// Kept so resource keys can be built from the enum's own type name.
        /// </summary>
        private Type _enumType;

        /// <summary>
        /// Initializes a new instance of <see cref="LocalaziableEnumTypeConverter"/> using the provided enumeration type.
        /// </summary>
        /// <param name="type"></param>
        public LocalaziableEnumTypeConverter(Type type)
            : base(type)
        {
            _enumType = type;
        }
        
        /// <inheritdoc/>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            // Only string conversion is offered in either direction; the designer shows and
            // accepts nothing else.
            return destType == typeof(string);
        }

        /// <inheritdoc/>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            // The key is "EnumType.Member", for example "Color.Red", and the member name is the
            // fallback when no translation exists.
            if (Language.LocalizeProperties)
                return Language.CurrentLanguage.GetString(SectionName, 
                    string.Format("{0}.{1}", _enumType.Name, value.ToString()), value.ToString());
            return value.ToString();
        }
        
        /// <inheritdoc/>        
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return srcType == typeof(string);
        }

        /// <inheritdoc/>        
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Throws InvalidCastException if value is not a string.
            var text = (string)value;
            if (Language.LocalizeProperties)
            {
                // Reverse lookup: the first member whose translated text equals the input wins.
                // Otherwise the raw member name is parsed, and Enum.Parse throws on unknown text.
                foreach (var name in Enum.GetNames(_enumType))
                {
                    if (Language.CurrentLanguage.GetString(SectionName, _enumType.Name + "." + name.ToString(), name) == (string)value)
                        return Enum.Parse(_enumType, name);
                }
            }
            return Enum.Parse(_enumType, text);
        }
    }
}
