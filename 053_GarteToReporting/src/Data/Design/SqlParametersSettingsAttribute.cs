/*
 * Declares on a data source type which character starts SQL placeholders and which parameter mode
 * applies, and reads that setting back through reflection.
 */
using System;

namespace GarteTo.Reporting.Data.Design
{
    public class SqlParametersSettingsAttribute : Attribute
    {
        private char _startSymbol;
        private ParameterMode _mode;

        public SqlParametersSettingsAttribute(char startSymbol, ParameterMode mode)
        {
            _startSymbol = startSymbol;
            _mode = mode;
        }

        public char StartSymbol { get { return _startSymbol; } }
        public ParameterMode ParameterMode { get { return _mode; } }

        public static SqlParametersSettingsAttribute GetValue(Type type)
        {
            // With inherit true, a subclass picks up its base type's attribute; the first match is
            // returned, and null means the type declares none.
            object[] attributes = type.GetCustomAttributes(typeof(SqlParametersSettingsAttribute), true);            
            if (attributes.Length > 0)
                return (SqlParametersSettingsAttribute)attributes[0];
            return null;
        }
    }
}
