namespace GarteTo.Reporting.Data.Olap
{
	/// <summary>
	/// Specifies a way to add a current record in the PivotTable.
	/// </summary>
	/// <remarks>If ByPassRecordDelegate method return false, the current record is ignored.</remarks>
	public delegate bool ByPassRecordDelegate();
}
