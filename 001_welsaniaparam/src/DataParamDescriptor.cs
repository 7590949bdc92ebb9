using System;
using System.ComponentModel;

namespace welsania.param
{
	/// <summary>
	/// Свойство структуры, соответствующее дочернему параметру (для привязки данных)
	/// </summary>
	public class DataParamDescriptor : PropertyDescriptor
	{
		private Type type;

		/// <summary>
		/// Конструктор класса
		/// </summary>
		/// <param name="name">Код дочернего параметра</param>
		/// <param name="type">Тип значения</param>
		public DataParamDescriptor(string name, Type type) : base(name, null)
		{
			this.type = type;
		}

		/// <summary>
		/// Structures and arrays give the child parameter itself, simple parameters their value.
		/// </summary>
		public override object GetValue(object component)
		{
			DataParam param = ((DataParam)component).GetParam(this.Name);
			if (param == null)
				return null;
			if (param.Type == DataParam.TYPE_Struct || param.Type == DataParam.TYPE_Array)
				return param;
			return param.Value;
		}

		public override void SetValue(object component, object value)
		{
			DataParam param = ((DataParam)component).GetParam(this.Name);
			if (param != null)
				param.Value = value;
		}

		public override bool CanResetValue(object component)
		{
			return false;
		}

		public override void ResetValue(object component) {}

		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}

		public override Type ComponentType
		{
			get {return typeof(StructParam);}
		}

		public override bool IsReadOnly
		{
			get {return false;}
		}

		public override Type PropertyType
		{
			get {return type;}
		}
	}
}
