// Stand-in for the metadata API of Visual Studio's designer (Microsoft.Windows.Design.Metadata): tables of
// attributes that a design assembly gives the designer for the types of a control library, built by callbacks
// that run when the designer asks for a type's attributes.
using System;
using System.Collections.Generic;

namespace Microsoft.Windows.Design.Metadata
{
	/// <summary>
	/// Fills a builder with the attributes of one type.
	/// </summary>
	public delegate void AttributeCallback(AttributeCallbackBuilder builder);

	/// <summary>
	/// A design assembly of the Visual Studio 2008 designer: registers its tables when loaded.
	/// </summary>
	public interface IRegisterMetadata
	{
		void Register();
	}

	/// <summary>
	/// A design assembly of the Visual Studio 2010 designer: gives its table.
	/// </summary>
	public interface IProvideAttributeTable
	{
		AttributeTable AttributeTable { get; }
	}

	/// <summary>
	/// The tables the designer has been given.
	/// </summary>
	public static class MetadataStore
	{
		private static readonly List<AttributeTable> _tables = new List<AttributeTable>();

		public static void AddAttributeTable(AttributeTable table)
		{
			if (table == null)
			{
				throw new ArgumentNullException("table");
			}
			lock (_tables)
			{
				_tables.Add(table);
			}
		}
	}

	/// <summary>
	/// The callbacks that give attributes to types.
	/// </summary>
	public sealed class AttributeTable
	{
		internal readonly List<KeyValuePair<Type, AttributeCallback>> Callbacks;

		internal AttributeTable(List<KeyValuePair<Type, AttributeCallback>> callbacks)
		{
			Callbacks = callbacks;
		}
	}

	/// <summary>
	/// Collects callbacks and other tables into a table.
	/// </summary>
	public class AttributeTableBuilder
	{
		private readonly List<KeyValuePair<Type, AttributeCallback>> _callbacks = new List<KeyValuePair<Type, AttributeCallback>>();

		/// <summary>
		/// The callback gives the type its attributes when the designer asks for them.
		/// </summary>
		public void AddCallback(Type type, AttributeCallback callback)
		{
			if (type == null || callback == null)
			{
				throw new ArgumentNullException(type == null ? "type" : "callback");
			}
			_callbacks.Add(new KeyValuePair<Type, AttributeCallback>(type, callback));
		}

		/// <summary>
		/// Adds the callbacks of another table.
		/// </summary>
		public void AddTable(AttributeTable table)
		{
			if (table == null)
			{
				throw new ArgumentNullException("table");
			}
			_callbacks.AddRange(table.Callbacks);
		}

		/// <summary>
		/// A table of the callbacks added so far.
		/// </summary>
		public AttributeTable CreateTable()
		{
			return new AttributeTable(new List<KeyValuePair<Type, AttributeCallback>>(_callbacks));
		}
	}

	/// <summary>
	/// Takes the attributes of a type and of its members.
	/// </summary>
	public sealed class AttributeCallbackBuilder
	{
		private readonly Dictionary<string, List<object>> _attributes = new Dictionary<string, List<object>>();

		/// <summary>
		/// Attributes of the type itself.
		/// </summary>
		public void AddCustomAttributes(params Attribute[] attributes)
		{
			AddCustomAttributes(string.Empty, attributes);
		}

		/// <summary>
		/// Attributes of the named member.
		/// </summary>
		public void AddCustomAttributes(string memberName, params Attribute[] attributes)
		{
			List<object> list;
			if (!_attributes.TryGetValue(memberName, out list))
			{
				_attributes[memberName] = list = new List<object>();
			}
			list.AddRange(attributes);
		}
	}
}
