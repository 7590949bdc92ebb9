using System.Collections;
using System.Xml.XPath;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// Walks the items of a list, or of anything enumerable, as records.
	/// </summary>
	public class ListNavigator : DataNavigator
	{
		private IList list;
		private int index;

		/// <summary>
		/// Initializes a navigator over a list.
		/// </summary>
		public ListNavigator(IList list)
		{
			this.list = list;
			Reset();
		}

		/// <summary>
		/// Initializes a navigator over the items of an enumerable.
		/// </summary>
		public ListNavigator(object data)
		{
			list = data as IList;
			if (list == null)
			{
				ArrayList items = new ArrayList();
				if (data is XPathNodeIterator)
				{
					// The iterator's Current is reused; every node is cloned to keep it.
					foreach (XPathNavigator node in (XPathNodeIterator)data)
						items.Add(node.Clone());
				}
				else if (data is IEnumerable)
				{
					foreach (object item in (IEnumerable)data)
						items.Add(item);
				}
				else if (data != null)
					items.Add(data);
				list = items;
			}
			Reset();
		}

		/// <summary>
		/// Gets the current item, or the first one in propagate mode before the walk.
		/// </summary>
		public override object Current
		{
			get
			{
				int i = index < 0 && PropogateMode ? 0 : index;
				return i >= 0 && i < list.Count ? list[i] : null;
			}
		}

		/// <summary>
		/// Gets the first item.
		/// </summary>
		public override object FirstRecord
		{
			get { return list.Count > 0 ? list[0] : null; }
		}

		/// <summary>
		/// Moves to the next item.
		/// </summary>
		public override void MoveNext()
		{
			index++;
		}

		/// <summary>
		/// Moves before the first item.
		/// </summary>
		public override void Reset()
		{
			index = -1;
		}

		/// <summary>
		/// Gets whether another item follows.
		/// </summary>
		public override bool HasMoreItems
		{
			get { return index + 1 < list.Count; }
		}

		/// <summary>
		/// Gets the 1-based number of the current item.
		/// </summary>
		public override int RecordNumber
		{
			get { return index < 0 && PropogateMode ? 1 : index + 1; }
		}

		/// <summary>
		/// Gets whether the current item is the first.
		/// </summary>
		public override bool IsFirstRecord
		{
			get { return index <= 0; }
		}

		/// <summary>
		/// Gets the items.
		/// </summary>
		public override IList GetList()
		{
			return list;
		}

		/// <summary>
		/// A list walks several records.
		/// </summary>
		public override bool IsCollection
		{
			get { return true; }
		}
	}
}
