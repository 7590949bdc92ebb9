using System;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Serialization
{
	/// <summary>
	/// Reference persist mode defines how reference to other objects will be serialized 
	/// </summary>
	public enum ReferencePersistMode
	{
		/// <summary>
		/// Serializes the entire object tree including the objects referenced.
		/// </summary>
		Entity,
		/// <summary>
		/// Serializes the object tree as reference to the objects
		/// </summary>
		Reference
	}

    /// <summary>
	/// Defines the element or attribute mode of serialization
	/// </summary>
    [ExcludeDocumentation ]
	public enum XSerializeMode
	{
        /// <summary>
        /// Serializes object into Element.
        /// </summary>
        Element,
		/// <summary>Serializes object into Attribute.</summary>
		Attribute
	}
}
