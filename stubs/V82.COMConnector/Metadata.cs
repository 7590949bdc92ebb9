// Part of the stand-in for the 1C:Enterprise 8.2 COM connector (see COMConnector.cs): the
// configuration's metadata, as the external connection's Metadata property gives it.
using System.Collections.Generic;

namespace V82
{
	/// <summary>
	/// The configuration: its metadata collections.
	/// </summary>
	public class ConfigurationMetadata
	{
		private readonly MetadataCollection constants = new MetadataCollection();
		private readonly MetadataCollection catalogs = new MetadataCollection();
		private readonly MetadataCollection documents = new MetadataCollection();
		private readonly MetadataCollection documentJournals = new MetadataCollection();
		private readonly MetadataCollection enums = new MetadataCollection();
		private readonly MetadataCollection informationRegisters = new MetadataCollection();
		private readonly MetadataCollection accumulationRegisters = new MetadataCollection();
		private readonly MetadataCollection accountingRegisters = new MetadataCollection();
		private readonly MetadataCollection calculationRegisters = new MetadataCollection();

		public MetadataCollection Constants { get { return constants; } }
		public MetadataCollection Catalogs { get { return catalogs; } }
		public MetadataCollection Documents { get { return documents; } }
		public MetadataCollection DocumentJournals { get { return documentJournals; } }
		public MetadataCollection Enums { get { return enums; } }
		public MetadataCollection InformationRegisters { get { return informationRegisters; } }
		public MetadataCollection AccumulationRegisters { get { return accumulationRegisters; } }
		public MetadataCollection AccountingRegisters { get { return accountingRegisters; } }
		public MetadataCollection CalculationRegisters { get { return calculationRegisters; } }
	}

	/// <summary>
	/// A collection of metadata objects.
	/// </summary>
	public class MetadataCollection
	{
		private readonly List<MetadataObject> items = new List<MetadataObject>();

		public int Count()
		{
			return items.Count;
		}

		public MetadataObject Get(int index)
		{
			return items[index];
		}

		/// <summary>
		/// Adds an object with the given attributes.
		/// </summary>
		internal MetadataObject Add(string name, params string[] attributes)
		{
			MetadataObject item = new MetadataObject(name);
			foreach (string attribute in attributes)
				item.Attributes.Add(attribute);
			items.Add(item);
			return item;
		}
	}

	/// <summary>
	/// A metadata object: a catalog, document, register, enum, attribute or tabular section.
	/// </summary>
	public class MetadataObject
	{
		private readonly string name;
		private readonly MetadataCollection attributes = new MetadataCollection();
		private readonly MetadataCollection tabularSections = new MetadataCollection();
		/// <summary>
		/// Every metadata object in this stub has dimensions and resources, left empty where not
		/// added, so a catalog or document reports none, and InfoBase.AddTable reads them for all
		/// its tables; in 1C:Enterprise only register objects have these properties, and reading
		/// them from a catalog raises an error.
		/// </summary>
		private readonly MetadataCollection dimensions = new MetadataCollection();
		private readonly MetadataCollection resources = new MetadataCollection();

		internal MetadataObject(string name)
		{
			this.name = name;
		}

		public string Name { get { return name; } }
		public MetadataCollection Attributes { get { return attributes; } }
		public MetadataCollection TabularSections { get { return tabularSections; } }
		public MetadataCollection Dimensions { get { return dimensions; } }
		public MetadataCollection Resources { get { return resources; } }
	}
}
