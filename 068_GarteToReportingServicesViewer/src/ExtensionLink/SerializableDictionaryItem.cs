using System.Xml.Serialization;

namespace GarteTo.ReportingServices.Viewer.ExtensionLink
{
	/// <summary>
	/// Запись словаря поддерживающего сериализацию
	/// </summary>
	public class SerializableDictionaryItem<TKey, TValue>
	{
		/// <summary>
		/// Создает экземпляр класса SerializableDictionaryItem
		/// </summary>
		public SerializableDictionaryItem()
		{
		}

		/// <summary>
		/// Создает экземпляр класса SerializableDictionaryItem
		/// </summary>
		/// <param name="key">Ключ</param>
		/// <param name="value">Значение</param>
		public SerializableDictionaryItem(TKey key, TValue value)
		{
			// Both members have public setters so XmlSerializer can read and write items.
			Key = key;
			Value = value;
		}

		/// <summary>
		/// Ключ
		/// </summary>
		public TKey Key { get; set; }
		/// <summary>
		/// Значение
		/// </summary>
		public TValue Value { get; set; }
	}
}
