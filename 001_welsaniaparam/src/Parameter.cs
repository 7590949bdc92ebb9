using System;
using System.Xml;

namespace welsania.param
{
	/// <summary>
	/// Базовый класс параметра, читаемого и записываемого в XML
	/// </summary>
	public abstract class Parameter : IParameter
	{
		private string paramcode;

		#region Constructors

		/// <summary>
		/// Конструктор класса
		/// </summary>
		protected Parameter(string paramcode)
		{
			this.paramcode = paramcode;
		}

		#endregion Constructors

		/// <summary>
		/// Код параметра (имя XML-элемента)
		/// </summary>
		public string ParamCode
		{
			get {return paramcode;}
		}

		#region Xml Methods

		/// <summary>
		/// Загрузка объекта из XML-потока чтения
		/// </summary>
		public abstract void Read(XmlReader reader);

		/// <summary>
		/// Сохранение объекта в XML-потоке записи
		/// </summary>
		public abstract void Write(XmlWriter writer);

		/// <summary>
		/// The reader stands on (or, past whitespace and the declaration, before) the start element
		/// named with this parameter's code; case is ignored.
		/// </summary>
		protected bool IsStartElement(XmlReader reader)
		{
			return reader.MoveToContent() == XmlNodeType.Element
				&& String.Compare(reader.Name, paramcode, true) == 0;
		}

		/// <summary>
		/// The reader stands on the end element named with this parameter's code.
		/// </summary>
		protected bool IsEndElement(XmlReader reader)
		{
			return reader.NodeType == XmlNodeType.EndElement
				&& String.Compare(reader.Name, paramcode, true) == 0;
		}

		/// <summary>
		/// The reader stands on a node of the XML itself (declaration, comment, processing
		/// instruction, whitespace, document type), which carries no parameter content.
		/// </summary>
		protected bool IsInternalElement(XmlReader reader)
		{
			switch (reader.NodeType)
			{
				case XmlNodeType.XmlDeclaration:
				case XmlNodeType.Comment:
				case XmlNodeType.ProcessingInstruction:
				case XmlNodeType.Whitespace:
				case XmlNodeType.SignificantWhitespace:
				case XmlNodeType.DocumentType:
					return true;
			}
			return false;
		}

		/// <summary>
		/// Записывает элемент, если значение не null
		/// </summary>
		protected void WriteNotNullElementString(XmlWriter writer, string name, string value)
		{
			if (value != null)
				writer.WriteElementString(name, value);
		}

		/// <summary>
		/// Записывает числовой элемент
		/// </summary>
		protected void WriteNotNullElementString(XmlWriter writer, string name, short value)
		{
			writer.WriteElementString(name, XmlConvert.ToString(value));
		}

		/// <summary>
		/// Записывает числовой элемент
		/// </summary>
		protected void WriteNotNullElementString(XmlWriter writer, string name, int value)
		{
			writer.WriteElementString(name, XmlConvert.ToString(value));
		}

		#endregion Xml Methods
	}
}
