/*
 * Text-valued data parameter whose structure clone, data mapping and ordering work on its Value as
 * a string.
 */
using System;

namespace welsania.param
{
    public class StringParam : DataParam
	{
        #region Constructors

		/// <summary>
		/// Конструктор класса
		/// </summary>
		public StringParam(string paramcode) : base(paramcode) {}
		protected StringParam(StringParam param) : base(param) {}

        #endregion Constructors

        public override DataParam CloneStruct()
        {
            return new StringParam(this);
        }

        /// <summary>
        /// Mappings are ignored and the whole Value is copied. A non-null target must be a
        /// StringParam, or the cast throws.
        /// </summary>
        public override DataParam MapData(DataParam paramDst, string [] mappings)
        {
            DataParam dst = 
                (paramDst == null ? new StringParam(this.ParamCode) : (StringParam)paramDst);
            dst.Value = this.Value;
         return dst;
        }

        /// <summary>
        /// Culture-sensitive comparison. A Value that is not a string counts as null and sorts
        /// first, and any object that is not a StringParam ranks below this one.
        /// </summary>
        public override int CompareTo(object obj)
        {
            StringParam param = obj as StringParam;
            if (param != null) 
                return String.Compare(this.Value as string, param.Value as string);
            else
                return 1;
        }

		#region Type Property

		public override string Type
		{
			get {return DataParam.TYPE_String;}
		}

		#endregion Type Property
	}
}
