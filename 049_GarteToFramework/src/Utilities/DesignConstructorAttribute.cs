using System;

namespace GarteTo.Framework.Utilities
{
    /// <summary>
    /// Marks constructor as a design constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    [ExcludeDocumentation]
    public sealed class DesignConstructorAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the DesignConstructorAttribute class.
        /// </summary>
        public DesignConstructorAttribute()
        {
        }
    }
}
