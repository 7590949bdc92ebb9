using System;
using System.Collections;
using System.Xml;

namespace welsania.param
{
	/// <summary>
	/// Параметр с данными: элемент дерева типизированных параметров
	/// </summary>
	public abstract class DataParam : Parameter, IComparable
	{
		#region Constants

		/// <summary>
		/// Тип параметра - структура
		/// </summary>
		public const string TYPE_Struct = "struct";
		/// <summary>
		/// Тип параметра - массив
		/// </summary>
		public const string TYPE_Array = "array";
		/// <summary>
		/// Тип параметра - строка
		/// </summary>
		public const string TYPE_String = "string";
		/// <summary>
		/// Тип параметра - число
		/// </summary>
		public const string TYPE_Number = "number";
		/// <summary>
		/// Тип параметра - дата
		/// </summary>
		public const string TYPE_Date = "date";

		/// <summary>
		/// Название атрибута с типом параметра
		/// </summary>
		public const string ELEMENT_Type = "type";
		/// <summary>
		/// Название атрибута с подписью параметра
		/// </summary>
		public const string ELEMENT_Label = "label";

		#endregion Constants

		private object val = null;
		private string label = null;

		#region Constructors

		/// <summary>
		/// Конструктор класса
		/// </summary>
		protected DataParam(string paramcode) : base(paramcode) {}
		/// <summary>
		/// Copies the code and the label; the value is not copied (see CloneStruct).
		/// </summary>
		protected DataParam(DataParam param) : base(param.ParamCode)
		{
			this.label = param.label;
		}
		internal DataParam(Parameter param) : base(param.ParamCode) {}

		#endregion Constructors

		/// <summary>
		/// Копия структуры параметра без данных
		/// </summary>
		public abstract DataParam CloneStruct();

		/// <summary>
		/// Переносит данные в параметр paramDst (при null создаётся новый) по маркерам маппинга
		/// </summary>
		public abstract DataParam MapData(DataParam paramDst, string[] mappings);

		/// <summary>
		/// Переносит данные в уже существующий параметр paramDst
		/// </summary>
		public virtual void MapExists(DataParam paramDst)
		{
			paramDst.Value = this.Value;
		}

		/// <summary>
		/// Очистка данных параметра
		/// </summary>
		public virtual void ClearData()
		{
			val = null;
		}

		/// <summary>
		/// Parameters of another class sort before this one; values of the same class compare
		/// with the default comparer.
		/// </summary>
		public virtual int CompareTo(object obj)
		{
			DataParam param = obj as DataParam;
			if (param == null || param.GetType() != this.GetType())
				return 1;
			return Comparer.Default.Compare(this.Value, param.Value);
		}

		/// <summary>
		/// Поиск параметра по имени; путь вида "a.b" ищется по вложенным структурам
		/// </summary>
		public DataParam GetParam(string paramCode)
		{
			string[] path = paramCode.Split('.'.ToString().ToCharArray(), 2);
			DataParam child = GetChild(path[0]);
			if (child == null || path.Length == 1)
				return child;
			return child.GetParam(path[1]);
		}

		/// <summary>
		/// Дочерний параметр с данным кодом; у простых параметров их нет
		/// </summary>
		protected virtual DataParam GetChild(string paramCode)
		{
			return null;
		}

		#region Properties

		/// <summary>
		/// Тип параметра (TYPE_*)
		/// </summary>
		public abstract string Type {get;}

		/// <summary>
		/// Значение параметра
		/// </summary>
		public object Value
		{
			get {return val;}
			set {val = value;}
		}

		/// <summary>
		/// Тип значения; у структур и массивов - сам класс параметра
		/// </summary>
		public virtual Type ValueType
		{
			get
			{
				switch (this.Type)
				{
					case TYPE_String:
						return typeof(string);
					case TYPE_Number:
						return typeof(RefNumber);
					case TYPE_Date:
						return typeof(DateTime);
					default:
						return this.GetType();
				}
			}
		}

		/// <summary>
		/// Подпись параметра
		/// </summary>
		public string Label
		{
			get {return label;}
			set {label = value;}
		}

		#endregion Properties

		#region Xml Methods

		/// <summary>
		/// Текстовое представление значения для XML (null - значения нет)
		/// </summary>
		protected virtual string FormatValue()
		{
			return val as string;
		}

		/// <summary>
		/// Значение из текста XML
		/// </summary>
		protected virtual object ParseValue(string s)
		{
			return s;
		}

		/// <summary>
		/// Reads the structure from the element: its label and, for simple parameters, its value.
		/// </summary>
		public virtual void ReadStruct(XmlReader reader)
		{
			if (!IsStartElement(reader)) return;
			this.Label = reader.GetAttribute(ELEMENT_Label);
			ReadData(reader);
		}

		/// <summary>
		/// Reads the value; an empty element gives null. The reader is left on the end element.
		/// </summary>
		public virtual void ReadData(XmlReader reader)
		{
			if (!IsStartElement(reader)) return;
			if (reader.IsEmptyElement)
				val = null;
			else
				val = ParseValue(reader.ReadString());
		}

		/// <summary>
		/// Загрузка объекта из XML-потока чтения
		/// </summary>
		public override void Read(XmlReader reader)
		{
			ReadStruct(reader);
		}

		/// <summary>
		/// Сохранение объекта в XML-потоке записи
		/// </summary>
		public override void Write(XmlWriter writer)
		{
			writer.WriteStartElement(this.ParamCode);
			writer.WriteAttributeString(ELEMENT_Type, this.Type);
			string s = FormatValue();
			if (s != null)
				writer.WriteString(s);
			writer.WriteEndElement();
		}

		#endregion Xml Methods
	}
}
