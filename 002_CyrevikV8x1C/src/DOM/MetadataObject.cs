namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Объект метаданных (документ, справочник, реквизит, табличная часть, ...).
	/// </summary>
	public class MetadataObject : MetadataBase
	{
		private readonly MetadataObjectCollection requisites;
		private readonly MetadataObjectCollection tableParts;

		internal MetadataObject(object metadataObject, MetadataType metadataType)
			: base((string)LateBinding.GetProperty(metadataObject, "Name"), metadataType)
		{
			switch (metadataType)
			{
				case MetadataType.Catalog:
				case MetadataType.Document:
					tableParts = new MetadataObjectCollection("ТабличныеЧасти", MetadataType.None,
						LateBinding.GetProperty(metadataObject, "TabularSections"), MetadataType.None);
					goto case MetadataType.None;
				case MetadataType.None:
				case MetadataType.InformationRegister:
				case MetadataType.AccumulationRegister:
				case MetadataType.AccountingRegister:
				case MetadataType.CalculationRegister:
					requisites = new MetadataObjectCollection("Реквизиты", MetadataType.Requisites,
						LateBinding.GetProperty(metadataObject, "Attributes"), MetadataType.Requisite);
					break;
			}
		}

		/// <summary>
		/// Создает объект метаданных нужного класса по виду.
		/// </summary>
		internal static MetadataObject Create(object metadataObject, MetadataType metadataType)
		{
			switch (metadataType)
			{
				case MetadataType.InformationRegister:
				case MetadataType.AccumulationRegister:
				case MetadataType.AccountingRegister:
				case MetadataType.CalculationRegister:
					return new RegisterMetadataBase(metadataObject, metadataType);
				default:
					return new MetadataObject(metadataObject, metadataType);
			}
		}

		/// <summary>
		/// Реквизиты; <c>null</c> у объектов без реквизитов (константа, перечисление, журнал, реквизит).
		/// </summary>
		public MetadataObjectCollection Requisites
		{
			get { return requisites; }
		}

		/// <summary>
		/// Табличные части справочника или документа, иначе <c>null</c>.
		/// </summary>
		public MetadataObjectCollection TableParts
		{
			get { return tableParts; }
		}
	}
}
