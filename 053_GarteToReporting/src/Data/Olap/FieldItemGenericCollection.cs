/*
 * Keeps a list of FieldItem objects on top of CollectionBase, with typed accessors and a
 * CollectionChanged event. The event is raised after Add, Insert, Remove and RemoveAt, but not
 * after replacing an item through the indexer or after Clear, because only the insert and remove
 * hooks are overridden.
 */
using System;
using System.Collections;

namespace GarteTo.Reporting.Data.Olap
{
	#region FieldItemGenericCollection

	public class FieldItemGenericCollection : CollectionBase
	{
		public FieldItemGenericCollection()
		{
		}

		public FieldItem this[int index]
		{
			get { return ((FieldItem) (List[index])); }
			set { List[index] = value; }
		}

		public FieldItem Add(FieldItem value)
		{
			List.Add(value);
			return value;
		}

		public void Insert(int index, FieldItem value)
		{
			List.Insert(index, value);
		}

		public void Remove(FieldItem value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// Compares by reference, because element is typed as object; IndexOf and Remove instead
		/// rely on the inner list's Equals-based lookup.
		/// </summary>
		public bool Contains(FieldItem value)
		{
			foreach (object element in List)
			{
				if (element == value)
					return true;
			}
			return false;
		}

		public int IndexOf(FieldItem value)
		{
			return List.IndexOf(value);
		}

		#region exclude code documentation

		[GarteTo.Framework.ExcludeDocumentation]
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			// Raises the event only when there are subscribers; the arguments carry no index or
			// item, so listeners must re-read the collection.
			if (collectionChanged != null)
				collectionChanged(this, new EventArgs());
		}

		[GarteTo.Framework.ExcludeDocumentation]
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			if (collectionChanged != null)
				collectionChanged(this, new EventArgs());
		}

		#endregion exclude code documentation

		#region Event for list change

		public delegate void CollectionChangeEventHandler
			(object sender, EventArgs e);

		private CollectionChangeEventHandler collectionChanged;

		public event CollectionChangeEventHandler CollectionChanged
		{
			add { collectionChanged += value; }
			remove { collectionChanged -= value; }
		}

		#endregion Event for list change
	}

	#endregion FieldItemGenericCollection
}
