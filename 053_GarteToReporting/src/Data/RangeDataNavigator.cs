/*
 * Presents the whole numbers 1 to recordsNumber as a list of records, using a cursor that Reset
 * and MoveNext drive. PropogateMode shifts both the reported record number and the end test by
 * one.
 */
using System.Collections;

namespace GarteTo.Reporting.Data
{
    public class RangeDataNavigator : DataNavigator
    {
        #region PROTECTED SELF DATA
        /// <summary>
        /// Number of records in the range; GetList returns this many values.
        /// </summary>
        private int recordsNumber;
        private int current;
        /// <summary>
        /// Only read in this class, so it keeps its default of zero and Reset moves the cursor back
        /// to 0.
        /// </summary>
        private int startIndex;
        #endregion

        #region ENCAPSULED PROPERTIES
        public override object Current
        {
            // The current record is the record number itself, not an element fetched from GetList.
            get{return this.RecordNumber;}
        }
        public override object FirstRecord
        {
            get { return this.RecordNumber + 1; }
        }
        #endregion
        
        #region METHODS
        /// <summary>
        /// Builds a new array on each call, so with recordsNumber 3 it returns {1, 2, 3}.
        /// </summary>
        public override IList GetList()
        {
            object[] res = new object[this.recordsNumber];
            for (int i = 0; i < this.recordsNumber; i++)
            {
                res[i] = i+1;
            }
            return res;
        }
        public override void MoveNext()
        {
            this.current++;
        }
        public override void Reset()
        {
            this.current = this.startIndex;
        }
        #endregion
        
        #region INIT/DISPOSE
        public RangeDataNavigator(int recordsNumber)
        {
            this.recordsNumber = recordsNumber;
            Reset();
        }
        #endregion

        #region PROPERTIES OVERLOADING

        public override bool IsFirstRecord
        {
            get { return current == startIndex + 1; }
        }

        public override bool HasMoreItems
        {
            get {
                // With recordsNumber 3, after Reset, this mode stops once current reaches 2, while
                // the other mode stops at 3.
                if (this.PropogateMode)
                {
                    return this.current + 1 < this.recordsNumber;
                }
                else
                {
                    return this.current < this.recordsNumber;  
                }
            }
        }

        public override int RecordNumber 
        {
            get {
                if (this.PropogateMode)
                {
                    // In this mode a cursor at 0 reports record 1, so numbering starts from one.
                    return this.current +1;
                }
                else
                {
                    return this.current;
                }  
            }
        }

        public override bool IsCollection { get { return true; } }
        #endregion

    }
}
