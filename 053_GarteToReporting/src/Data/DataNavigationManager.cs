using System;
using System.Collections.Generic;
using System.Text;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// Resolves data paths ("dataSet1.Customers.Orders.Amount") while a report renders: the first
	/// items name a data source or the path of a navigator being walked, the others fields of its
	/// current record. Items holding dots are written in brackets ("[Order.Details]").
	/// </summary>
	public class DataNavigationManager
	{
		private IDataSourceManager sources;
		private List<NavigatorEntry> entries = new List<NavigatorEntry>();

		/// <summary>
		/// Initializes a manager that finds data sources by name through the given manager.
		/// </summary>
		public DataNavigationManager(IDataSourceManager sources)
		{
			this.sources = sources;
		}

		#region Paths

		/// <summary>
		/// Splits a path into its items; brackets keep dots inside an item.
		/// </summary>
		public static string[] StringToPath(string path)
		{
			List<string> items = new List<string>();
			if (string.IsNullOrEmpty(path))
				return items.ToArray();
			StringBuilder item = new StringBuilder();
			int depth = 0;
			foreach (char c in path)
			{
				if (c == '[')
				{
					if (depth++ == 0)
						continue;
				}
				else if (c == ']')
				{
					if (--depth == 0)
						continue;
				}
				else if (c == '.' && depth == 0)
				{
					items.Add(item.ToString());
					item.Length = 0;
					continue;
				}
				item.Append(c);
			}
			items.Add(item.ToString());
			return items.ToArray();
		}

		/// <summary>
		/// Writes an item for a path, in brackets when it holds a dot or a bracket.
		/// </summary>
		public static string PathItemToString(string item)
		{
			if (item == null)
				return string.Empty;
			if (item.IndexOf('.') >= 0 || item.IndexOf('[') >= 0 || item.IndexOf(']') >= 0)
				return "[" + item + "]";
			return item;
		}

		/// <summary>
		/// Appends an item (or a path) to a path.
		/// </summary>
		public static string CombinePathItem(string path, string item)
		{
			if (string.IsNullOrEmpty(path))
				return item;
			if (string.IsNullOrEmpty(item))
				return path;
			return path + "." + item;
		}

		#endregion

		#region Navigators

		/// <summary>
		/// Creates a navigator over the data a path leads to.
		/// </summary>
		public DataNavigator GetNavigator(string path)
		{
			DataNavigator navigator = DataNavigator.CreateNavigator(Resolve(path, true));
			navigator.Name = path;
			return navigator;
		}

		/// <summary>
		/// Creates a navigator over a path and makes its current record reachable by the path
		/// (and by the alias) until EndNavigator.
		/// </summary>
		public DataNavigator StartNavigator(string path, string alias)
		{
			DataNavigator navigator = GetNavigator(path);
			entries.Add(new NavigatorEntry(StringToPath(path), alias, navigator));
			return navigator;
		}

		/// <summary>
		/// Creates a navigator over a path and makes its current record reachable by the path.
		/// </summary>
		public DataNavigator StartNavigator(string path)
		{
			return StartNavigator(path, null);
		}

		/// <summary>
		/// Stops a navigator started by StartNavigator.
		/// </summary>
		public void EndNavigator(DataNavigator navigator)
		{
			for (int i = entries.Count - 1; i >= 0; i--)
				if (entries[i].Navigator == navigator)
				{
					entries.RemoveAt(i);
					return;
				}
		}

		/// <summary>
		/// Sets the record a started navigator stands on, for navigators walked in another order
		/// (grouped or sorted).
		/// </summary>
		public void SetCurrentRecord(DataNavigator navigator, object record)
		{
			for (int i = entries.Count - 1; i >= 0; i--)
				if (entries[i].Navigator == navigator)
				{
					entries[i].Record = record;
					entries[i].HasRecord = true;
					return;
				}
		}

		/// <summary>
		/// Reads the value a path leads to: a field value, or a record.
		/// </summary>
		public object GetValue(string path)
		{
			object value = Resolve(path, false);
			if (value is DataNavigator)
				return ((DataNavigator)value).ValidRecord;
			return value;
		}

		private object Resolve(string path, bool asData)
		{
			string[] parts = StringToPath(path);
			if (parts.Length == 0)
				throw ReportingExceptionBuilder.CanNotFindDataSource(path);
			int used;
			object value = FindRecord(parts, out used);
			if (used == 0)
			{
				value = sources != null ? sources.GetDataSource(parts[0]) : null;
				if (value == null)
					throw ReportingExceptionBuilder.CanNotFindDataSource(parts[0]);
				used = 1;
				if (parts.Length == 1)
					return value;
				DataNavigator navigator = DataNavigator.CreateNavigator(value);
				navigator.PropogateMode = true;
				if (!(value is System.Data.DataSet) && navigator.IsCollection)
					value = navigator.ValidRecord;
			}
			for (int i = used; i < parts.Length; i++)
			{
				DataNavigator navigator = DataNavigator.CreateNavigator(value);
				navigator.PropogateMode = true;
				DataNavigator field = navigator.GetFieldNavigator(parts[i]);
				value = field is SingleObjectDataNavigator && !(field is DataSetDataNavigator) ? field.FirstRecord : (object)field;
			}
			return value;
		}

		/// <summary>
		/// Finds the current record of the innermost started navigator whose path or alias begins
		/// the given path; used gets how many items matched.
		/// </summary>
		private object FindRecord(string[] parts, out int used)
		{
			for (int i = entries.Count - 1; i >= 0; i--)
			{
				NavigatorEntry entry = entries[i];
				int n = entry.Match(parts);
				if (n > 0)
				{
					used = n;
					return entry.HasRecord ? entry.Record : entry.Navigator.ValidRecord;
				}
			}
			used = 0;
			return null;
		}

		#endregion

		private class NavigatorEntry
		{
			private string[] path;
			private string alias;
			public DataNavigator Navigator;
			public object Record;
			public bool HasRecord;

			public NavigatorEntry(string[] path, string alias, DataNavigator navigator)
			{
				this.path = path;
				this.alias = alias;
				Navigator = navigator;
			}

			public int Match(string[] parts)
			{
				if (!string.IsNullOrEmpty(alias) && parts[0] == alias)
					return 1;
				if (path.Length == 0 || path.Length > parts.Length)
					return 0;
				for (int i = 0; i < path.Length; i++)
					if (path[i] != parts[i])
						return 0;
				return path.Length;
			}
		}
	}
}
