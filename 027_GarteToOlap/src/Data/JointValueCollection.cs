/*
 * Holds named values and, through ICustomTypeDescriptor, shows them to binding as one flat object.
 * The object's properties are the properties of every value, renamed with a prefix taken from each
 * value's name. Each property is wrapped in a DataCubeDataSourcePropetyDescriptor tied to its
 * value. Code that lists properties through TypeDescriptor therefore sees them as members of the
 * collection.
 */
using System;
using System.ComponentModel;
using GarteTo.Framework;

namespace GarteTo.Olap.Data
{
	/// <summary>
	/// Joint value
	/// </summary>
	[ExcludeDocumentation]
	public class JointValue
	{
		private object value;
		private string name = string.Empty;
		public JointValue(string name, object value)
		{
			this.value = value; 
			this.name = name;
		}
		
		/// <summary>
		/// Value
		/// </summary>
		public object Value
		{
			get{ return value;}
		}

		/// <summary>
		/// Name
		/// </summary>
		public string Name
		{
			get{ return name;}
		}
	}

	/// <summary>
	/// Joint value collection
	/// </summary>
	[ExcludeDocumentation]
	public class JointValueCollection : System.Collections.CollectionBase, ICustomTypeDescriptor
	{
		/// <summary>
		/// Item by index
		/// </summary>
		public JointValue this[int index]
		{
			get{ return (JointValue)(List[index]); }
		}

		/// <summary>
		/// Add a new value
		/// </summary>
		/// <param name="value"></param>
		public void Add(JointValue value)
		{
			List.Add(value);
		}
		
		#region ICustomTypeDescriptor implementation
		private PropertyDescriptorCollection GetProperties()
		{
			// Starts empty, so an empty collection, or one whose names are all null, exposes no
			// properties.
			PropertyDescriptorCollection descriptors = new PropertyDescriptorCollection(null);			

			for (int index = 0; index < Count; index++)
			{
				string prefix = string.Empty;
				// The prefix is the part of the name after the first dot plus a trailing dot. For
				// example, "Cube.Sales" gives "Sales." and "a.b.c" gives "b.c.". A name without a
				// dot gives no prefix.
				int dot = this[index].Name == null ? -1 : this[index].Name.IndexOf(".");
				if (dot != -1)
				{
					prefix = this[index].Name.Substring(dot + 1) + ".";
				}
				// A value with a null name adds no properties.
				if (this[index].Name != null)
				{
					PropertyDescriptorCollection descriptorCollection = 
						TypeDescriptor.GetProperties(this[index].Value); 
					for (int i = 0; i < descriptorCollection.Count; i++)
					{
						// For example, a value named "Cube.Sales" with a property "Amount" yields
						// a descriptor named "Sales.Amount" that reads Amount from that value.
						descriptors.Add(new DataCubeDataSourcePropetyDescriptor(this[index].Value, descriptorCollection[i], prefix + descriptorCollection[i].Name));
					}
				}
			}
			return descriptors;
		}

		public TypeConverter GetConverter()
		{
			return null;
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return new EventDescriptorCollection(null);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return new EventDescriptorCollection(null);
		}

		public string GetComponentName()
		{
			return null;
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			// The descriptors ignore the component they get and read from their own stored value.
			return this;
		}

		public AttributeCollection GetAttributes()
		{
			return new AttributeCollection(null);
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return GetProperties();
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return GetProperties();
		}

		public object GetEditor(Type editorBaseType)
		{
			return null;
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return null;
		}

		public EventDescriptor  GetDefaultEvent()
		{
			return null;
		}

		public string GetClassName()
		{
			return null;
		}
		#endregion
	}
}
