namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Вид объекта или коллекции метаданных.
	/// </summary>
	public enum MetadataType
	{
		/// <summary>Нет вида (табличная часть).</summary>
		None,
		Constants,
		Constant,
		Documents,
		Document,
		DocumentJournals,
		DocumentJournal,
		Requisites,
		Requisite,
		Catalogs,
		Catalog,
		InformationRegisters,
		InformationRegister,
		AccumulationRegisters,
		AccumulationRegister,
		AccountingRegisters,
		AccountingRegister,
		CalculationRegisters,
		CalculationRegister,
		Enums,
		Enum,
		Measures,
		Measure,
		Resources,
		Resource
	}
}
