using GarteTo.Reporting.Data;

namespace GarteTo.Reporting.Krug.Data
{
	/// <summary>
	/// Declares the abstract base data source class that provides parameters to the report template.
	/// </summary>
	public abstract class KrugDocumentDataSource : DocumentDataSource
	{
	}
}
