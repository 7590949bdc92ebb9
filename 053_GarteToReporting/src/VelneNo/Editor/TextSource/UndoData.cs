/*
 * One mutable undo record: the operation, its data, the reason, an update count, flags and a Point
 * position. Each value sits behind a virtual property, so subclasses can change how any of them is
 * stored or read.
 */
using System.Drawing;

using GarteTo.Framework.Serialization;
using GarteTo.Framework.ComponentModel;

namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
    public class UndoData : IUndoData
    {

        UndoOperation operation;

        UpdateReason reason;

        int updateCount;

        UndoFlags undoFlag;

        object data;

        Point position;

        /// <summary>
        /// Assigns through the virtual setters, so subclass overrides run during construction;
        /// Reason defaults to Other, while UpdateCount, UndoFlag and Position keep their zero
        /// defaults.
        /// </summary>
        public UndoData(UndoOperation operation, object data)
        {
            this.Operation = operation;
            this.Data = data;
            this.Reason = UpdateReason.Other;
        }

        public virtual UndoOperation Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        public virtual UpdateReason Reason
        {
            get { return reason; }
            set { reason = value; }
        }

        public virtual int UpdateCount
        {
            get { return updateCount; }
            set { updateCount = value; }
        }

        public virtual UndoFlags UndoFlag
        {
            get { return undoFlag; }
            set { undoFlag = value; }
        }

        public virtual object Data
        {
            get { return data; }
            set { data = value; }
        }

        public virtual Point Position
        {
            get { return position; }
            set { position = value; }
        }

    }
}
