using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using GarteTo.Reporting.Components.Design;

namespace GarteTo.Reporting.Components 
{
    /// <summary>
    /// Collection of <see cref="ReportSlot"/>s.
    /// </summary>
    [Editor("GarteTo.Reporting.Components.Design.ReportSlotCollectionEditor, GarteTo.Reporting", typeof(UITypeEditor))]
    public class ReportSlotCollection : CollectionBase 
    {
        /// <summary>
        /// Null when the public constructor is used; slots then keep whatever manager they already
        /// had.
        /// </summary>
        private ReportManager manager;

        /// <summary>
        /// Instantiates a new collection.
        /// </summary>
        public ReportSlotCollection() 
        {
        }
        
        /// <summary>
        /// Slots added through this constructor's collection are bound to the given manager as they
        /// are inserted.
        /// </summary>
        internal ReportSlotCollection(ReportManager manager) 
        {
            this.manager = manager;
        }

        /// <summary>
        /// Add a new value to this collection.
        /// </summary>
        public ReportSlot Add(ReportSlot value) 
        {
            // Goes through List, so OnInsert runs and assigns the manager.
            this.List.Add(value);
            return value;
        }
        
        /// <summary>
        /// Adds the elements of an <see cref="ReportSlot"/> array to the end of this collection.
        /// </summary>
        public void AddRange(ReportSlot[] values) 
        {
            // A null array throws; slots added before a failing one stay in the collection.
            foreach(ReportSlot slot in values)
            {
                Add(slot);
            }
        }
        
        /// <summary>
        /// Removes the specific matching value from this collection.
        /// </summary>
        public void Remove(ReportSlot value) 
        {
            this.List.Remove(value);
        }
        
        /// <summary>
        /// Inserts an element into this collection at the specified index.
        /// </summary>
        public void Insert(int index, ReportSlot value) 
        {
            this.List.Insert(index, value);
        }
        
        /// <summary>
        /// Determines whether a value is in this collection.
        /// </summary>
        /// <returns>true, if it's in this collection, otherwise false.</returns>
        public bool Contains(ReportSlot value) 
        {
            return this.List.Contains(value);
        }

        /// <summary>
        /// Gets an element at the index in this collection.
        /// </summary>
        public ReportSlot this[int index] 
        {
            // Returns null rather than throwing if the stored item is not a ReportSlot.
            get { return this.List[index] as ReportSlot; }
        }

        /// <summary>
        /// Gets an element by name in this collection.
        /// </summary>
        public ReportSlot this[string name]
        {
            get 
            {
                // Linear search with exact, case-sensitive comparison; the first slot with a
                // matching ReportName wins, and null is returned when none matches.
                foreach(ReportSlot slot in List)
                {
                    if (slot.ReportName == name) return slot;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the index of an element in this collection.
        /// </summary>
        /// <param name="value">An element in the collection.</param>
        /// <returns>The index of the element.</returns>
        public int IndexOf(ReportSlot value) 
        {
            return this.List.IndexOf(value);
        }

        /// <summary>
        /// Sets manager for ReportSlot in collection.
        /// </summary>
        /// <param name="index">Index of element.</param>
        /// <param name="value">Value of element.</param>
        protected override void OnInsert(int index, object value) 
        {
            // Overwrites a manager the slot may already have, so a slot belongs to the collection
            // it was last inserted into.
            if (manager != null)
                ((ReportSlot)value).manager = manager;
            base.OnInsert(index, value);
        }

        /// <summary>
        /// Remove manager for ReportSlot in collection.
        /// </summary>
        /// <param name="index">Index of element.</param>
        /// <param name="value">Value of element.</param>
        protected override void OnRemove(int index, object value) 
        {
            ReportSlot slot = (ReportSlot)value;
            // Clears the manager only if it is this collection's, so a slot moved into another
            // collection keeps its new manager.
            if (manager == slot.manager)
                slot.manager = null;
            base.OnRemove(index, value);
        }
    }
}
