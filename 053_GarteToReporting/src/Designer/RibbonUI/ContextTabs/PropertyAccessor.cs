using System.Collections.Generic;
using System.ComponentModel;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
    /// <summary>
    /// Sets properties of the selected report controls of one type for a ribbon group: for good,
    /// as one undoable command, or as a preview while the pointer rests on a choice, which the
    /// next change or <see cref="ResetPreviewCommand"/> undoes.
    /// </summary>
    internal class PropertyAccessor
    {
        private ReportDesigner _designer;
        private System.Type _type;
        private CompositeCommand _previewCommand;

        public PropertyAccessor(ReportDesigner designer, System.Type type)
        {
            _designer = designer;
            _type = type;
        }

        /// <summary>
        /// Gets the selected controls of the group's type; controls of other types, derived ones
        /// too, are left alone.
        /// </summary>
        public List<ReportControl> GetControls()
        {
            List<ReportControl> controls = new List<ReportControl>();
            foreach (ReportControl control in _designer.Selection.Selection)
            {
                if (control.GetType() == _type)
                    controls.Add(control);
            }
            return controls;
        }

        public void SetPropertyValue(PropertyDefinition definition, bool preview)
        {
            SetPropertyValue(new PropertyDefinition[] { definition }, preview);
        }

        public void SetPropertyValue(PropertyDefinition first, PropertyDefinition second, bool preview)
        {
            SetPropertyValue(new PropertyDefinition[] { first, second }, preview);
        }

        /// <summary>
        /// Sets the properties on every selected control of the type. The old values are read
        /// before any is set, so a property that another one changes on the way (a picture's size
        /// under its size mode) gets back its value when the command is undone.
        /// </summary>
        private void SetPropertyValue(PropertyDefinition[] definitions, bool preview)
        {
            ResetPreviewCommand();
            CompositeCommand command = new CompositeCommand();
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(_type);
            foreach (ReportControl control in GetControls())
            {
                object[] oldValues = new object[definitions.Length];
                for (int i = 0; i < definitions.Length; i++)
                {
                    PropertyDescriptor descriptor = properties[definitions[i].PropertyName];
                    oldValues[i] = descriptor != null ? descriptor.GetValue(control) : null;
                }
                for (int i = 0; i < definitions.Length; i++)
                {
                    PropertyDefinition definition = definitions[i];
                    PropertyDescriptor descriptor = properties[definition.PropertyName];
                    if (descriptor == null || descriptor.IsReadOnly)
                        continue;
                    object newValue = definition.GetNewValue != null
                        ? definition.GetNewValue(oldValues[i], definition.Value, definition.Parameters)
                        : definition.Value;
                    if (definition.CompareValues && object.Equals(newValue, oldValues[i]))
                        continue;
                    descriptor.SetValue(control, newValue);
                    command.Commands.Add(new ChangePropertyCommand(control, descriptor, descriptor.GetValue(control), oldValues[i]));
                }
            }
            if (command.Commands.Count == 0)
                return;
            if (preview)
                _previewCommand = command;
            else
                _designer.AddCommand(command);
            _designer.UpdateView();
        }

        /// <summary>
        /// Undoes the preview, if one is shown.
        /// </summary>
        public void ResetPreviewCommand()
        {
            if (_previewCommand != null)
            {
                _previewCommand.Undo();
                _previewCommand = null;
            }
        }
    }
}
