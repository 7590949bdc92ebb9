using GarteTo.Framework;

namespace GarteTo.Olap.Data
{
	/// <summary>
	/// Summary description for OlapEngine.
	/// </summary>
	[ExcludeDocumentation]
	public abstract class OlapEngine
	{
		#region Service methods / обслуживание
		/// <summary>
		/// Построить лист
		/// </summary>
		/// <param name="dataSource">источник данных</param>
		/// <param name="layout">структура следа</param>
		public PivotTable BuildPivotTable(DataCubeLayout layout, object dataSource)
		{
			// Convenience overload with no engine site; derived engines must accept a null site.
			return BuildPivotTable(layout, dataSource, null);
		}
		
		/// <summary>
		/// Построить лист
		/// </summary>
		/// <param name="dataSource">источник данных</param>
		/// <param name="layout">структура следа</param>
		/// <param name="engineSite">engine's site</param>
		public abstract PivotTable BuildPivotTable(DataCubeLayout layout, object dataSource, IEngineSite engineSite);
		#endregion		
	}
}
