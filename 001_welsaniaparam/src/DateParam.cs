using System;
using System.Xml;

namespace welsania.param
{
	/// <summary>
	/// Параметр-дата; значение - DateTime, в XML - в формате xs:dateTime
	/// </summary>
	public class DateParam : DataParam
	{
		#region Constructors

		/// <summary>
		/// Конструктор класса
		/// </summary>
		public DateParam(string paramcode) : base(paramcode) {}
		protected DateParam(DateParam param) : base(param) {}

		#endregion Constructors

		public override DataParam CloneStruct()
		{
			return new DateParam(this);
		}

		/// <summary>
		/// Mappings are ignored; a destination that is not a DateParam throws an
		/// InvalidCastException.
		/// </summary>
		public override DataParam MapData(DataParam paramDst, string[] mappings)
		{
			DataParam dst =
				(paramDst == null ? new DateParam(this.ParamCode) : (DateParam)paramDst);
			dst.Value = this.Value;
			return dst;
		}

		public override int CompareTo(object obj)
		{
			DateParam param = obj as DateParam;
			if (param == null)
				return 1;
			if (this.Value == null)
				return param.Value == null ? 0 : -1;
			return ((DateTime)this.Value).CompareTo(param.Value);
		}

		/// <summary>
		/// Text that is not a date gives null, as the number reader does.
		/// </summary>
		protected override object ParseValue(string s)
		{
			try
			{
				return XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.RoundtripKind);
			}
			catch {}
			return null;
		}

		protected override string FormatValue()
		{
			if (this.Value == null)
				return null;
			return XmlConvert.ToString((DateTime)this.Value, XmlDateTimeSerializationMode.RoundtripKind);
		}

		#region Type Property

		public override string Type
		{
			get {return DataParam.TYPE_Date;}
		}

		#endregion Type Property
	}
}
