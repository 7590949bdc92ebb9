/*
 * Keeps one shared initializer type that Register can swap for a subclass, and each
 * GetContentInitializer call builds a new instance of that type.
 */
using System;

namespace GarteTo.Reporting.Designer.Help
{
    public static class HelpContentProvider
    {
        static Type _registededType = typeof(HelpContentInitializer);

        public static void Register(Type type)
        {
            // IsSubclassOf is false for HelpContentInitializer itself, so registering the default
            // type again throws too.
            if (!type.IsSubclassOf(typeof(HelpContentInitializer)))
                throw new InvalidCastException("Type must be a subclass of HelpContentInitializer");

            _registededType = type;
        }

        public static HelpContentInitializer GetContentInitializer()
        {
            return (Activator.CreateInstance(_registededType, false) as HelpContentInitializer);
        }
    }
}
