using System;
using System.Collections ;
using System.Globalization;
namespace GarteTo.Reporting.Data.Olap
{
	/// <summary>
	/// Represents a class used to store FieldItem values in a sorted list.
	/// </summary>
	public class FieldItemCollection : SortedList
	{
		private Hashtable		table = new Hashtable() ;

		/// <summary>
		/// Creates a new instance of the FieldItemCollections class.
		/// </summary>
		public FieldItemCollection() : base( new FieldsComparer() )
		{
		}

		/// <summary>
		/// Returns the indexed element by index.
		/// </summary>
		public FieldItem this[int index]
		{
			get { return (FieldItem)base.GetByIndex(index) ; }
		}

		/// <summary>
		/// Returns the indexed element by value.
		/// </summary>
		public FieldItem this[object value]
		{
			get { return (FieldItem)base[value] ; }
		}
		
		/// <summary>
		/// Returns an element by index, taking into account 
		/// the fact that the total values should 
		/// get to the end of the list.
		/// </summary>
		/// <param name="index">Index.</param>
		/// <param name="backOrder">Indicates the elements order.</param>
		public FieldItem this[int index, bool backOrder]
		{
			get
			{
				if( !backOrder )
					return this[index] ;
				if( this[Count-1].IsTotal )
				{
					if( index == Count-1 )
						return this[index] ;
					return this[Count-2-index] ;
				}
				else
				{
					return this[Count-1-index] ;
				}
			}
		}

		/// <summary>
		/// Adds the FieldItem to the collection.
		/// </summary>
		/// <param name="value">Added value. Must be of
		/// the FieldItem type.</param>
		/// <returns>Returns a FieldItem object.</returns>
		public FieldItem Add( FieldItem value )
		{
			// Keys must be unique; SortedList throws when a value is added twice.
			base.Add(value.Value, value) ;
			return value ;
		}

		/// <summary>
		/// Returns an enumerator that represents the
		/// list of field items.
		/// </summary>
		public override IDictionaryEnumerator GetEnumerator()
		{
			// The values collection is not an IDictionaryEnumerator source, so the cast can yield
			// null.
			return base.Values.GetEnumerator() as IDictionaryEnumerator ;
		}
	}

	internal class Wrap
	{
		object sortValue ;
		object itemValue ;

		public object SortValue
		{
			get { return sortValue ; }
		}

		public object ItemValue
		{
			get	{ return itemValue ; }
		}

		public Wrap( object itemValue, object sortValue )
		{
			this.sortValue = sortValue ;
			this.itemValue = itemValue ;
		}

		/// <summary>
		/// Items are compared by reference, not by value.
		/// </summary>
		public override bool Equals(object obj)
		{
			Wrap wrap = (Wrap)obj ;
			return this.ItemValue == wrap.ItemValue ;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
	}

	internal class FieldsComparer : IComparer
	{
		IComparer internalComparer = new Comparer(CultureInfo.CurrentCulture) ;

		#region IComparer Members

		/// <summary>
		/// A total sorts after every other key, so it ends up last in the list.
		/// </summary>
		public int Compare(object x, object y)
		{
			if( x is FieldItem.TotalValue && y is FieldItem.TotalValue )
				return 0 ;
			if( x is FieldItem.TotalValue )
				return 1 ;
			if( y is FieldItem.TotalValue )
				return -1 ;
			return internalComparer.Compare(x,y) ;
		}

		#endregion
	}
}
