/*
 * Keeps field items in an ordered list plus a hashtable keyed by each item's Value for lookup.
 * Changed is raised after each Add so the owning FieldItem resets its cached counts.
 */
using System;
using System.Collections;

namespace GarteTo.Olap
{
	public class FieldItemCollection : ICollection
	{
		private ArrayList innerList;
		private Hashtable valueItem = new Hashtable();
		public event EventHandler Changed;

		public FieldItemCollection()
		{
			this.innerList = new ArrayList();
		}

		public FieldItem this[int index]
		{
			get { return (FieldItem)innerList[index]; }
		}

		public FieldItem this[object value]
		{
			get { return (FieldItem)valueItem[value]; }
		}

		public FieldItem this[int index, bool backOrder]
		{
			get 
			{
				// With backOrder, the last item stays last and the rest are reversed: for four
				// items, indexes 0, 1, 2, 3 map to 2, 1, 0, 3.
				if (!backOrder) return this[index];
				if (index == this.Count - 1) return this[index];
				int newindex = this.Count - 2 - index;
				return this[newindex];
			}
		}


       
		public FieldItem Add(FieldItem value)
		{
			innerList.Add(value);
			// Hashtable.Add throws for a null or duplicate Value, and by then the list add above
			// has already happened.
			valueItem.Add(value.Value, value);
			if (this.Changed != null) 
			{
				this.Changed(this, EventArgs.Empty);
			}
			return value;
		}

		public void Sort(IComparer comparer)
		{
			// Reorders only the list and raises no Changed event; value lookup is unaffected.
			innerList.Sort(comparer);
		}

        public IEnumerator GetEnumerator()
        {
            return innerList.GetEnumerator();
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public int Count
        {
            get { return innerList.Count; }
        }


        public void CopyTo(Array array, int index)
        {
            innerList.CopyTo(array, index);
        }

        public Object SyncRoot
        {
            get { return innerList.SyncRoot; }
        }
	}
}
