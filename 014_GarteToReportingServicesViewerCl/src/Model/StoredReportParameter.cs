/*
 * Turns a service ReportParameter into a client-side model with typed values. The constructor
 * copies the plain fields and maps the service type onto StoredParameterType by name. The type
 * then drives ParseValue, which turns each valid value and each default value from a string into a
 * bool, DateTime, float, int or string. GetCulture keeps the last CultureInfo it created in static
 * fields, and StoredValidValue and StoredReportParameterValue also use it when they parse or
 * format.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client.Model
{
    public class StoredReportParameter
    {
        /// <summary>
        /// This single-entry cache is shared by every instance and by the other model classes; a
        /// call with a different name replaces it.
        /// </summary>
        static string _cachedCultureName;
        static CultureInfo _cachedCulture;

        public StoredReportParameter(ReportParameter value, string culture)
        {
            AllowBlank = value.AllowBlank;
            Dependencies = value.Dependencies;
            MultiValue = value.MultiValue;
            Name = value.Name;
            Nullable = value.Nullable;
            Prompt = value.Prompt;
            PromptUser = value.PromptUser;
            Type = ConverType(value.Type);
            Visibility = value.Visibility;
            // Type must be set before these two lines, because both conversions parse with it.
            ValidValues = ConvertValidValues(value.ValidValues, culture, Type);
            DefaultValues = ConvertValues(value.DefaultValues, culture, Type);
        }

        /// <summary>
        /// A null collection stays null rather than becoming an empty list, so callers can tell
        /// "none supplied" apart from "empty".
        /// </summary>
        private List<StoredValidValue> ConvertValidValues(ObservableCollection<ValidValue> validValues, string culture, StoredParameterType type)
        {
            if (validValues == null)
            {
                return null;
            }

            List<StoredValidValue> result = new List<StoredValidValue>();
            foreach (var item in validValues)
            {
                result.Add(new StoredValidValue(item, culture, type));
            }
            return result;
        }

        /// <summary>
        /// Goes through the enum member's name, so each service type maps to the
        /// StoredParameterType member of the same name; any name without a match throws.
        /// </summary>
        private StoredParameterType ConverType(ParameterTypeEnum parameterTypeEnum)
        {
            StoredParameterType result;
            string typeName = System.Convert.ToString(parameterTypeEnum);
            if (Enum.TryParse(typeName, out result))
            {
                return result;
            }

            throw new InvalidOperationException(typeName + " is not supported parameter type");
        }

        /// <summary>
        /// Each string is parsed on its own, so one unparsable default value makes the whole
        /// constructor throw.
        /// </summary>
        private List<object> ConvertValues(ObservableCollection<string> values, string culture, StoredParameterType type)
        {
            if (values == null)
            {
                return null;
            }

            List<object> result = new List<object>();
            foreach (var item in values)
            {
                result.Add(ParseValue(item, culture, type));
            }

            return result;
        }

        public bool AllowBlank { get; set; }
        public List<object> DefaultValues { get; set; }
        public ObservableCollection<string> Dependencies { get; set; }
        public bool MultiValue { get; set; }
        public string Name { get; set; }
        public bool Nullable { get; set; }
        public string Prompt { get; set; }
        public bool PromptUser { get; set; }
        public StoredParameterType Type { get; set; }
        public List<StoredValidValue> ValidValues { get; set; }
        public bool Visibility { get; set; }

        /// <summary>
        /// A null string gives null for every type. A string that does not fit the type throws the
        /// FormatException of the matching Parse call.
        /// </summary>
        public static object ParseValue(string stringValue, string culture, StoredParameterType type)
        {
            if (stringValue == null)
            {
                return null;
            }

            CultureInfo cultureInfo = GetCulture(culture);

            switch (type)
            {
                case StoredParameterType.Boolean:
                    // bool.Parse accepts only "True" or "False", ignoring case and surrounding
                    // spaces, whatever the culture.
                    return bool.Parse(stringValue);
                case StoredParameterType.DateTime:
                    // The culture decides the date order; for example, "03/04/2020" is 4 March
                    // under en-US but 3 April under en-GB.
                    return DateTime.Parse(stringValue, cultureInfo);
                case StoredParameterType.Float:
                    // The culture decides the decimal separator; for example, "1,5" under de-DE
                    // gives 1.5.
                    return float.Parse(stringValue, cultureInfo);
                case StoredParameterType.Integer:
                    // No culture is passed, so integers are parsed with the current thread
                    // culture.
                    return int.Parse(stringValue);
                case StoredParameterType.String:
                    return stringValue;
                default:
                    throw new InvalidOperationException("Cannot parse parameter of " + System.Convert.ToString(type) + " type");
            }
        }

        /// <summary>
        /// A repeated name returns the cached instance. An unknown culture name throws from the
        /// CultureInfo constructor and leaves the cache unchanged.
        /// </summary>
        public static CultureInfo GetCulture(string culture)
        {
            // The cached name starts as null, so a null culture returns the cached culture, which
            // is null until a named culture has been cached.
            if (_cachedCultureName == culture)
            {
                return _cachedCulture;
            }

            CultureInfo cultureInfo = new CultureInfo(culture);
            _cachedCultureName = culture;
            _cachedCulture = cultureInfo;
            
            return cultureInfo;
        }
    }
}
