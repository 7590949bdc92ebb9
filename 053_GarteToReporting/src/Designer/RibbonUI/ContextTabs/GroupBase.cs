using System;
using System.Collections.Generic;
using System.ComponentModel;
using ComponentFactory.Krypton.Ribbon;
using GarteTo.Reporting.Designer.RibbonUI.Localization;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
    /// <summary>
    /// A group of the context tab of a report control type: it is built only when the type has
    /// the properties it edits, shows the values of the selected controls of the type and writes
    /// a change to all of them as one undoable command. <see cref="componentInit"/> is set while
    /// the group fills its items from the selection, so that their change events save nothing.
    /// </summary>
    internal abstract class GroupBase : IDisposable
    {
        protected ReportDesigner _designer;
        protected Type _type;
        protected ObjectLocalizer _localizer;
        protected bool componentInit;
        private PropertyAccessor _propertyAccessor;
        private KryptonRibbonGroup _group;

        protected GroupBase(ReportDesigner designer, Type type)
        {
            _designer = designer;
            _type = type;
            _propertyAccessor = new PropertyAccessor(designer, type);
        }

        /// <summary>
        /// Gets the localizer of the group's texts.
        /// </summary>
        protected ObjectLocalizer Localizer
        {
            get { return _localizer; }
        }

        /// <summary>
        /// Gets the name of the type the group was made for.
        /// </summary>
        protected string TypeName
        {
            get { return _type.Name; }
        }

        protected PropertyAccessor PropertyAccessor
        {
            get { return _propertyAccessor; }
        }

        /// <summary>
        /// Builds the group with its texts added to the localizer; null when the type has not
        /// the properties the group edits.
        /// </summary>
        internal KryptonRibbonGroup CreateGroup(ObjectLocalizer localizer)
        {
            _localizer = localizer;
            _group = Create();
            return _group;
        }

        protected abstract KryptonRibbonGroup Create();

        /// <summary>
        /// Shows the values of the selected controls.
        /// </summary>
        public abstract void Update();

        protected PropertyDescriptor GetPropertyDescriptor(string propertyName)
        {
            return TypeDescriptor.GetProperties(_type)[propertyName];
        }

        /// <summary>
        /// Whether the type has the property and shows it in the property grid.
        /// </summary>
        protected bool HasProperty(string propertyName)
        {
            PropertyDescriptor descriptor = GetPropertyDescriptor(propertyName);
            return descriptor != null && descriptor.IsBrowsable;
        }

        /// <summary>
        /// Gets the value the selected controls of the type share; <paramref name="isOnlyValue"/>
        /// is false, and the result null, when they differ or none is selected.
        /// </summary>
        protected object GetOnlyPropertyValue(string propertyName, out bool isOnlyValue)
        {
            object value;
            PropertyDescriptor descriptor = GetPropertyDescriptor(propertyName);
            isOnlyValue = descriptor != null && TryGetSimplePropertyValue(descriptor, out value);
            return isOnlyValue ? descriptor.GetValue(_propertyAccessor.GetControls()[0]) : null;
        }

        /// <summary>
        /// Gets the value the selected controls of the type share; false when they differ or
        /// none is selected.
        /// </summary>
        protected bool TryGetSimplePropertyValue(PropertyDescriptor descriptor, out object value)
        {
            value = null;
            List<ReportControl> controls = _propertyAccessor.GetControls();
            if (controls.Count == 0)
                return false;
            value = descriptor.GetValue(controls[0]);
            for (int i = 1; i < controls.Count; i++)
            {
                if (!object.Equals(value, descriptor.GetValue(controls[i])))
                {
                    value = null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes a value the user gave; nothing is written while the group fills its items.
        /// </summary>
        protected void SaveValue(string propertyName, object value)
        {
            if (componentInit)
                return;
            SetPropertyValue(propertyName, value);
        }

        protected void SetPropertyValue(string propertyName, object value)
        {
            SetPropertyValue(propertyName, value, false);
        }

        /// <summary>
        /// Sets the property on the selected controls of the type; a preview is undone by the
        /// next change.
        /// </summary>
        protected void SetPropertyValue(string propertyName, object value, bool preview)
        {
            _propertyAccessor.SetPropertyValue(new PropertyDefinition(propertyName, value, true), preview);
        }

        protected void ResetPreviewCommand()
        {
            _propertyAccessor.ResetPreviewCommand();
        }

        public virtual void Dispose()
        {
            ResetPreviewCommand();
            if (_group != null)
                _group.Dispose();
        }
    }
}
