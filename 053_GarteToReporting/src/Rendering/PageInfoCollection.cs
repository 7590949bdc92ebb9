/*
 * A typed list of PageInfo objects kept in insertion order; CrossPageCollection holds these as
 * rows, and its two-index indexer reads through this class's indexer.
 */
using System;

namespace GarteTo.Reporting.Rendering
{
	
	internal class PageInfoCollection : System.Collections.CollectionBase
	{
		
		public PageInfo Add(PageInfo value)
		{
			this.List.Add(value);
			return value;
		}

		public void AddRange(PageInfo[] values)
		{
			foreach (PageInfo item in values)
				this.Add(item);
		}

		public void Remove(PageInfo value)
		{
			this.List.Remove(value);
		}

		/// <summary>
		/// Items at or after index move up by one, so indexes stored for them earlier go stale.
		/// </summary>
		public void Insert(int index, PageInfo value)
		{
			this.List.Insert(index, value);
		}

		public bool Contains(PageInfo value)
		{
			return this.List.Contains(value);
		}

		public int IndexOf(PageInfo value)
		{
			return this.List.IndexOf(value);
		}

		public PageInfo this[int index]
		{
			get
			{
				return ((PageInfo) (this.List[index]));
			}
			set
			{
				this.List[index] = value;
			}
		}
		
	}
}
