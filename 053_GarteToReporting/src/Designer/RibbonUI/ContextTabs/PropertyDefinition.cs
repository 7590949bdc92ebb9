/*
 * Bundles a property name with a value and three optional extras into one mutable record: a
 * GetNewValueDelegate, a parameters object and a CompareValues flag. Every public constructor
 * forwards to the five-argument one. Whatever a shorter overload leaves out ends up null for the
 * delegate and parameters, and false for CompareValues.
 */
using System.ComponentModel;
using System.Drawing.Design;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
    class PropertyDefinition
    {
        private string _propertyName;
        private object _value;
        private object _parameters;
        /// <summary>
        /// Defaults to false in every overload that does not take it as an argument.
        /// </summary>
        private bool _compareValues;
        /// <summary>
        /// Null unless one of the delegate-taking overloads or the setter supplies it; this class
        /// stores it but never invokes it.
        /// </summary>
        private GetNewValueDelegate _getNewValue;

        public string PropertyName
        {
            get { return _propertyName; }
            set
            {
                _propertyName = value;
            }
        }

        public object Value
        {
            get 
            {
                return _value;
            }
            set 
            { 
                _value = value; 
            }
        }

        public object Parameters
        {
            get 
            { 
                return _parameters; 
            }
            set 
            { 
                _parameters = value; 
            }
        }

        public bool CompareValues
        {
            get 
            {
                return _compareValues; 
            }
            set 
            {
                _compareValues = value; 
            }
        }

        public GetNewValueDelegate GetNewValue
        {
            get
            {
                return _getNewValue; 
            }
            set
            {
                _getNewValue = value; 
            }
        }

        /// <summary>
        /// Private, so outside code cannot create an instance without naming a property; this one
        /// gets an empty name and a null value.
        /// </summary>
        private PropertyDefinition()
            : this(string.Empty, null, null, null, false)
        { 
        }

        public PropertyDefinition(string propertyName, object value)
            : this(propertyName, value, null, null, false)
        {
        }

        public PropertyDefinition(string propertyName, object value, bool compareValues)
            : this(propertyName, value, null, null, compareValues)
        { 
        }

        public PropertyDefinition(string propertyName, object value, GetNewValueDelegate getNewValue)
            : this(propertyName, value, getNewValue, null, false)
        { 
        }

        public PropertyDefinition(string propertyName, object value, GetNewValueDelegate getNewValue, bool compareValues)
            : this(propertyName, value, getNewValue, null, compareValues)
        { 
        }

        /// <summary>
        /// The only constructor that assigns fields; all others chain here. Arguments are stored as
        /// given, with no null or empty checks on propertyName.
        /// </summary>
        public PropertyDefinition(string propertyName, object value, GetNewValueDelegate getNewValue, object parameters, bool compareValues)
        {
            _propertyName = propertyName;
            _value = value;
            _getNewValue = getNewValue;
            _parameters = parameters;
            _compareValues = compareValues;
        }
    }
}
