using System;
using System.Xml;

namespace welsania.param
{
	/// <summary>
	/// Массив параметров одной структуры; структура элемента берётся из первого элемента
	/// </summary>
	public class ArrayParam : DataParam
	{
		/// <summary>
		/// Structure of one item, without data; every item read by ReadData is a clone of it.
		/// </summary>
		private DataParam itemStruct = null;
		private DataParamCollection items = new DataParamCollection();

		#region Constructors

		/// <summary>
		/// Конструктор класса
		/// </summary>
		public ArrayParam(string paramcode) : base(paramcode) {}
		protected ArrayParam(ArrayParam param) : base(param)
		{
			if (param.itemStruct != null)
				this.itemStruct = param.itemStruct.CloneStruct();
		}

		#endregion Constructors

		public override DataParam CloneStruct()
		{
			return new ArrayParam(this);
		}

		/// <summary>
		/// Every item is mapped with the same mappings onto a new item of the destination, whose
		/// earlier items are dropped.
		/// </summary>
		public override DataParam MapData(DataParam paramDst, string[] mappings)
		{
			ArrayParam dst =
				(paramDst == null ? (ArrayParam)this.CloneStruct() : (ArrayParam)paramDst);
			dst.items.Clear();
			foreach (DataParam item in items)
			{
				DataParam dstItem = (dst.itemStruct == null ? null : dst.itemStruct.CloneStruct());
				dst.items.Add(item.MapData(dstItem, mappings));
			}
			return dst;
		}

		/// <summary>
		/// Items are mapped by position onto the items the destination already has.
		/// </summary>
		public override void MapExists(DataParam paramDst)
		{
			ArrayParam dst = paramDst as ArrayParam;
			if (dst == null) return;

			for (int i = 0; i < items.Count && i < dst.items.Count; i++)
				items[i].MapExists(dst.items[i]);
		}

		public override void ClearData()
		{
			base.ClearData();
			items.Clear();
		}

		#region Properties

		public override string Type
		{
			get {return DataParam.TYPE_Array;}
		}

		/// <summary>
		/// Элементы массива
		/// </summary>
		public DataParamCollection Items
		{
			get {return items;}
		}

		#endregion Properties

		#region Xml Methods

		public override void Write(XmlWriter writer)
		{
			writer.WriteStartElement(this.ParamCode);
			writer.WriteAttributeString(DataParam.ELEMENT_Type, this.Type);
			foreach (DataParam item in items)
				item.Write(writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads the items with their type attributes; the first one gives the item structure.
		/// Elements with a missing or unknown type are ignored.
		/// </summary>
		public override void ReadStruct(XmlReader reader)
		{
			if (!IsStartElement(reader)) return;
			this.Label = reader.GetAttribute(ELEMENT_Label);
			itemStruct = null;
			items.Clear();

			if (reader.IsEmptyElement)
				return;

			while (reader.Read() && !IsEndElement(reader))
			{
				if (IsInternalElement(reader)
					|| (reader.NodeType != XmlNodeType.Element))
					continue;

				DataParam item = null;
				switch (reader.GetAttribute(ELEMENT_Type))
				{
					case DataParam.TYPE_Struct:
						item = new StructParam(reader.Name);
						break;
					case DataParam.TYPE_Array:
						item = new ArrayParam(reader.Name);
						break;
					case DataParam.TYPE_String:
						item = new StringParam(reader.Name);
						break;
					case DataParam.TYPE_Number:
						item = new NumberParam(reader.Name);
						break;
					case DataParam.TYPE_Date:
						item = new DateParam(reader.Name);
						break;
				}

				if (item != null)
				{
					item.ReadStruct(reader);
					if (itemStruct == null)
						itemStruct = item.CloneStruct();
					items.Add(item);
				}
			}
		}

		/// <summary>
		/// Replaces the items with those read; each is a clone of the item structure, so
		/// ReadStruct has to run first. Elements named otherwise than the item are skipped.
		/// </summary>
		public override void ReadData(XmlReader reader)
		{
			if (!IsStartElement(reader)) return;
			items.Clear();

			if (reader.IsEmptyElement)
				return;

			while (reader.Read() && !IsEndElement(reader))
			{
				if (reader.NodeType != XmlNodeType.Element || itemStruct == null
					|| String.Compare(reader.Name, itemStruct.ParamCode, true) != 0)
					continue;

				DataParam item = itemStruct.CloneStruct();
				item.ReadData(reader);
				items.Add(item);
			}
		}

		#endregion Xml Methods
	}
}
