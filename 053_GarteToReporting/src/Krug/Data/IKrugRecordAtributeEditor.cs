namespace GarteTo.Reporting.Krug.Data
{
	/// <summary>
	/// A data source whose properties name an attribute (an <see cref="Ralvatix.ERvFloatAtributes"/>
	/// value) of a record, edited by <see cref="KrugRvLinksEditor"/>.
	/// </summary>
	public interface IKrugRecordAtributeEditor
	{
		/// <summary>
		/// Gets the attribute the property names.
		/// </summary>
		int GetAtribute(string propertyName);

		/// <summary>
		/// Sets the attribute the property names.
		/// </summary>
		void SetAtribute(string propertyName, int value);
	}
}
