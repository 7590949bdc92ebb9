using System;
using System.Collections;
using System.Collections.Generic;

namespace GarteTo.Reporting.Data.Groupping
{
    /// <summary>
    /// Represents a collection of reporting data elements grouped
    /// by a single groupping value. 
    /// </summary>
    internal sealed class ElementsGroup : Group  
	{
		private List<Element> elements = new List<Element>();

        /// <summary>
        /// Constructs object instance.
        /// </summary>
        /// <param name="name">Group name value.</param>
        /// <param name="sort">Group sorting value.</param>
        /// <param name="firstRecord">First record with group name of group sort value.</param>
		public ElementsGroup(object name, object sort, object firstRecord) : 
			base (name, sort, firstRecord)
		{
		}

		/// <summary>
		/// Gets elements belonged to this group.
		/// </summary>
		public List<Element> Elements
		{
			get
			{
				return elements;
			}
		}

		/// <summary>
		/// Gets elements belonged to this group.
		/// </summary>
		public override IList Items
		{
			get
			{
				return elements;
			}
		}

        /// <summary>
        /// Adds element to a group.
        /// </summary>
        /// <param name="element">Element to add.</param>
        /// <param name="layout">Data layout.</param>
        public override void AddElement(object element, IDataLayout layout, int level)
        {
            // Stays null when the layout has no sort fields, which saves an array per element.
            object[] sortMarkers = null;

            // calculate and save values to sort elements in a groups
            if (layout.Sorting.Count > 0)
            {
                // Sort values are computed once when the element is added, so sorting later does
                // not evaluate expressions again for each comparison.
                sortMarkers = new object[layout.Sorting.Count];
                for (int n = 0; n < layout.Sorting.Count; n++)
                    sortMarkers[n] = layout.Sorting[n].Calculate(element);
            }
            elements.Add(new Element(element, sortMarkers));
            // Runs after the element is stored; an exception here leaves the element in the list
            // without its totals.
            ProcessAggregates(element, layout); // calculate totals
        }

        /// <summary>
        /// Sorts elements in a group.
        /// </summary>
        /// <param name="comparison">Comparasion delegate.</param>
        /// <param name="sortElements">True to sort elements in a group.</param>
        public override void SortElements(Comparison<Element> comparison, bool sortElements)
        {
            // When false, the insertion order from AddElement is kept.
            if (sortElements)
                Elements.Sort(comparison);
        }
	}
}
