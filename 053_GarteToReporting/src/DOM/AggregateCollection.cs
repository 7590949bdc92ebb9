using System;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel;
using GarteTo.Reporting.DOM.Design;


namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Represents a collection of aggregates.
	/// </summary>
	[System.Serializable]
    
	[Editor("GarteTo.Reporting.DOM.Design.DesignerCollectionEditor, GarteTo.Reporting", typeof(UITypeEditor))]
	public class AggregateCollection : System.Collections.CollectionBase
	{
		#region public Aggregate Add(Aggregate value)
		///<summary>
		///Adds an object to the end of the <see cref="Aggregate"/>.
		///</summary>
		///<param name="value">The <see cref="Aggregate"/> to be added to the end of the <see cref="AggregateCollection"/>. </param>
		///<returns>The <see cref="Aggregate"/> added</returns>
		public Aggregate Add(Aggregate value)
		{
			// The call goes through the base class's IList wrapper, so a value that is not an
			// Aggregate is rejected there; the same instance is returned so callers can chain or
			// keep a reference.
			List.Add(value);
			return value;
		}

		#endregion

		#region public void AddRange(Aggregate[] values)
		///<summary>
		///Adds a group of items at the end of the <see cref="AggregateCollection"/>
		///</summary>
		///<param name="values">Group of items of class derived from <see cref="Aggregate"/> to be added</param>

		public void AddRange(Aggregate[] values)
		{
			// Items are added one at a time in array order, so a failure partway leaves the
			// earlier items in the collection; a null array throws before anything is added.
			foreach (Aggregate item in values)
			{
				Add(item);
			}
		}
		#endregion

		#region public void Remove(Aggregate value)
		///<summary>
		///      Removes the first occurrence of a specific object from the <see cref='AggregateCollection'/>.
		///   </summary>
		///<param name="value">A <see cref="Aggregate"/> to remove from the <see cref="AggregateCollection"/>. </param>

		public void Remove(Aggregate value)
		{
			// Only the first matching entry is removed, so a duplicate added twice stays once; the
			// base list compares with Equals.
			List.Remove(value);
		}
		#endregion

		#region public void Insert(int index, Aggregate value)
		///<summary>
		///      Inserts an element into the <see cref='AggregateCollection'/> at the
		///      specified index
		///   </summary>
		///<param name="index">The zero-based index at which value should be inserted. </param>
		///<param name="value">The <see cref="Aggregate"/> to insert. </param>

		public void Insert(int index, Aggregate value)
		{
			// An index equal to Count appends to the end, and anything outside 0 to Count throws.
			List.Insert(index, value);

		}
		#endregion

		#region public bool Contains(Aggregate value)
		///<summary>
		///      Determines whether a specific <see cref="Aggregate"/> value is in the collection.
		///   </summary>
		///<param name="value">The <see cref="Aggregate"/> to locate in the <see cref="AggregateCollection"/>. </param>
		///<returns>
		///      <see langword="true"/> if <c>Aggregate</c> is found in the collection; otherwise, <see langword="false"/>.
		///   </returns>

		public bool Contains(Aggregate value)
		{
			return List.Contains(value);

		}
		#endregion

		#region public int IndexOf(Aggregate value)
		///<summary>
		///<para>      Returns the index in the collection of the specified item.</para>
		///   </summary>
		///<param name="value">The <see cref="Aggregate"/> to locate in the <see cref="AggregateCollection"/>. </param>
		///<returns>
		///      The zero-based index of the specified <c>Aggregate</c>, if the value is found in the collection; otherwise, -1.
		///   </returns>

		public int IndexOf(Aggregate value)
		{
			return List.IndexOf(value);
		}
		#endregion

		#region public Aggregate this[int index]
		///<summary>
		///<para>      Represents a collection of aggregates. <c>AggregateCollection.this</c></para>
		///   </summary>
		///<param name="index">The index of <see cref="AggregateCollection"/> item that will be get/set</param>
		///<returns>The value of <see cref="AggregateCollection"/> item</returns>

		public Aggregate this[int index]
		{
			get
			{
				// The "as" cast returns null instead of throwing when the stored item is not an
				// Aggregate.
				return List[index] as Aggregate;
			}

			set
			{
				List[index] = value;
			}
		}
		#endregion

		#region public Aggregate this[string name]
		///<summary>
		///<para>      Represents the collection of aggregates.</para>
		///   </summary>
		///<param name="name">The name of <see cref="AggregateCollection"/> item that will be get/set</param>
		///<returns>The value of <see cref="AggregateCollection"/> item</returns>

		public Aggregate this[ string name ]
		{
			get
			{
				// The search is linear and the first match wins, so with duplicate names the later
				// items can never be reached by name.
				foreach( Aggregate item in this )
				{
					// The comparison is ordinal and case-sensitive, so "Total" and "total" are
					// different names.
					if( item.Name == name )
					{
						return item;
					}
				}
				// A name that is absent yields null instead of an exception, so callers must check
				// the result.
				return null;
			}
		}
		#endregion
	}
}
