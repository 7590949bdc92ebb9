using System;

namespace GarteTo.Reporting.Data.Design
{
	/// <summary>
	/// Names on a data source type the factory of the form that edits its connection string.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ConnectionStringEditorAttribute : Attribute
	{
		private Type factoryType;

		public ConnectionStringEditorAttribute(Type factoryType)
		{
			this.factoryType = factoryType;
		}

		/// <summary>
		/// Creates the factory named by the attribute.
		/// </summary>
		public IConnectionStringFormFactory CreateFactory()
		{
			return (IConnectionStringFormFactory)Activator.CreateInstance(factoryType);
		}

		/// <summary>
		/// Gets the attribute of a data source type, or null.
		/// </summary>
		public static ConnectionStringEditorAttribute GetValue(Type type)
		{
			object[] attributes = type.GetCustomAttributes(typeof(ConnectionStringEditorAttribute), true);
			if (attributes.Length > 0)
				return (ConnectionStringEditorAttribute)attributes[0];
			return null;
		}
	}
}
