/*
 * A list of undo records with a nesting counter and a cached UndoCount that skips Navigate records
 * without data. BeginUpdate and EndUpdate nest, and the EndUpdate that returns the counter to zero
 * recounts through Update.
 */
using System.Collections.Generic;
using GarteTo.Reporting.VelneNo.Common;

namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
    public class UndoList : List<IUndoData>, IUndoList
    {

        int updateCount = 0;

        public virtual int BeginUpdate()
        {
            updateCount++;
            return updateCount;
        }

        public virtual int EndUpdate()
        {
            updateCount--;
            if (updateCount == 0)
                Update();
            return updateCount;
        }

        public virtual int DisableUpdate()
        {
            updateCount++;
            return updateCount;
        }

        /// <summary>
        /// Shares the counter with BeginUpdate but never recounts, so a DisableUpdate and
        /// EnableUpdate pair leaves UndoCount unchanged.
        /// </summary>
        public virtual int EnableUpdate()
        {
            updateCount--;
            return updateCount;
        }

        int undoCount = 0;

        /// <summary>
        /// Example: one non-Navigate record, a Navigate with null Data and a Navigate with Data
        /// give an undoCount of 2.
        /// </summary>
        public void Update()
        {
            undoCount = 0;
            foreach (IUndoData item in this)
                if ((item.Operation != UndoOperation.Navigate) || (item.Data != null))
                    undoCount++;
        }

        public virtual int UpdateCount
        {
            get { return updateCount; }
        }

        public new void Clear()
        {
            base.Clear();
            undoCount = 0;
        }

        /// <summary>
        /// These hide rather than override, so calls through a List or IList reference, or
        /// inherited members such as Insert, leave undoCount stale until Update runs.
        /// </summary>
        public new void Add(IUndoData item)
        {
            base.Add(item);
            if ((item.Operation != UndoOperation.Navigate) || (item.Data != null))
                undoCount++;
        }

        public new void RemoveAt(int index)
        {
            IUndoData item = this[index];
            if ((item.Operation != UndoOperation.Navigate) || (item.Data != null))
                undoCount--;
            base.RemoveAt(index);
        }

        public int UndoCount
        {
            get { return undoCount; }
        }

    }
}
