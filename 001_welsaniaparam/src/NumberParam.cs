using System;

namespace welsania.param
{
	/// <summary>
	/// Числовой параметр; значение - RefNumber, в XML - с точкой как десятичным разделителем
	/// </summary>
	public class NumberParam : DataParam
	{
		#region Constructors

		/// <summary>
		/// Конструктор класса
		/// </summary>
		public NumberParam(string paramcode) : base(paramcode) {}
		protected NumberParam(NumberParam param) : base(param) {}

		#endregion Constructors

		public override DataParam CloneStruct()
		{
			return new NumberParam(this);
		}

		/// <summary>
		/// Mappings are ignored; a destination that is not a NumberParam throws an
		/// InvalidCastException.
		/// </summary>
		public override DataParam MapData(DataParam paramDst, string[] mappings)
		{
			DataParam dst =
				(paramDst == null ? new NumberParam(this.ParamCode) : (NumberParam)paramDst);
			dst.Value = this.Value;
			return dst;
		}

		public override int CompareTo(object obj)
		{
			NumberParam param = obj as NumberParam;
			if (param == null)
				return 1;
			if (this.Value == null)
				return param.Value == null ? 0 : -1;
			return ((RefNumber)this.Value).CompareTo(param.Value);
		}

		/// <summary>
		/// Text that is not a number gives null, as RefNumber.ParseInvariant does.
		/// </summary>
		protected override object ParseValue(string s)
		{
			return RefNumber.ParseInvariant(s);
		}

		protected override string FormatValue()
		{
			RefNumber n = this.Value as RefNumber;
			return n == null ? null : n.ToStringInvariant();
		}

		#region Type Property

		public override string Type
		{
			get {return DataParam.TYPE_Number;}
		}

		#endregion Type Property
	}
}
