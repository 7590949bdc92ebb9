using System.ComponentModel;
using System.Drawing;
using GarteTo.Reporting.Data.Olap;

namespace GarteTo.Reporting.Designer.Wizard
{
	/// <summary>
	/// Information about field layout.
	/// </summary>
	public class FieldLayoutInfo
	{
		/// <summary>
		/// Name of the data field that this layout entry shows.
		/// </summary>
		private string _dataMember;
		private string _title;
		/// <summary>
		/// Unit and allowed range are not checked here. Any double value is stored as given.
		/// </summary>
		private double _width;

		private AggregateFunctionFactory _aggregateFunction;
		private ContentAlignment _alignment;

		/// <summary>
		/// Field name.
		/// </summary>
		public string DataMember
		{
			get
			{
				return _dataMember;
			}
			set
			{
				_dataMember = value;
			}
		}

		/// <summary>
		/// Field title.
		/// </summary>
		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}

		/// <summary>
		/// Field width.
		/// </summary>
		public double Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}

		/// <summary>
		/// Aggregate function.
		/// </summary>
		[TypeConverter (typeof (AggregateFunctionFactoryTypeConverter))]
		public AggregateFunctionFactory AggregateFunction
		{
			get
			{
				return _aggregateFunction;
			}
			set
			{
				_aggregateFunction = value;
			}
		}

		/// <summary>
		/// Content alignment.
		/// </summary>
		public ContentAlignment Alignment
		{
			get
			{
				return _alignment;
			}
			set
			{
				_alignment = value;
			}
		}
	}
}
