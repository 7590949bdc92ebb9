namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Метаданные конфигурации: коллекции объектов по видам.
	/// </summary>
	public class ConfigurationMetadata
	{
		private readonly object metadata;
		private MetadataObjectCollection constants;
		private MetadataObjectCollection catalogs;
		private MetadataObjectCollection documents;
		private MetadataObjectCollection documentJournals;
		private MetadataObjectCollection enums;
		private MetadataObjectCollection informationRegisters;
		private MetadataObjectCollection accumulationRegisters;
		private MetadataObjectCollection accountingRegisters;
		private MetadataObjectCollection calculationRegisters;

		internal ConfigurationMetadata(object metadata)
		{
			this.metadata = metadata;
		}

		/// <summary>Константы.</summary>
		public MetadataObjectCollection Constants
		{
			get { return Read(ref constants, "Константы", "Constants", MetadataType.Constants, MetadataType.Constant); }
		}

		/// <summary>Справочники.</summary>
		public MetadataObjectCollection Catalogs
		{
			get { return Read(ref catalogs, "Справочники", "Catalogs", MetadataType.Catalogs, MetadataType.Catalog); }
		}

		/// <summary>Документы.</summary>
		public MetadataObjectCollection Documents
		{
			get { return Read(ref documents, "Документы", "Documents", MetadataType.Documents, MetadataType.Document); }
		}

		/// <summary>Журналы документов.</summary>
		public MetadataObjectCollection DocumentJournals
		{
			get { return Read(ref documentJournals, "ЖурналыДокументов", "DocumentJournals", MetadataType.DocumentJournals, MetadataType.DocumentJournal); }
		}

		/// <summary>Перечисления.</summary>
		public MetadataObjectCollection Enums
		{
			get { return Read(ref enums, "Перечисления", "Enums", MetadataType.Enums, MetadataType.Enum); }
		}

		/// <summary>Регистры сведений.</summary>
		public MetadataObjectCollection InformationRegisters
		{
			get { return Read(ref informationRegisters, "РегистрыСведений", "InformationRegisters", MetadataType.InformationRegisters, MetadataType.InformationRegister); }
		}

		/// <summary>Регистры накопления.</summary>
		public MetadataObjectCollection AccumulationRegisters
		{
			get { return Read(ref accumulationRegisters, "РегистрыНакопления", "AccumulationRegisters", MetadataType.AccumulationRegisters, MetadataType.AccumulationRegister); }
		}

		/// <summary>Регистры бухгалтерии.</summary>
		public MetadataObjectCollection AccountingRegisters
		{
			get { return Read(ref accountingRegisters, "РегистрыБухгалтерии", "AccountingRegisters", MetadataType.AccountingRegisters, MetadataType.AccountingRegister); }
		}

		/// <summary>Регистры расчета.</summary>
		public MetadataObjectCollection CalculationRegisters
		{
			get { return Read(ref calculationRegisters, "РегистрыРасчета", "CalculationRegisters", MetadataType.CalculationRegisters, MetadataType.CalculationRegister); }
		}

		private MetadataObjectCollection Read(ref MetadataObjectCollection collection, string name, string property,
			MetadataType metadataType, MetadataType itemType)
		{
			if (collection == null)
				collection = new MetadataObjectCollection(name, metadataType, LateBinding.GetProperty(metadata, property), itemType);
			return collection;
		}
	}
}
