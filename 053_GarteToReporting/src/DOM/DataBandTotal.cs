using System;
using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Data.Groupping;
using GarteTo.Reporting.Data.Olap;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A total of a data band: an aggregate function over an expression evaluated for every record,
	/// read by name through GetTotal.
	/// </summary>
	public class DataBandTotal : IAggregateDescription
	{
		private string name = string.Empty;
		private string expression = string.Empty;
		private AggregateFunctionFactory aggregateFunction = new AggregateFunctionFactory.Sum();
		internal DataBand band;

		/// <summary>
		/// Gets or sets the name of the total.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		public string Name
		{
			get { return name; }
			set { name = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the expression whose values are aggregated.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		public string Expression
		{
			get { return expression; }
			set { expression = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the aggregate function.
		/// </summary>
		[XSerializable]
		public AggregateFunctionFactory AggregateFunction
		{
			get { return aggregateFunction; }
			set { aggregateFunction = value; }
		}

		AggregateFunctionFactory IAggregateDescription.Function
		{
			get { return aggregateFunction; }
		}

		/// <summary>
		/// Evaluates the expression for a record as a number.
		/// </summary>
		public double Calculate(object record)
		{
			object value = band.Engine.EvaluateForRecord(band, record, "Totals" + band.Totals.IndexOf(this));
			if (value == null || value == DBNull.Value)
				return double.NaN;
			return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		public override string ToString()
		{
			return name;
		}
	}
}
