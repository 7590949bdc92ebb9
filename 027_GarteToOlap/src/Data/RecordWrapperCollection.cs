/*
 * Typed list of RecordWrapper children kept in CollectionBase's inner List, with add, remove, an
 * indexer and a reference-based lookup.
 */
using System;
using System.Collections;
using System.Data.Common;

using GarteTo.Framework;
using GarteTo.Framework.ComponentModel;

namespace GarteTo.Olap.Data
{
    [ExcludeDocumentation]
    public class RecordWrapperCollection : CollectionBase
	{
		#region Properties
		public RecordWrapper this[int Index] 
		{
				 get { return (RecordWrapper)List[Index]; }
		}
		#endregion

		#region Methods
		public void Add( RecordWrapper record) 
		{
			List.Add( record );
		}
		public void Remove(RecordWrapper value) 
		{ 
			// Remove the object passed as a parameter
			List.Remove( value );
		}

		public int IndexOf( RecordWrapper node ) 
		{
			for( int i=0; i < Count; i++ ) 
			{
				// Compares by reference, so another wrapper over the same list is not a match; -1
				// means not found.
				if( List[i] == node ) 
				{
					return i;
				}
			}

			return -1;
		}
		#endregion
    }
}
