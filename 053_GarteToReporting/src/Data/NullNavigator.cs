namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// Dummy navigator that emulates an empty table. 
	/// </summary>
	public class NullNavigator : DataNavigator
	{
        /// <summary>
        /// False until MoveNext is called; Reset clears it, so the navigator always starts on its
        /// single empty position.
        /// </summary>
        private bool moved;
        
        /// <summary>
		/// Constructs object instance.
		/// </summary>
		public NullNavigator()
		{
			Reset();
		}
		
		/// <summary>
		/// Gets object beeing navigated.
		/// </summary>
		public override object Current
		{
			get
			{
				return null;
			}
		}

        public override object FirstRecord
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Moves to the next record.	
        /// </summary>
        public override void MoveNext()
        {
            moved = true;
        }

		/// <summary>
		/// Moves to the first record.
		/// </summary>
		public override void Reset()
		{
            moved = false;
		}
			
		/// <summary>
		/// Gets true if navigator contaions more items.
		/// </summary>
		public override bool HasMoreItems
		{
            get
            {
                // Always false, so loops driven by this navigator end at once and never read a
                // record.
                return false;
            }
		}
		
		/// <summary>
		/// Gets index of the current record.
		/// </summary>
		public override int RecordNumber
		{
            get
            {
                // Counts up from zero: 1 after MoveNext, plus 1 more in PropogateMode, so the
                // value is 0, 1 or 2 even though no record exists.
                int count = 0;

                if (this.moved)
                    count++;

                if (this.PropogateMode)
                    count++;

                return count;
            }
		}

        /// <summary>
        /// Gets true when it first record.
        /// </summary>
        public override bool IsFirstRecord
        {
            get
            {
                // True only until the first MoveNext, which lets first-record logic run once for
                // the empty table.
                return !this.moved;
            }
        }		
        
        /// <summary>
        /// Gets all records in the navigator.
        /// </summary>
        public override System.Collections.IList GetList()
        {
            // A new empty array each time, so callers get a list with zero items rather than null.
            return new object[0];
        }
    }
}
