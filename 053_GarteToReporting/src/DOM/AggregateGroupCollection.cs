using System;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel;
using GarteTo.Reporting.DOM.Design;

namespace GarteTo.Reporting.DOM
{
	#region public class AggregateGroupCollection : CollectionBase
	///<summary>
	///Represents a collection of aggregates.
	///</summary>
	
	[System.Serializable]
    
	[Editor("GarteTo.Reporting.DOM.Design.DesignerCollectionEditor, GarteTo.Reporting", typeof(UITypeEditor))]
	public class AggregateGroupCollection : System.Collections.CollectionBase
	{
		#region public AggregateGroup Add(AggregateGroup value)
		///<summary>
		///Adds an object to the end of the <see cref="AggregateGroup"/>.
		///</summary>
		///<param name="value">The <see cref="AggregateGroup"/> to be added to the end of the <see cref="AggregateGroupCollection"/>. </param>
		///<returns>The <see cref="AggregateGroup"/> added</returns>

		public AggregateGroup Add( AggregateGroup value )
		{
			// Adding goes through the base class's IList wrapper, which rejects an item of the
			// wrong type; the same instance is returned to allow chaining.
			List.Add( value );
			return value;
		}
		#endregion

		#region public void AddRange( AggregateGroup[] values )
		///<summary>
		///Adds a group of items at the end of the <see cref="AggregateGroupCollection"/>
		///</summary>
		///<param name="values">Group of items of class derived from <see cref="AggregateGroup"/> to be added</param>

		public void AddRange( AggregateGroup[] values )
		{
			// A null array throws at once, while a failure on a later item leaves the earlier ones
			// added, since nothing is rolled back.
			foreach( AggregateGroup item in values )
			{
				Add( item );
			}
		}
		#endregion

		#region public void Remove(AggregateGroup value)
		///<summary>
		///      Removes the first occurrence of a specific object from the <see cref='AggregateGroupCollection'/>.
		///   </summary>
		///<param name="value">A <see cref="AggregateGroup"/> to remove from the <see cref="AggregateGroupCollection"/>. </param>

		public void Remove(AggregateGroup value)
		{
			// Only the first matching entry is removed; further duplicates stay in the collection.
			List.Remove(value);
		}
		#endregion

		#region public void Insert(int index, AggregateGroup value)
		///<summary>
		///      Inserts an element into the <see cref='AggregateGroupCollection'/> at the
		///      specified index
		///   </summary>
		///<param name="index">The zero-based index at which value should be inserted. </param>
		///<param name="value">The <see cref="AggregateGroup"/> to insert. </param>

		public void Insert( int index, AggregateGroup value)
		{
			// Valid indexes run from 0 to Count, with Count meaning append; anything else throws.
			List.Insert(index, value);

		}
		#endregion

		#region public bool Contains(AggregateGroup value)
		///<summary>
		///      Determines whether a specific <see cref="AggregateGroup"/> value is in the collection.
		///   </summary>
		///<param name="value">The <see cref="AggregateGroup"/> to locate in the <see cref="AggregateGroupCollection"/>. </param>
		///<returns>
		///      <see langword="true"/> if <c>AggregateGroup</c> is found in the collection; otherwise, <see langword="false"/>.
		///   </returns>

		public bool Contains(AggregateGroup value)
		{
			// Matching uses Equals through the base list, so by default it is reference identity.
			return List.Contains( value );
		}
		#endregion

		#region public int IndexOf(AggregateGroup value)
		///<summary>
		///<para>      Returns the index in the collection of the specified item.</para>
		///   </summary>
		///<param name="value">The <see cref="AggregateGroup"/> to locate in the <see cref="AggregateGroupCollection"/>. </param>
		///<returns>
		///      The zero-based index of the specified <c>AggregateGroup</c>, if the value is found in the collection; otherwise, -1.
		///   </returns>

		public int IndexOf(AggregateGroup value)
		{
			// The result is -1 when the group is absent, so check it before using it as an index.
			return List.IndexOf(value);
		}
		#endregion

		#region public AggregateGroup this[int index]
		///<summary>
		///<para>      Represents a collection of aggregates. <c>AggregateGroupCollection.this</c></para>
		///   </summary>
		///<param name="index">The index of <see cref="AggregateGroupCollection"/> item that will be get/set</param>
		///<returns>The value of <see cref="AggregateGroupCollection"/> item</returns>

		public AggregateGroup this[int index]
		{
			get
			{
				// Returns null instead of throwing when the stored item is not an AggregateGroup;
				// an out-of-range index still throws.
				return List[ index ] as AggregateGroup;
			}

			set
			{
				// Unlike the name lookup in the aggregate collection, items here can only be
				// reached by position.
				List[index] = value;
			}
		}
		#endregion
	}
	#endregion
}
