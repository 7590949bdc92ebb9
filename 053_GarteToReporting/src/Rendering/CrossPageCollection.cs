/*
 * A typed list of PageInfoCollection entries, so together with PageInfoCollection it forms a
 * two-level grid of PageInfo objects. Items keep insertion order unless Insert or the setter
 * rearranges them.
 */
using System;

namespace GarteTo.Reporting.Rendering
{

    internal class CrossPageCollection : System.Collections.CollectionBase
    {

        /// <summary>
        /// Returns its argument so a caller can add a collection and keep filling it in one
        /// expression.
        /// </summary>
        public PageInfoCollection Add(PageInfoCollection value)
        {
            this.List.Add(value);
            return value;
        }

        public void AddRange(PageInfoCollection[] values)
        {
            foreach (PageInfoCollection item in values)
                this.Add(item);
        }

        public void Remove(PageInfoCollection value)
        {
            this.List.Remove(value);
        }

        public void Insert(int index, PageInfoCollection value)
        {
            this.List.Insert(index, value);
        }

        public bool Contains(PageInfoCollection value)
        {
            return this.List.Contains(value);
        }

        public int IndexOf(PageInfoCollection value)
        {
            return this.List.IndexOf(value);
        }

        public PageInfoCollection this[int index]
        {
            get
            {
                return ((PageInfoCollection)(this.List[index]));
            }
            set
            {
                this.List[index] = value;
            }
        }

        /// <summary>
        /// Reads row i, then item j within it; for example this[1, 2] gives the third PageInfo of
        /// the second collection.
        /// </summary>
        public PageInfo this[int i, int j]
        {
            get
            {
                return this[i][j];
            }
        }

    }
}
