/*
 * Wraps a data-bound sequence as a chart data context: the items are copied once into a list,
 * which is then exposed as a single named list.
 */
using System.Collections.Generic;
using GarteTo.Instrumentation.Model;

namespace GarteTo.Charts.Web
{
	/// <summary>
	/// Built by the web viewer's data binding and by the design-time chart designer.
	/// </summary>
	internal class AspDataContext : IDataContext 
	{
		private List<object> list;

		public AspDataContext(System.Collections.IEnumerable data)
		{
			// The enumerable is walked once here, so later reads see a snapshot even if the source
			// changes.
			list = new List<object>();
			foreach (object obj in data)
			{
				list.Add(obj);
			}
		}

		#region IDataContext Members

		/// <summary>
		/// The name is ignored; any requested name returns the same list.
		/// </summary>
		public object GetDataList(string name)
		{
			return list;
		}

		public string[] GetDataListNames()
		{
			return new string[] { "MainDataSource" };
		}
		#endregion
	}
}
