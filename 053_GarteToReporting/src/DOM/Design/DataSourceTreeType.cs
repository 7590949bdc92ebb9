/*
 * Ways a data source tree can be arranged: all together, by band or by data source.
 */
using System;

namespace GarteTo.Reporting.DOM.Design
{
	[Serializable]
	[Framework.ExcludeDocumentationAttribute]
	public enum DataSourceTreeType
	{
		All, ByBand, ByDataSource
	}
}
