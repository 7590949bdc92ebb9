using System.Collections;

namespace GarteTo.Reporting.Data.Olap
{
	/// <summary>
	/// Specifies a way to calculate a unique field value set.
	/// </summary>
	/// <returns>A key is <see cref="Field"/> object, a value is corresponds field value convert to double.</returns>
	public delegate Hashtable CalculateRecordDelegate();
}
