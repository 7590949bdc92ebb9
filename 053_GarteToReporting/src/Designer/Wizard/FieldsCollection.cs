/*
 * Keeps two lists of field names for a wizard: the source fields that can be chosen, and the
 * fields chosen from them. Add and AddRange grow the source list without duplicates, the Select
 * and Deselect methods change the selected list, and GetNotSelectedItems derives what remains.
 * Mutating calls raise CollectionChanged once at the end, after a whole range rather than per
 * name, so a listening view can refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarteTo.Reporting.Designer.Wizard {
    public class FieldsCollection {
        private IList<string> _sourceItems = new List<string>();
        private IList<string> _selectedItems = new List<string>();

        public void Add(string fieldName) {
            // The string[] overload is chosen here, so a single name follows the same duplicate
            // check and event path as a range.
            AddRange(new string[] { fieldName });
        }

        public void AddRange(IList<string> fieldNames) {
            if (fieldNames.Count > 0) {
                foreach (var item in fieldNames) {
                    // Contains keeps source names unique: adding ["A","A"] to an empty collection
                    // stores "A" once, though the event still fires.
                    if (!_sourceItems.Contains(item))
                        _sourceItems.Add(item);
                }
                // An empty range returns without raising the event.
                OnCollectionChanged();
            }
        }


        public void AddRange(string[] fieldNames) {
            if (fieldNames.Length > 0) {
                for (int i = 0; i < fieldNames.Length; i++) {
                    if (!_sourceItems.Contains(fieldNames[i]))
                        _sourceItems.Add(fieldNames[i]);
                }
                OnCollectionChanged();
            }
        }

        public void DeselectField(string fieldName) {
            DeselectFieldRange(new string[] { fieldName });
        }

        public void DeselectFieldRange(IList<string> fieldNames) {
            if (fieldNames.Count > 0) {
                foreach (var item in fieldNames) {
                    // Remove drops only the first matching entry and ignores names that are not
                    // selected.
                    _selectedItems.Remove(item);
                }
                OnCollectionChanged();
            }
        }

        
        public void DeselectFieldRange(string[] fieldNames) {
            if (fieldNames.Length > 0) {
                for (int i = 0; i < fieldNames.Length; i++) {
                    _selectedItems.Remove(fieldNames[i]);
                }
                OnCollectionChanged();
            }
        }

        public void DeselectAll() {
            if (_selectedItems.Count > 0) {
                _selectedItems.Clear();
                OnCollectionChanged();
            }
        }

        public void SelectField(string fieldName) {
            SelectFieldRange(new string[] { fieldName });
        }

        public void SelectFieldRange(string[] fieldNames) {
            if (fieldNames.Length > 0) {
                for (int i = 0; i < fieldNames.Length; i++) {
                    // Names are appended as given, so selecting "A" twice lists it twice in the
                    // selected list.
                    _selectedItems.Add(fieldNames[i]);
                }
                OnCollectionChanged();
            }
        }

        public void SelectFieldRange(IList<string> fieldNames) {
            if (fieldNames.Count > 0) {
                foreach (var item in fieldNames) {
                    _selectedItems.Add(item);
                }
                OnCollectionChanged();
            }
        }

        public void SelectAll() {
            // Clearing first makes the selection equal the source list in source order; the event
            // fires even when both lists are empty.
            _selectedItems.Clear();
            for (int i = 0; i < _sourceItems.Count; i++) {
                _selectedItems.Add(_sourceItems[i]);
            }
            OnCollectionChanged();
        }

        
        public void Clear() {
            _sourceItems.Clear();
            _selectedItems.Clear();
            OnCollectionChanged();
        }

        public IList<string> GetNotSelectedItems() {
            IList<string> resultItems = new List<string>();
            // The result follows source order: source [A,B,C] with selected [B] yields [A,C].
            for (int i = 0; i < _sourceItems.Count; i++) {
                if (!_selectedItems.Contains(_sourceItems[i])) {
                    resultItems.Add(_sourceItems[i]);
                }
            }
            return resultItems;
        }

        public IList<string> GetSelectedItems() {
            // Returns the same list instance these methods modify, so a held reference reflects
            // later changes.
            return _selectedItems;
        }

        public event EventHandler CollectionChanged;

        protected void OnCollectionChanged() {
            // Copying the delegate to a local keeps the null check and the call on the same value
            // if a handler unsubscribes in between.
            EventHandler handler = CollectionChanged;
            if (handler != null) handler(this, new EventArgs());
        }
	}
}
