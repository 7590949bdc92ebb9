using System;
using System.Collections.Generic;

namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Коллекция объектов метаданных (Документы, Реквизиты, ...).
	/// </summary>
	public class MetadataObjectCollection : MetadataBase
	{
		private readonly List<MetadataObject> items = new List<MetadataObject>();

		/// <summary>
		/// Читает коллекцию внешнего соединения; ее элементы получают вид itemType.
		/// </summary>
		internal MetadataObjectCollection(string name, MetadataType metadataType, object collection, MetadataType itemType)
			: base(name, metadataType)
		{
			int count = Convert.ToInt32(LateBinding.Invoke(collection, "Count"));
			for (int i = 0; i < count; i++)
				items.Add(MetadataObject.Create(LateBinding.Invoke(collection, "Get", i), itemType));
		}

		/// <summary>
		/// Количество объектов.
		/// </summary>
		public int Count
		{
			get { return items.Count; }
		}

		/// <summary>
		/// Объект по индексу.
		/// </summary>
		public MetadataObject this[int index]
		{
			get { return items[index]; }
		}
	}
}
