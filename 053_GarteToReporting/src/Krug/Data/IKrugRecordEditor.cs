namespace GarteTo.Reporting.Krug.Data
{
	/// <summary>
	/// A data source whose properties name records of the server's tables, edited by
	/// <see cref="KrugRvLinksEditor"/>.
	/// </summary>
	public interface IKrugRecordEditor
	{
		/// <summary>
		/// Gets the id of the table the property's record belongs to.
		/// </summary>
		uint GetTableId(string propertyName);

		/// <summary>
		/// Gets the id of the record the property names.
		/// </summary>
		uint GetRecordId(string propertyName);

		/// <summary>
		/// Sets the id of the record the property names.
		/// </summary>
		void SetRecordId(string propertyName, uint recordId);
	}
}
