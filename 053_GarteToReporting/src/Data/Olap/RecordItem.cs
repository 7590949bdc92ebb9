/*
 * Holds one source record together with two field item collections, one for the X items and one
 * for the Y items, which callers fill after construction.
 */
namespace GarteTo.Reporting.Data.Olap
{
	public class RecordItem
	{
		#region PROTECTED FIELDS

		private object record;
		private FieldItemGenericCollection xItems;
		private FieldItemGenericCollection yItems;

		#endregion

		#region INIT/DISPOST

		/// <summary>
		/// Both collections start empty, and the two dimension counts are not used here.
		/// </summary>
		public RecordItem(object record, int xDimensionsCount, int yDimensionsCount)
		{
			this.record = record;
			this.xItems = new FieldItemGenericCollection();
			this.yItems = new FieldItemGenericCollection();
		}

		#endregion

		#region PUBLIC PROPERTIES

		public object Record
		{
			get { return this.record; }
		}
		public FieldItemGenericCollection XItems
		{
			get { return this.xItems; }
		}
		public FieldItemGenericCollection YItems
		{
			get { return this.yItems; }
		}

		#endregion
	}
}
