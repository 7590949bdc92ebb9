/*
 * Declares the serialization coordinator. It finds an XSerializer per type or per property and
 * maps objects to integer IDs in both directions. It also queues references to resolve later by ID
 * and returns an object's properties as a Hashtable.
 */
using System;
using System.Collections;

namespace GarteTo.Framework.Serialization
{
	public interface IXSerializationManager
	{
		XSerializer GetSerializer(Type type, MetaProperty property);
		XSerializer GetSerializer(Type type);
		void AddPendingReference(object obj, MetaProperty descriptor, int id);
		void RegisterObjectID(object obj, int id);
		object GetObjectByID(int id);
		int GetObjectID(object obj);
		Hashtable GetProperties(object target);
	}
}
