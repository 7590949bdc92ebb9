/*
 * Typed collection of Field objects on CollectionBase, with lookup by caption and a
 * CollectionChanged event raised after each insert or removal. Update replaces the contents with
 * another collection, carrying over filters and groups from fields already present that have the
 * same caption.
 */
using System;
using System.Collections;
using GarteTo.Framework;

namespace GarteTo.Olap
{	
	public class FieldsCollection : CollectionBase
	{
		public delegate void CollectionChangeEventHandler (object sender, EventArgs e);
		private CollectionChangeEventHandler collectionChanged;

		public FieldsCollection()
		{
		}

		public Field this[int index] 
		{
			get 
			{
				return (Field)List[index];
			}
			// Replacing an entry goes through CollectionBase's set hooks and raises no
			// CollectionChanged.
			set 
			{
				List[index] = value;
			}
		}

		public Field this[string caption] 
		{
			// Returns the first field whose Caption matches, which may be its expression text, or
			// null if none matches.
			get 
			{
				foreach(Field item in this) 
				{
					if (item.Caption == caption) 
					{
						return item;
					}
				}
				return null;
			}
		}

		public Field Add(Field value)
		{
			List.Add(value);
			return value;
		}

		public void AddRange(Field[] values)
		{
			for (int i = 0; i < values.Length; i++) 
			{
				List.Add(values[i]);
			}
		}

		public void AddRange(FieldsCollection values)
		{
			for (int i = 0; i < values.Count; i++) 
			{
				List.Add(values[i]);
			}
		}

		public void Update(FieldsCollection values) 
		{
			// The copy keeps the incoming fields when values is this collection itself, because
			// Clear runs before the fields are added back.
			FieldsCollection collection = new FieldsCollection();
			collection.AddRange(values);
			for (int i = 0; i < collection.Count; i++) 
			{
				for (int j = 0; j < this.Count; j++) 
				{
					if (collection[i].Caption == this[j].Caption) 
					{
						// The same instance already owns its filter and groups, so nothing is
						// copied.
						if ((object)collection[i] == (object)this[j]) 
						{
							break;
						}
						collection[i].Filter = this[j].Filter;
						// The incoming field's groups are replaced by copies of the old field's
						// entries.
						collection[i].Groups.Clear();
						foreach(object item in this[j].Groups.Keys) 
						{
							collection[i].Groups.Add(item, this[j].Groups[item]);
						}
						break;
					}
				}
			}
			// Clear goes through CollectionBase's clear hooks, which are not overridden here, so
			// CollectionChanged fires once for each field added back instead.
			this.Clear();
			this.AddRange(collection);
		}

		public void Insert(int index, Field value)
		{
			List.Insert(index, value);
		}

		public void Remove(Field value)
		{
			List.Remove(value);
		}

		public bool Contains(Field value)
		{
			// Compares by reference.
			foreach(object item in List) 
			{
				if (item == value) 
				{
					return true;
				}
			}
			return false;
		}

		public int IndexOf(Field value)
		{
			return List.IndexOf(value);
		}

		
		public event CollectionChangeEventHandler CollectionChanged 
		{
			add 
			{
				collectionChanged = (CollectionChangeEventHandler)Delegate.Combine(collectionChanged, value);
			}
			remove 
			{
				collectionChanged = (CollectionChangeEventHandler)Delegate.Remove(collectionChanged, value);
			}
		}

		[ExcludeDocumentation()]
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete (index, value);
			if (collectionChanged != null) 
			{
				collectionChanged(this, new EventArgs());
			}
		}

		[ExcludeDocumentation()]
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
			if (collectionChanged != null) 
			{
				collectionChanged(this, new EventArgs());
			}
		}
	}
}
