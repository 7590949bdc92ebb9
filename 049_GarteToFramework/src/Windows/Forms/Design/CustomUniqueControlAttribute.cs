using System;
using System.ComponentModel;

namespace GarteTo.Framework.Windows.Forms.Design
{
    /// <summary>
    /// Determines custom unique controller for property.
    /// </summary>
    public class CustomUniqueControlAttribute : Attribute
    {
        private Type _uniqueController;

        /// <summary>
        /// Creates new attribute.
        /// </summary>
        public CustomUniqueControlAttribute(Type uniqueController)
        {
            _uniqueController = uniqueController;
        }

        /// <summary>
        /// Get unique controller for property. Return null if property doesn't have unique controller.
        /// </summary>
        public static IUniqueController GetUniqueController(PropertyDescriptor propertyDescriptor)
        {
            foreach (Attribute attribute in propertyDescriptor.Attributes)
            {
                if (attribute is CustomUniqueControlAttribute)
                {
                    // Only the first CustomUniqueControlAttribute counts. A fresh controller is
                    // built on every call, so the type needs a public parameterless constructor; a
                    // type not implementing IUniqueController yields null.
                    return Activator.CreateInstance((attribute as CustomUniqueControlAttribute)._uniqueController) as IUniqueController;
                }
            }
            return null;
        }
    }
}
