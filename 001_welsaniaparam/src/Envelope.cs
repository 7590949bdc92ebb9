using System;
using System.Collections;
using System.Xml;

namespace welsania.param
{
	/// <summary>
	/// Конверт: корневой элемент, в котором передаются параметры запроса или ответа
	/// </summary>
	public class Envelope : Parameter
	{
		/// <summary>
		/// Строковая константа - название корневого тега
		/// </summary>
		public const string ELEMENT_Root = "envelope";

		private ArrayList parameters = new ArrayList();

		/// <summary>
		/// Конструктор класса
		/// </summary>
		public Envelope() : base(ELEMENT_Root) {}

		/// <summary>
		/// Добавление параметра в конверт
		/// </summary>
		public void Add(IParameter param)
		{
			parameters.Add(param);
		}

		/// <summary>
		/// Each element is read by the added parameter with the same code; other elements are
		/// skipped.
		/// </summary>
		public override void Read(XmlReader reader)
		{
			if (!IsStartElement(reader) || reader.IsEmptyElement)
				return;

			while (reader.Read() && !IsEndElement(reader))
			{
				if (reader.NodeType != XmlNodeType.Element)
					continue;

				foreach (IParameter param in parameters)
				{
					if (String.Compare(param.ParamCode, reader.Name, true) == 0)
					{
						param.Read(reader);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Сохранение объекта в XML-потоке записи
		/// </summary>
		public override void Write(XmlWriter writer)
		{
			writer.WriteStartElement(ELEMENT_Root);
			foreach (IParameter param in parameters)
				param.Write(writer);
			writer.WriteEndElement();
		}
	}
}
