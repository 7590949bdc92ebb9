using System;
using System.Collections.Generic;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Represents a collection that contains Page's instances.
	/// </summary>
	[Serializable]
	public class PageCollection : System.Collections.CollectionBase
	{
        private ReportComponent parent;

        /// <summary>
        /// Initializes a new instance of the PageCollection class.
        /// </summary>
        public PageCollection()
        {
        }

	    /// <summary>
	    /// Pages added through a collection built here get this owner assigned; the public
	    /// constructor leaves it null, so added pages keep their own Parent.
	    /// </summary>
	    internal PageCollection(ReportComponent parent)
	    {
	        this.parent = parent;
	    }

	    /// <summary>
        /// Adds the specified instance of the Page class to the collection.
        /// </summary>
        /// <param name="value">The Page to add.</param>
		public Page Add(Page value)                   
		{
			// Goes through CollectionBase.List, so OnInsert runs and sets the page's Parent before
			// the page is stored.
			List.Add(value);
            return value;
		}

		public void AddRange(Page[] values)
		{
			// Pages are added one at a time in array order, so each passes through OnInsert; a
			// null array throws before anything is added.
			for(int i = 0; i < values.Length; i++)	
			{
				this.Add(values[i]);
			}
		}

		public void Remove(Page value)   
		{
			List.Remove(value);
		}

        public void Insert(int index, Page value)   
        {
            List.Insert(index, value);
        }

		public bool Contains(Page value) 
		{
			return List.Contains(value);
		}

		public Page this [int index] 
		{
			get
			{ 
                // Any negative index throws instead of returning a page.
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException("index");
                }

                return List[index] as Page; 
            }
		}

        /// <summary>
        /// Returns the index of the specified value in the collection.
        /// </summary>
        /// <param name="value">An instance of the Page for which to find the position.</param>
        /// <returns>The 0-based index of the specified value.</returns>
		public int IndexOf(Page value) 
		{
			return List.IndexOf(value);
		}

        /// <summary>
        /// Fires when the value is inserted into the collection.
        /// </summary>
        /// <param name="index">An 0-based index of the point at which to insert.</param>
        /// <param name="value">The Page to insert.</param>
        protected override void OnInsert(int index, object value)
        {
            // A collection without an owner leaves the page's existing Parent untouched.
            if (parent != null)
            {
                ((Page) value).Parent = parent;
            }

            // The base hook runs after Parent is set, so the page is linked before CollectionBase
            // stores it.
            base.OnInsert(index, value);
        }

        /// <summary>
        /// Fires when the value is removed from the collection.
        /// </summary>
        /// <param name="index">An 0-based index of the value to remove.</param>
        /// <param name="value">The Page to remove.</param>
        protected override void OnRemove(int index, object value)
        {
            Page page = (Page) value;

            // Parent is cleared only when it still points to this owner, so a page already moved
            // to another owner keeps that link.
            if (parent == page.Parent)
            {
                page.Parent = null;
            }

            base.OnRemove(index, value);
        }
	}
}
