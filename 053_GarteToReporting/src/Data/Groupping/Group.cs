using System;
using System.Collections;
using GarteTo.Framework;
using GarteTo.Reporting.Data.Olap;

namespace GarteTo.Reporting.Data.Groupping
{
    /// <summary>
    /// Represents a group of reporting data elements by a single groupping value. 
    /// </summary>
    [ExcludeDocumentationAttribute]
    public abstract class Group
    {
        /// <summary>
        /// Base for one grouping bucket; name, sort key and first record are fixed at construction,
        /// and totals build up as elements are added.
        /// </summary>
        private object name;
        private object sort;
        private object firstRecord;
        /// <summary>
        /// Created lazily on the first element, one function per layout aggregate in the same
        /// order, so an index matches layout.Aggregates.
        /// </summary>
        private IAggregateFunction[] totals;

        /// <summary>
        /// Gets elements belonged to this group.
        /// </summary>
        public abstract IList Items { get; }
        /// <summary>
        /// Adds element to a group.
        /// </summary>
        /// <param name="element">Element to add.</param>
        /// <param name="layout">Data layout.</param>
        public abstract void AddElement(object element, IDataLayout layout, int level);

        /// <summary>
        /// Sorts elements in a group.
        /// </summary>
        /// <param name="comparison">Comparasion delegate.</param>
        /// <param name="sortElements">True to sort elements in a group.</param>
        public abstract void SortElements(Comparison<Element> comparison, bool sortElements);

        /// <summary>
        /// Constructs an object instance.
        /// </summary>
        /// <param name="name">Group name value.</param>
        /// <param name="sort">Group sorting value.</param>
        /// <param name="firstRecord">First record with group name of group sort value.</param>
        public Group(object name, object sort, object firstRecord)
        {
            this.name = name;
            this.sort = sort;
            this.firstRecord = firstRecord;
        }

        /// <summary>
        /// Gets name value for the group.
        /// </summary>
        public object Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Gets sort value for the group.
        /// </summary>
        public object Sort
        {
            get
            {
                return sort;
            }
        }

        /// <summary>
        /// Gets first record with group name or sort value in the group.
        /// </summary>
        public object FirstRecord
        {
            get
            {
                return firstRecord;
            }
        }

        /// <summary>
        /// Processes element by layout aggregates.
        /// </summary>
        /// <param name="element">Element to process.</param>
        /// <param name="layout">Layout.</param>
        protected void ProcessAggregates(object element, IDataLayout layout)
        {
            // With no aggregates, totals stays null and GetAggregate returns NaN.
            if (layout.Aggregates.Count > 0)
            {
                if (totals == null)
                {
                    // New function instances are made so that each group keeps its own running
                    // totals instead of sharing state with the layout.
                    totals = new IAggregateFunction[layout.Aggregates.Count];
                    for (int n = 0; n < layout.Aggregates.Count; n++)
                        totals[n] = layout.Aggregates[n].Function.CreateFunction(); // make totals copy
                }

                for (int n = 0; n < layout.Aggregates.Count; n++)
                    totals[n].AddValue(layout.Aggregates[n].Calculate(element));
            }
        }

        /// <summary>
        /// Gets aggregate value by index.
        /// </summary>
        /// <param name="index">Aggregate index.</param>
        /// <returns>Aggregate result value.</returns>
        public double GetAggregate(int index)
        {
            // NaN marks a group that has no totals; an index out of range still throws.
            if (totals == null)
                return double.NaN;
            return totals[index].GetResult();
        }

        public double GetAggregate(int index, double defaultValue)
        {
            // Falls back to defaultValue when there are no totals or the function reports no valid
            // result, e.g. a group with no counted values.
            if (totals != null && totals[index] != null && totals[index].ValidResult)
                return totals[index].GetResult();
            return defaultValue;
        }
	}
}
