using GarteTo.Reporting.Data;

namespace GarteTo.Reporting.Ralvatix.Data
{
	/// <summary>
	/// Declares the abstract base data source class that provides parameters to the report template.
	/// </summary>
	public abstract class RalvatixDocumentDataSource : DocumentDataSource
	{
	}
}
