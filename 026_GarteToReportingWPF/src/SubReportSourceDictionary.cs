/*
 * Wraps a plain dictionary and keeps each value's parent link in step with its membership. Adding
 * attaches the value to the owning ReportSource through SetParent. Removing, replacing and
 * clearing detach through RemoveParent. The generic, pair-based and non-generic members all route
 * writes through the keyed Add and Remove, so the links stay consistent whichever interface is
 * used. Lookups, enumeration and copying pass straight to the inner dictionary.
 */
using System.Collections;
using System.Collections.Generic;

namespace GarteTo.Reporting.WPF {
	public class SubReportSourceDictionary : IDictionary<string, SubReportSource>, IDictionary {
		/// <summary>
		/// Inner storage with the default string comparer, so keys are case-sensitive and compared
		/// ordinally.
		/// </summary>
		private readonly IDictionary<string, SubReportSource> _dictionary = new Dictionary<string, SubReportSource>();
		/// <summary>
		/// ReportSource given to every value on add and expected back on removal.
		/// </summary>
		private readonly ReportSource _parent;

		public SubReportSourceDictionary(ReportSource reportSource) {
			_parent = reportSource;
		}

		#region IDictionary<string,SubReportSource> Members

		public void Add(string key, SubReportSource value) {
			// SetParent runs before insertion, so an instance already attached elsewhere is
			// rejected before the inner Add.
			value.SetParent(_parent);
			_dictionary.Add(key, value);
		}

		public bool ContainsKey(string key) {
			return _dictionary.ContainsKey(key);
		}

		public ICollection<string> Keys {
			get { return _dictionary.Keys; }
		}

		public bool Remove(string key) {
			SubReportSource value;
			// The value is fetched first so it can be detached. A missing key returns false and
			// touches no links.
			bool result = _dictionary.TryGetValue(key, out value) && _dictionary.Remove(key);
			if (result)
				value.RemoveParent(_parent);
			return result;
		}

		public bool TryGetValue(string key, out SubReportSource value) {
			return _dictionary.TryGetValue(key, out value);
		}

		public ICollection<SubReportSource> Values {
			get { return _dictionary.Values; }
		}

		public SubReportSource this[string key] {
			get { return _dictionary[key]; }
			// Replacement detaches the old value and attaches the new one. Assigning the same
			// instance to its own key therefore detaches and reattaches it, and succeeds.
			set {
				Remove(key);
				Add(key, value);
			}
		}

		#endregion

		#region ICollection<KeyValuePair<string,SubReportSource>> Members

		/// <summary>
		/// This overload goes through the keyed Add, so the parent is set, and Clear and Remove
		/// release the parent links; Contains and CopyTo go straight to the inner dictionary.
		/// </summary>
		public void Add(KeyValuePair<string, SubReportSource> item) {
			Add(item.Key, item.Value);
		}

		/// <summary>
		/// Each value is detached before clearing, so none keeps a stale parent.
		/// </summary>
		public void Clear() {
			foreach (SubReportSource value in _dictionary.Values)
				value.RemoveParent(_parent);
			_dictionary.Clear();
		}

		public bool Contains(KeyValuePair<string, SubReportSource> item) {
			return _dictionary.Contains(item);
		}

		public void CopyTo(KeyValuePair<string, SubReportSource>[] array, int arrayIndex) {
			_dictionary.CopyTo(array, arrayIndex);
		}

		public int Count {
			get { return _dictionary.Count; }
		}

		public bool IsReadOnly {
			get { return _dictionary.IsReadOnly; }
		}

		public bool Remove(KeyValuePair<string, SubReportSource> item) {
			// Removes only when both key and value match. A pair whose value differs leaves the
			// entry in place.
			return _dictionary.Contains(item) && Remove(item.Key);
		}

		#endregion

		#region IEnumerable<KeyValuePair<string,SubReportSource>> Members

		public IEnumerator<KeyValuePair<string, SubReportSource>> GetEnumerator() {
			return _dictionary.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator() {
			return ((IEnumerable)_dictionary).GetEnumerator();
		}

		#endregion

		#region IDictionary Members

		void IDictionary.Add(object key, object value) {
			// The casts throw InvalidCastException for wrong types, before any parent link
			// changes.
			Add((string)key, (SubReportSource)value);
		}

		void IDictionary.Clear() {
			Clear();
		}

		bool IDictionary.Contains(object key) {
			return ((IDictionary)_dictionary).Contains(key);
		}

		IDictionaryEnumerator IDictionary.GetEnumerator() {
			return ((IDictionary)_dictionary).GetEnumerator();
		}

		bool IDictionary.IsFixedSize {
			get { return ((IDictionary)_dictionary).IsFixedSize; }
		}

		bool IDictionary.IsReadOnly {
			get { return ((IDictionary)_dictionary).IsReadOnly; }
		}

		ICollection IDictionary.Keys {
			get { return ((IDictionary)_dictionary).Keys; }
		}

		void IDictionary.Remove(object key) {
			Remove((string)key);
		}

		ICollection IDictionary.Values {
			get { return ((IDictionary)_dictionary).Values; }
		}

		object IDictionary.this[object key] {
			// Goes through the typed indexer, so non-generic sets also detach and attach.
			get { return this[(string)key]; }
			set { this[(string)key] = (SubReportSource)value; }
		}


		#endregion

		#region ICollection Members

		/// <summary>
		/// Copies entries through the inner dictionary's non-generic CopyTo.
		/// </summary>
		void ICollection.CopyTo(System.Array array, int index) {
			((IDictionary)_dictionary).CopyTo(array, index);
		}

		int ICollection.Count {
			get { return ((IDictionary)_dictionary).Count; }
		}

		bool ICollection.IsSynchronized {
			get { return ((IDictionary)_dictionary).IsSynchronized; }
		}

		object ICollection.SyncRoot {
			get { return ((IDictionary)_dictionary).SyncRoot; }
		}


		#endregion
	}
}
