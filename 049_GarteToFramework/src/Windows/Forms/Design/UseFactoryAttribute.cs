using System;

namespace GarteTo.Framework.Windows.Forms.Design
{
    /// <summary>
    /// Determines factory for class.
    /// </summary>
    public class UseFactoryAttribute : Attribute
    {
        private Type _factory;

        /// <summary>
        /// Construct new attribute which determine factory for specific class.
        /// </summary>
        /// <param name="factory">Factory type.</param>
        public UseFactoryAttribute(Type factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// Gets factory for specific class. Return null if target class dosn't have associated factory.
        /// </summary>
        public static IObjectFactory GetFactory(Type type)
        {
            // Only the attribute declared on the type itself counts; the first one wins.
            object[] attributes = type.GetCustomAttributes(typeof(UseFactoryAttribute), false);
            if (attributes.Length == 0)
            {
                return null;
            }
            
            // A new factory per call; the factory type needs a parameterless constructor, and one
            // not implementing IObjectFactory yields null.
            return Activator.CreateInstance((attributes[0] as UseFactoryAttribute)._factory) as IObjectFactory;
        }
    }
}
