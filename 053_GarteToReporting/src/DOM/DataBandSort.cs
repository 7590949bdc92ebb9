using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Data.Groupping;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A sort key of a data band: an expression evaluated for every record and the order.
	/// </summary>
	public class DataBandSort : ISortDescription
	{
		private string expression = string.Empty;
		private SortOrder order = SortOrder.Ascending;
		internal DataBand band;

		/// <summary>
		/// Gets or sets the expression whose value orders the records.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		public string Expression
		{
			get { return expression; }
			set { expression = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the order of the records.
		/// </summary>
		[XSerializable]
		[DefaultValue(SortOrder.Ascending)]
		public SortOrder Order
		{
			get { return order; }
			set { order = value; }
		}

		/// <summary>
		/// Evaluates the expression for a record.
		/// </summary>
		public object Calculate(object obj)
		{
			return band.Engine.EvaluateForRecord(band, obj, "Sort" + band.Sort.IndexOf(this));
		}

		public override string ToString()
		{
			return expression;
		}
	}
}
