using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace GarteTo.ReportingServices.Viewer.ExtensionLink
{
	/// <summary>
	/// Представляет коллекцию ключей и их значений
	/// </summary>
	public class SerializeableDictionary<TKey, TValue>
	{
		/// <summary>
		/// Коллекция значений
		/// </summary>
		private List<SerializableDictionaryItem<TKey, TValue>> _values =
							new List<SerializableDictionaryItem<TKey, TValue>>();

		/// <summary>
		/// Создает экземпляр класса SerializeableDictionary 
		/// </summary>
		public SerializeableDictionary()
		{
		}

		/// <summary>
		/// Получает или устанавливает элементы
		/// </summary>
		[XmlArray("Items")]
		public SerializableDictionaryItem<TKey, TValue>[] Items
		{
			// Returns a copy, so changes to the array do not affect the dictionary.
			get
			{
				return _values.ToArray();
			}
			set
			{
				// Throws on null because AddRange rejects it; callers check for null first.
				_values.Clear();
				_values.AddRange(value);
			}
		}

		/// <summary>
		/// Добавляет ключ и значение
		/// </summary>
		public void Add(TKey key, TValue value)
		{
			// Does not check for duplicates; ToDictionary will then throw on the repeated key.
			_values.Add(new SerializableDictionaryItem<TKey, TValue>(key, value));
		}

		/// <summary>
		/// Преобразует коллекцию в словарь
		/// </summary>
		/// <returns>Словарь</returns>
		public Dictionary<TKey, TValue> ToDictionary()
		{
			Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();
			foreach (SerializableDictionaryItem<TKey, TValue> value in _values)
			{
				dictionary.Add(value.Key, value.Value);
			}
			return dictionary;
		}

		/// <summary>
		/// Получает ключи
		/// </summary>
		public TKey[] Keys
		{
			get
			{
				return CollectKeys();
			}
		}

		/// <summary>
		/// Получает или устанавливает значение с указанным ключом
		/// </summary>
		/// <param name="key">Ключ</param>
		public TValue this[TKey key]
		{
			// Lookups are a linear scan, so cost grows with the number of items.
			get
			{
				int searchIndex = GetIndexByKey(key);
				if (searchIndex == -1)
				{
					// A missing key raises ArithmeticException rather than KeyNotFoundException.
					throw new ArithmeticException("key was not found");
				}
				return _values[searchIndex].Value;
			}
			// Replaces the value in place, keeping the order of items.
			set
			{
				int searchIndex = GetIndexByKey(key);
				if (searchIndex == -1)
				{
					Add(key, value);
				}
				else
				{
					_values[searchIndex] = new SerializableDictionaryItem<TKey, TValue>(key, value);
				}
			}
		}

		/// <summary>
		/// Получает индекс записи по ключу
		/// </summary>
		/// <param name="key">Ключ</param>
		/// <returns>Возвращает индекс записи с указанным ключом, если запись с таким ключом не найдена, то возвращает -1</returns>
		private int GetIndexByKey(TKey key)
		{
			for (int i = 0; i < _values.Count; i++)
			{
				// object.Equals allows null keys and uses the key type's equality.
				if (object.Equals(_values[i].Key, key))
				{
					return i;
				}
			}
			return -1;
		}

		private TKey[] CollectKeys()
		{
			TKey[] keys = new TKey[_values.Count];
			for (int i = 0; i < _values.Count; i++)
			{
				keys[i] = _values[i].Key;
			}
			return keys;
		}

		/// <summary>
		/// Выполняет проверку на содержание указанного ключа
		/// </summary>
		/// <param name="key">Ключ</param>
		/// <returns>Возвращает true, если указанный ключ содержится, иначе возвращает false</returns>
		public bool ContainsKey(TKey key)
		{
			return GetIndexByKey(key) >= 0;
		}

		public int Count
		{
			get
			{
				return this._values.Count;
			}
		}

		/// <summary>
		/// Удаляет элемент
		/// </summary>
		public void Remove(TKey t)
		{
			int index = this.GetIndexByKey(t);
			// A missing key gives index -1, which makes RemoveAt throw.
			this._values.RemoveAt(index);
		}
	}
}
