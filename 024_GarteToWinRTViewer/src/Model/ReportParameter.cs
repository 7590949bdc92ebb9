/*
 * Holds one report parameter's description and current default values as a bindable object. Each
 * property with a backing field raises PropertyChanged through RaisePropertyChanged only when the
 * new value differs, so bindings refresh without redundant events. Value types are compared with
 * Equals, while strings and collections are compared by reference. LoadValueIfAvailable lets
 * callers push a previously chosen value, matched by Name, into DefaultValues. IsInvalid and
 * ValidationErrorMessage are plain auto-properties and raise no notification.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace GarteTo.WinRT.Viewer.Model
{
    public class ReportParameter : INotifyPropertyChanged
	{
        private bool _allowBlankField;

        private ObservableCollection<string> _defaultValuesField;

        private ObservableCollection<string> _dependenciesField;

        private bool _multiValueField;

        private string _nameField;

        private bool _nullableField;

        private string _promptField;

        private bool _promptUserField;

        private ParameterStateEnum _stateField;

        private ParameterTypeEnum _typeField;

        private ObservableCollection<ValidValue> _validValuesField;

        private bool _visibilityField;
	    public bool AllowBlank
	    {
            get
            {
                return _allowBlankField;
            }
            set
            {
                // Skips both the assignment and the event when the flag is unchanged; for example,
                // setting true on a field that is already true raises nothing.
                if ((!_allowBlankField.Equals(value)))
                {
                    _allowBlankField = value;
                    this.RaisePropertyChanged("AllowBlank");
                }
            }
	    }

        public ObservableCollection<string> DefaultValues
        {
            get
            {
                return this._defaultValuesField;
            }
            set
            {
                // This is a reference comparison. Assigning a different collection instance raises
                // DefaultValues even if its contents match, while changing items inside the same
                // instance raises nothing here; the ObservableCollection reports those changes
                // itself.
                if ((object.ReferenceEquals(this._defaultValuesField, value) != true))
                {
                    this._defaultValuesField = value;
                    this.RaisePropertyChanged("DefaultValues");
                }
            }
        }

        public ObservableCollection<string> Dependencies
        {
            get
            {
                return this._dependenciesField;
            }
            set
            {
                if ((object.ReferenceEquals(this._dependenciesField, value) != true))
                {
                    this._dependenciesField = value;
                    this.RaisePropertyChanged("Dependencies");
                }
            }
        }

        public bool MultiValue
        {
            get
            {
                return this._multiValueField;
            }
            set
            {
                if ((this._multiValueField.Equals(value) != true))
                {
                    this._multiValueField = value;
                    this.RaisePropertyChanged("MultiValue");
                }
            }
        }

        public string Name
        {
            get
            {
                return this._nameField;
            }
            set
            {
                // Strings are compared by reference, so a distinct string instance with the same
                // text still counts as a change and raises Name.
                if ((object.ReferenceEquals(this._nameField, value) != true))
                {
                    this._nameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        public bool Nullable
        {
            get
            {
                return this._nullableField;
            }
            set
            {
                if ((this._nullableField.Equals(value) != true))
                {
                    this._nullableField = value;
                    this.RaisePropertyChanged("Nullable");
                }
            }
        }

        public string Prompt
        {
            get
            {
                return this._promptField;
            }
            set
            {
                if ((object.ReferenceEquals(this._promptField, value) != true))
                {
                    this._promptField = value;
                    this.RaisePropertyChanged("Prompt");
                }
            }
        }

        public bool PromptUser
        {
            get
            {
                return this._promptUserField;
            }
            set
            {
                if ((this._promptUserField.Equals(value) != true))
                {
                    this._promptUserField = value;
                    this.RaisePropertyChanged("PromptUser");
                }
            }
        }

        /// <summary>
        /// Unlike the notifying properties, changing this raises no PropertyChanged, so bindings
        /// see a new value only when they read it again.
        /// </summary>
        public bool IsInvalid
        {
            get;
            set;
        }

        public ParameterStateEnum State
        {
            get
            {
                return this._stateField;
            }
            set
            {
                if ((this._stateField.Equals(value) != true))
                {
                    this._stateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }

        public ParameterTypeEnum Type
        {
            get
            {
                return this._typeField;
            }
            set
            {
                if ((this._typeField.Equals(value) != true))
                {
                    this._typeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        public ObservableCollection<ValidValue> ValidValues
        {
            get
            {
                return this._validValuesField;
            }
            set
            {
                if ((object.ReferenceEquals(this._validValuesField, value) != true))
                {
                    this._validValuesField = value;
                    this.RaisePropertyChanged("ValidValues");
                }
            }
        }

        public bool Visibility
        {
            get
            {
                return this._visibilityField;
            }
            set
            {
                if ((this._visibilityField.Equals(value) != true))
                {
                    this._visibilityField = value;
                    this.RaisePropertyChanged("Visibility");
                }
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the handler to a local first means a subscriber removed between the null
            // check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void LoadValueIfAvailable(IList<ReportParameterValue> parameterValues)
        {
            // Take(1) keeps only the first entry whose Name matches, so duplicate names cannot
            // make SingleOrDefault throw, and no match yields null. For example, entries (A,"1")
            // and (A,"2") give "1" for parameter A.
            var value = parameterValues.Where(x => x.Name == Name).Take(1).Select(x => x.Value).SingleOrDefault();
            // A null or empty value leaves DefaultValues exactly as it was.
            if (!string.IsNullOrEmpty(value))
            {
                // A missing collection is created through the setter, which raises DefaultValues.
                // An existing one is cleared in place, so anything bound to that instance sees
                // Clear and Add rather than a replaced reference.
                if (DefaultValues == null)
                    DefaultValues = new ObservableCollection<string>();
                else
                    DefaultValues.Clear();
                // After this step, DefaultValues holds exactly one item: the loaded value.
                DefaultValues.Add(value);
            }
        }

	    /// <summary>
	    /// Like IsInvalid, this is an auto-property, so assigning it raises no PropertyChanged.
	    /// </summary>
	    public string ValidationErrorMessage { get; set; }
	}
}
