using GarteTo.Framework;

namespace GarteTo.Olap.Data
{
	/// <summary>
	/// Summary description for RecordItem.
	/// </summary>
	[ExcludeDocumentation]
	public class RecordItem
	{
		private object record;
		private FieldItem[] xItems;
		private FieldItem[] yItems;

		public RecordItem(object record, int xDimensionsCount, int yDimensionsCount)
		{
			this.record = record;
			// Arrays start filled with null; each slot is set once the record is placed on that
			// dimension.
			xItems = new FieldItem[xDimensionsCount];
			yItems = new FieldItem[yDimensionsCount];
		}

		#region Fields

		/// <summary>
		/// Data source's record
		/// </summary>
		public object Record
		{
			get{return this.record;}
		}

		/// <summary>
		/// xItems
		/// </summary>
		public FieldItem[] XItems
		{
			get{return this.xItems;}
		}

		/// <summary>
		/// yItems
		/// </summary>
		public FieldItem[] YItems
		{
			get{return this.yItems;}
		}
		#endregion
	}
}
