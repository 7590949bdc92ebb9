/*
 * Keeps a fixed number of entries in an array ordered from most to least recently added or read.
 * Put inserts new keys at slot 0 and shifts the others down, dropping the last entry when full.
 * Get moves a hit to slot 0. Lookups are linear scans, and one lock serialises Put, Get and
 * capacity changes.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.WinRT
{
    class LocalCache<TKey, TValue>
    {
        private int _capacity = 1;
        private int _itemsCount;
        private object _lock = new object();
        private System.Collections.Generic.KeyValuePair<TKey, TValue>[] _items;

        /// <summary>
        /// A negative capacity makes array creation throw; with zero, Put throws
        /// IndexOutOfRangeException when it writes slot 0.
        /// </summary>
        public LocalCache(int capacity)
        {
            _capacity = capacity;
            _items = new System.Collections.Generic.KeyValuePair<TKey, TValue>[_capacity];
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
        /// Keeps the first min(count, new) entries, which are the most recent; shrinking five
        /// filled slots to three drops the two oldest.
        /// </summary>
        void ModifyCopacity(int newValue)
        {
            if (_capacity == newValue)
                return;

            var arr = new System.Collections.Generic.KeyValuePair<TKey, TValue>[newValue];
            Array.Copy(_items, arr, Math.Min(_itemsCount, newValue));
            _items = arr;
            _itemsCount = Math.Min(_itemsCount, newValue);
        }

        public void Put(TKey key, TValue value)
        {
            lock (_lock)
            {
                int index = GetItemIndex(key);
                // An existing key is updated in place and keeps its position; only Get reorders.
                if (index >= 0)
                {
                    _items[index] = new System.Collections.Generic.KeyValuePair<TKey, TValue>(key, value);
                    return;
                }
                // Example with capacity 3 holding [A, B, C] and Put D: count stays 3, MoveItems(2)
                // gives [A, A, B] and C is lost, then D fills slot 0 for [D, A, B].
                if (_itemsCount < _capacity)
                    _itemsCount++;
                MoveItems(_itemsCount - 1);
                _items[0] = new System.Collections.Generic.KeyValuePair<TKey, TValue>(key, value);
            }
        }

        public TValue Get(TKey key)
        {
            lock (_lock)
            {
                int index = GetItemIndex(key);
                // A miss returns default(TValue), which cannot be told apart from a stored default
                // value.
                if (index == -1)
                    return default(TValue);
                
                RaisePriority(index);
                
                return _items[0].Value;
            }
        }

        /// <summary>
        /// Shifts the entries above index down one slot and puts the hit first, e.g. reading C in
        /// [A, B, C] gives [C, A, B].
        /// </summary>
        private void RaisePriority(int index)
        {
            var tmp = _items[index];
            MoveItems(index);
            _items[0] = tmp;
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
                // Keys are unique because Put updates existing ones, so the first Equals match is
                // the only one.
                if (_items[i].Key.Equals(key))
                    return i;
            }
            return -1;
        }
    }
}
