// Stand-in for the collections of the Crystal Reports engine (not served by any registry).
using System.Collections;

namespace CrystalDecisions.CrystalReports.Engine
{
	/// <summary>
	/// Base of the engine's collections.
	/// </summary>
	public abstract class SCRCollection : IEnumerable
	{
		protected ArrayList items = new ArrayList();

		public int Count
		{
			get { return items.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public class Tables : SCRCollection
	{
		public Table this[int index]
		{
			get { return (Table)items[index]; }
		}

		internal void Add(Table table)
		{
			items.Add(table);
		}

		internal Table Find(string name)
		{
			foreach (Table table in items)
				if (table.Name == name)
					return table;
			throw new System.Xml.XmlException("Unknown table " + name + ".");
		}
	}

	public class TableLinks : SCRCollection
	{
		public TableLink this[int index]
		{
			get { return (TableLink)items[index]; }
		}

		internal void Add(TableLink link)
		{
			items.Add(link);
		}
	}

	/// <summary>
	/// Unlike the engine's Sections, this stub has no indexers.
	/// </summary>
	public class Sections : SCRCollection
	{
		internal void Add(Section section)
		{
			items.Add(section);
		}
	}

	public class ReportObjects : SCRCollection
	{
		internal void Add(ReportObject reportObject)
		{
			items.Add(reportObject);
		}
	}
}
