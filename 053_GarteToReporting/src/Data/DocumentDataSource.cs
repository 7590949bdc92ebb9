using System;
using System.ComponentModel;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// A data source stored with the report template; the engine asks it for a navigator over its data.
	/// </summary>
	public abstract class DocumentDataSource : IDataSource, ICloneable
	{
		private string name = string.Empty;

		/// <summary>
		/// Gets or sets the name the bands of the template use for the data source.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		public string Name
		{
			get { return name; }
			set { name = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Creates a navigator over the data of the source.
		/// </summary>
		public abstract DataNavigator GetDataNavigator();

		/// <summary>
		/// Creates a copy of the data source.
		/// </summary>
		public virtual object Clone()
		{
			return XSerializationManager.Clone(this);
		}

		public override string ToString()
		{
			return name;
		}
	}
}
