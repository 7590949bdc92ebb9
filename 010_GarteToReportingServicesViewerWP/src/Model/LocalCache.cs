using System;
using System.Collections.Generic;

namespace GarteTo.ReportingServices.Viewer.WPF.Model
{
	/// <summary>
	/// Простейший кэш для хранения значений.
	/// В результате чтения существующего ключа или добавления нового ключа, выбранный ключ перемещается в начало списка и становится последним обработанным.
	/// При превышении числа хранимых объектов, последний из них выталкивается, так как он считается наименее нуждающимся.
	/// </summary>
	/// <typeparam name="TKey">Тип ключа.</typeparam>
	/// <typeparam name="TValue">Тип сохраняемых значений.</typeparam>
	internal class LocalCache<TKey, TValue>
	{
		public LocalCache(int capacity)
		{
			_capacity = capacity;
			_items = new KeyValuePair<TKey, TValue>[_capacity];
		}

		public int Capacity
		{
			get { return _capacity; }
			set
			{
				lock (_lock)
				{
					ModifyCopacity(value);
					_capacity = value;
				}
			}
		}

		/// <summary>
		/// Shrinking keeps the first entries, the most recently used, and drops the rest.
		/// </summary>
		private void ModifyCopacity(int newValue)
		{
			if (_capacity == newValue)
				return;

			KeyValuePair<TKey, TValue>[] newItems = new KeyValuePair<TKey, TValue>[newValue];
			Array.Copy(_items, newItems, Math.Min(_itemsCount, newValue));
			_itemsCount = Math.Min(_itemsCount, newValue);
			_items = newItems;
		}

		public void Put(TKey key, TValue value)
		{
			lock (_lock)
			{
				// Updating an existing key keeps its position, so Put does not raise its priority.
				int index = GetItemIndex(key);
				if (index >= 0)
				{
					_items[index] = new KeyValuePair<TKey, TValue>(key, value);
					return;
				}

				if (_itemsCount < _capacity)
					_itemsCount++;

				// Shifting from the last used slot down one frees index 0; when the cache is full,
				// the shift overwrites the last entry, which is the eviction.
				MoveItems(_itemsCount - 1);
				_items[0] = new KeyValuePair<TKey, TValue>(key, value);

			}
		}

		public TValue Get(TKey key)
		{
			lock (_lock)
			{
				int index = GetItemIndex(key);
				// A miss returns the default value, so a stored default cannot be told apart from
				// a missing key.
				if (index == -1)
					return default(TValue);

				RaisePriority(index);
				return _items[0].Value;
			}
		}

		private void RaisePriority(int index)
		{
			KeyValuePair<TKey, TValue> item = _items[index];
			MoveItems(index);
			_items[0] = item;
		}

		private void MoveItems(int index)
		{
			for (int i = index; i > 0; i--)
			{
				_items[i] = _items[i - 1];
			}
		}

		private int GetItemIndex(TKey key)
		{
			for (int i = 0; i < _itemsCount; i++)
			{
				// Keys are compared with Equals on the stored key, so null keys cannot be looked
				// up.
				if (_items[i].Key.Equals(key))
					return i;
			}
			return -1;
		}

		private int _itemsCount;
		private KeyValuePair<TKey, TValue>[] _items;
		private int _capacity = 1;
		private object _lock = new object();
	}
}
