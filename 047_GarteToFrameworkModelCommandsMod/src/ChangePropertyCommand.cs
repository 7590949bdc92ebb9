/*
 * Records one property edit so it can be undone and redone. It keeps the target, a
 * PropertyDescriptor and both values given at construction. Redo writes the new value and Undo
 * writes the old one, without reading the property's current value.
 */
using System;
using System.ComponentModel;

namespace GarteTo.Framework.Model.CommandsModel
{
    [ExcludeDocumentation]
    public class ChangePropertyCommand : Command
    {
        private object target;
        private PropertyDescriptor descriptor;
        private object newValue;
        private object oldValue;

        public ChangePropertyCommand(object targetObject, string propertyName, object newValue, object oldValue)
        {
            target = targetObject;
            this.newValue = newValue;
            this.oldValue = oldValue;
            // The descriptor is looked up by name on the target's type description. An unknown
            // name gives null, which surfaces only when Undo, Redo or ToString runs.
            this.descriptor = TypeDescriptor.GetProperties(targetObject)[propertyName];
        }

        public ChangePropertyCommand(object target, PropertyDescriptor descriptor, object newValue, object oldValue)
        {
            this.target = target;
            this.descriptor = descriptor;
            this.newValue = newValue;
            this.oldValue = oldValue;
        }

        /// <summary>
        /// Undo and Redo both route through here.
        /// </summary>
        private void SetProperty(object value)
        {
            descriptor.SetValue(target, value);
        }

        public override void Undo()
        {
            SetProperty(oldValue);
        }

        public override void Redo()
        {
            SetProperty(newValue);
        }

        public override string ToString()
        {
            // Convert.ToString turns a null value into an empty string, while the target itself
            // must be non-null.
            return "Change(" + target.ToString() + ", " + descriptor.Name + ", " + Convert.ToString(newValue) + ", " + Convert.ToString(oldValue) + ");\n";
        }
    }
}
