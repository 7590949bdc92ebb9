using System;
using System.ComponentModel;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    /// <summary>
    /// One script of the script browser: the expression bound to a property of a control, an
    /// event script of a control (its property ends in "Script") or the document's common
    /// script. The model holds the text being edited; <see cref="Save"/> writes it into the
    /// report as a change the designer can undo.
    /// </summary>
    internal class ExpandHeadingModel
    {
        private ReportDesigner _designer;
        private ReportComponent _reportComponent;
        private string _propertyName;
        private string _script = string.Empty;
        private bool _isChanged;

        public ExpandHeadingModel(ReportDesigner designer, ReportComponent reportComponent, string propertyName)
        {
            _designer = designer;
            _reportComponent = reportComponent;
            _propertyName = propertyName;
            _script = GetSavedScript();
        }

        public ReportComponent ReportComponent
        {
            get { return _reportComponent; }
        }

        public string PropertyName
        {
            get { return _propertyName; }
        }

        /// <summary>
        /// Gets the name the browser shows the script under, "control.Property".
        /// </summary>
        public string Caption
        {
            get { return _reportComponent.Name + "." + _propertyName; }
        }

        public string Script
        {
            get { return _script; }
        }

        /// <summary>
        /// Gets whether the text differs from the script in the report.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        /// <summary>
        /// Occurs when the model has read the script from the report again.
        /// </summary>
        public event EventHandler ScriptRead;

        /// <summary>
        /// Whether the script is an expression bound to a property, not a property of its own.
        /// </summary>
        private bool IsBinding
        {
            get { return !(_reportComponent is Document) && !_propertyName.EndsWith("Script"); }
        }

        private string GetSavedScript()
        {
            if (IsBinding)
            {
                ReportDataBinding binding = ((ReportControl)_reportComponent).DataBindings.FindBinding(_propertyName);
                return binding != null ? binding.Expression : string.Empty;
            }
            return (string)TypeDescriptor.GetProperties(_reportComponent)[_propertyName].GetValue(_reportComponent) ?? string.Empty;
        }

        /// <summary>
        /// Drops the edited text and takes the script as the report holds it.
        /// </summary>
        public void ReadScript()
        {
            _script = GetSavedScript();
            _isChanged = false;
            if (ScriptRead != null)
                ScriptRead(this, EventArgs.Empty);
        }

        public void SetScript(string script)
        {
            _script = script ?? string.Empty;
            _isChanged = _script != GetSavedScript();
        }

        /// <summary>
        /// Writes the edited text into the report.
        /// </summary>
        public void Save()
        {
            if (!_isChanged)
                return;
            string oldScript = GetSavedScript();
            IReportDesignerService service = _designer;
            if (IsBinding)
            {
                ReportControl control = (ReportControl)_reportComponent;
                ReportDataBinding binding = control.DataBindings.FindBinding(_propertyName);
                if (binding != null)
                    control.DataBindings.Remove(binding);
                if (_script.Trim().Length > 0)
                    control.DataBindings.Add(new ReportDataBinding(_propertyName, _script));
                service.ObjectBindingChanged(control, _propertyName, oldScript, _script);
            }
            else
            {
                TypeDescriptor.GetProperties(_reportComponent)[_propertyName].SetValue(_reportComponent, _script);
                service.ObjectPropertyChanged(_reportComponent, _propertyName, oldScript, _script);
            }
            _isChanged = false;
        }
    }
}
