/*
 * Wraps one list as a cursor node in a tree: Index points at the current item, Parent and Children
 * give the tree shape, and Neighbor links the node into the chain that SourceWrapper steps
 * through. A node starts at index 0 and moves only through the Index setter, MoveNext and Reset.
 */
using System;
using System.Collections;
using System.Data.Common;

using GarteTo.Framework;
using GarteTo.Framework.ComponentModel;

namespace GarteTo.Olap.Data
{
    [ExcludeDocumentation]
	public class RecordWrapper: CollectionBase, ICloneable
	{
		private int			index = 0;

		private IList		source = null;
		private RecordWrapper             parent = null;
		/// <summary>
		/// Set from outside by the code that links nodes; null marks the end of the chain.
		/// </summary>
		private RecordWrapper             neighbor = null;

		public RecordWrapper(IList source, string name)
			: this(source, name, null)
		{
		}

		/// <summary>
		/// SourceWrapper names the root "DataSource" and each child "DataSource." plus its joint
		/// path, and matches nodes by this name.
		/// </summary>
		private string		sourceName = string.Empty;

		private RecordWrapperCollection	children = new RecordWrapperCollection();

		public RecordWrapper(IList source, string name, RecordWrapper parent): base()
		{
			this.source			= source;
			this.parent			= parent;
			this.sourceName		= name;
			this.index			= 0;
		}

		public int Index
		{
			set { index = value; }
			get { return index; }
		}
		
		public IList Source
		{
			get { return source; }
		}

		public object Current
		{
			get 
			{ 
				// Past the last item Current yields null instead of throwing: for a list of 3,
				// Index 3 gives null.
				if (Index > this.Source.Count - 1)
				{
					return null;
				}
				return this.Source[Index]; 
			}
		}
		
		public bool HasMoreItem
		{
			// True while a further item exists: with 3 items, Index 1 gives true and Index 2 gives
			// false.
			get { return Index + 1 < source.Count; }
		}

		public string SourceName
		{
			get { return sourceName; }
		}

		public RecordWrapper Parent
		{
			get { return parent; }
		}

		public RecordWrapper Neighbor
		{
			get { return neighbor; }
			set { neighbor = value; }
		}
		
		public RecordWrapperCollection Children
		{
			get { return children; }
		}

		public void Reset()
		{
			index = 0;
		}

		public void MoveNext()
		{
			index++;
		}


		#region ICloneable Members

		public  object Clone() 
		{
			RecordWrapper clone  = null ;

			return clone ;
		}
		#endregion
	}
}
