/*
 * Keeps an ordered list of IDataWizardControl items in the list that CollectionBase provides, with
 * each method passing straight through to it. Duplicates are allowed, and Remove drops only the
 * first match.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Wizards
{
    internal class DataWizardControlCollection: CollectionBase
    {
        /// <summary>
        /// Returns the same object it was given, so a caller can add an item and keep a reference
        /// to it in one expression.
        /// </summary>
        public IDataWizardControl Add(IDataWizardControl value)
        {
            List.Add(value);
            return value;
        }

        public void Add(IDataWizardControl[] values)
        {
            // Items are added one at a time in array order through the single-item Add, so a null
            // array fails at the foreach.
            foreach (IDataWizardControl item in values)
                Add(item);
        }

        public void Remove(IDataWizardControl value)
        {
            List.Remove(value);
        }

        public void Insert(int index, IDataWizardControl value)
        {
            List.Insert(index, value);
        }

        public bool Contains(IDataWizardControl value)
        {
            return List.Contains(value);
        }

        public int IndexOf(IDataWizardControl value)
        {
            return List.IndexOf(value);
        }

        public IDataWizardControl this[int index]
        {
            get
            {
                // The as cast gives null, not an exception, if the stored object is not an
                // IDataWizardControl.
                return List[index] as IDataWizardControl;
            }
            set
            {
                List[index] = value;
            }
        }
    }
}
