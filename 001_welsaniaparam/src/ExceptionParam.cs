using System.Xml;

namespace welsania.param
{
	/// <summary>
	/// Параметр с описанием ошибки обработки запроса
	/// </summary>
	public class ExceptionParam : Parameter
	{
		/// <summary>
		/// Строковая константа - название корневого тега
		/// </summary>
		public const string ELEMENT_Root = "exception";
		/// <summary>
		/// Строковая константа - название тега с кодом ошибки
		/// </summary>
		public const string ELEMENT_Code = "code";
		/// <summary>
		/// Строковая константа - название тега с сообщением
		/// </summary>
		public const string ELEMENT_Message = "message";
		/// <summary>
		/// Строковая константа - название тега со стеком вызовов
		/// </summary>
		public const string ELEMENT_StackTrace = "stacktrace";

		private int code;
		private string message;
		private string stacktrace;

		/// <summary>
		/// Конструктор класса
		/// </summary>
		public ExceptionParam(int code, string message, string stacktrace) : base(ELEMENT_Root)
		{
			this.code = code;
			this.message = message;
			this.stacktrace = stacktrace;
		}

		/// <summary>
		/// Загрузка объекта из XML-потока чтения
		/// </summary>
		public override void Read(XmlReader reader)
		{
			if (!IsStartElement(reader) || reader.IsEmptyElement)
				return;

			while (reader.Read() && !IsEndElement(reader))
			{
				if (reader.NodeType != XmlNodeType.Element || reader.IsEmptyElement)
					continue;

				switch (reader.Name)
				{
					case ELEMENT_Code:
						code = XmlConvert.ToInt32(reader.ReadString());
						break;
					case ELEMENT_Message:
						message = reader.ReadString();
						break;
					case ELEMENT_StackTrace:
						stacktrace = reader.ReadString();
						break;
				}
			}
		}

		/// <summary>
		/// Сохранение объекта в XML-потоке записи
		/// </summary>
		public override void Write(XmlWriter writer)
		{
			writer.WriteStartElement(ELEMENT_Root);
			WriteNotNullElementString(writer, ELEMENT_Code, code);
			WriteNotNullElementString(writer, ELEMENT_Message, message);
			WriteNotNullElementString(writer, ELEMENT_StackTrace, stacktrace);
			writer.WriteEndElement();
		}
	}
}
