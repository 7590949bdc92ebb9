using System;
using System.Collections;
using System.ComponentModel;
using GarteTo.Framework;
using System.Drawing;

namespace GarteTo.Olap
{
	/// <summary>
	/// Represents a pivot view over a data cube.
	/// </summary>
	[ToolboxBitmap(typeof(DataCubeView))]
	public class DataCubeView : Component, IBindingList, ITypedList
	{
		#region Controls
		/// <summary>
		/// Rows are built lazily by ReCreate and hold one DataCubeRowView per non-total child of
		/// the primary root item.
		/// </summary>
		ArrayList rowsList = new ArrayList();
		#endregion

		#region Fields
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		DataCube dataCube;
		ViewDimension primaryDimension;
		internal int dimensionIndex = 0;
		PropertyDescriptorCollection propertyDescriptors;
		/// <summary>
		/// False means rowsList and propertyDescriptors are stale; Update clears it and the next
		/// read rebuilds both.
		/// </summary>
		bool calculated = false;
		#endregion

		#region Constructor
		/// <summary>
		/// Creates a new DataCubeView and add it to the container.
		/// </summary>
		/// <param name="container">Container</param>
		public DataCubeView(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		///  Creates a new DataCubeView.
		/// </summary>
		public DataCubeView()
		{
			InitializeComponent();
		}
		#endregion

		#region Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[ExcludeDocumentation]
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
					// Setting the property to null unhooks the cube events, so a disposed view is
					// not kept alive or refreshed by the cube.
					DataCube = null;
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets a data cube.
		/// </summary>
		[Description("Indicates the data cube for the DataCubeView")]
		public DataCube DataCube
		{
			get
			{
				return dataCube;
			}
			set
			{
				// check if the cube has been changed
				if(dataCube != value)
				{
					// unsubscribe from events of old data cube
					if(dataCube != null)
					{
						// Both events share one handler, so both must be removed together or the
						// old cube keeps calling Update on this view.
						dataCube.DataCubeChanged -= new EventHandler(dataCube_DataCubeChanged);
						dataCube.PivotTableChanged -= new EventHandler(dataCube_DataCubeChanged);
					}

					// set the new value
					dataCube = value;

					// subscribe to events of new data cube
					if(dataCube != null)
					{
						dataCube.DataCubeChanged += new EventHandler(dataCube_DataCubeChanged);
						dataCube.PivotTableChanged += new EventHandler(dataCube_DataCubeChanged);
					}
					// update view
					Update();
				}
			}
		}

		/// <summary>
		/// Indicates the primary view dimension.
		/// </summary>
		[Description("Indicates the primary dimension for the DataCubeView")]
		public ViewDimension PrimaryDimension
		{
			get
			{
				return primaryDimension;
			}
			set
			{
				// check if dimension has not changed
				if(primaryDimension != value)
				{
					primaryDimension = value;
					Update();
				}
			}
		}
		
		/// <summary>
		/// Indicates the data cube primary fields that is the primary view dimension.
		/// </summary>
		[Browsable(false)]
		public Field Dimension
		{
			get
			{
				if(ViewDimension.X == PrimaryDimension)
				{
					// An index past the end of the chosen axis yields null, which ReCreate treats
					// as an empty view rather than an error.
					if(DataCube.XDimensions.Count - 1 < dimensionIndex)
						return null;
					return DataCube.XDimensions[dimensionIndex];
				}
				else
				{
					if(DataCube.YDimensions.Count - 1 < dimensionIndex)
						return null;
					return DataCube.YDimensions[dimensionIndex];
				}
			}
		}
		#endregion

		#region Public Members
		/// <summary>
		/// Returns the number of elements in the collection.
		/// </summary>
		[Browsable(false)]
		public int Count
		{
			get
			{
				// recalculate flat list
				ReCreate();

				// Reading Count triggers a rebuild when the view is stale, so the first access
				// after a cube change may be slow.
				return rowsList.Count;
			}
		}

		/// <summary>
		/// Returns the element at the specified index.
		/// </summary>
		public DataCubeRowView this[int index]
		{
			get
			{
				// recalculate flat list
				ReCreate();

				return (DataCubeRowView)rowsList[index];
			}
		}
		#endregion

		#region Protected Members
		/// <summary>
		/// Gets the root field item for the primary view dimension.
		/// </summary>
		/// <returns>root field item</returns>
		protected virtual FieldItem GetRootItem()
		{
			if(ViewDimension.X == PrimaryDimension)
				return dataCube.PivotTable.XRoot;
			else
				return dataCube.PivotTable.YRoot;
		}

		/// <summary>
		/// Gets the root field item for the secondary view dimension.
		/// </summary>
		/// <returns>root field item</returns>
		protected virtual FieldItem GetOrtogonalItem()
		{
			if(ViewDimension.X == PrimaryDimension)
				return DataCube.PivotTable.YRoot;
			else
				return DataCube.PivotTable.XRoot;
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// Rebuilds rows only once per Update; descriptors are recreated even when the cube is
		/// missing, so binding still gets a column set.
		/// </summary>
		private void ReCreate()
		{
			// check if flatlist is already calculated
			if(false == calculated)
			{
				// recreate properties
				propertyDescriptors = ViewPropertyDescriptor.CreateProperties(this);

				// clear the collection
				rowsList.Clear();

				// No rows are produced without a cube, a primary field, at least one fact, or when
				// the pivot table reports an error.
				if(null != dataCube && null != Dimension && 
					dataCube.Facts.Count > 0 && dataCube.PivotTable.Error == null)
				{
					FieldItemCollection items = GetRootItem().ChildItems;

					rowsList.Clear();
					foreach(FieldItem item in items)
						if(false == item.IsTotal)
						{
							// Each row pairs its primary-axis item with the root of the other
							// axis, giving access to every cell in that row.
							DataCubeRowView rowView = new DataCubeRowView(this, item, GetOrtogonalItem());
							rowsList.Add(rowView);
						}
				}
				// mark as calculated
				calculated = true;
			}
		}
		#endregion

		#region IList members

		/// <summary>
		/// Marks the view stale and notifies listeners; the rebuild itself waits until the list is
		/// next read.
		/// </summary>
		[ExcludeDocumentation]
		public void Update()
		{
			//recalc and raise event
			calculated = false;
			RaiseListChanged();
		}

		#region IList Members

		bool IList.IsReadOnly
		{
			get
			{
				return true;
			}
		}

		object IList.this[int index]
		{
			get
			{
				ReCreate();
				// Indexer must rebuild first because binding may read items without touching
				// Count.
				return rowsList[index];
			}
			set
			{
				// The view is read-only; all mutating IList members throw.
				throw new NotImplementedException();
			}
		}

		void IList.RemoveAt(int index)
		{
			throw new NotImplementedException();
		}

		void IList.Insert(int index, object value)
		{
			throw new NotImplementedException();
		}

		void IList.Remove(object value)
		{
			throw new NotImplementedException();
		}

		bool IList.Contains(object value)
		{
			ReCreate();
			return rowsList.Contains(value);
		}

		void IList.Clear()
		{
			throw new NotImplementedException();
		}

		int IList.IndexOf(object value)
		{
			ReCreate();
			return rowsList.IndexOf(value);
		}

		int IList.Add(object value)
		{
			throw new NotImplementedException();
		}

		bool IList.IsFixedSize
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region ICollection Members

		bool ICollection.IsSynchronized
		{
			get
			{
				return false;
			}
		}

		void ICollection.CopyTo(Array array, int index)
		{
			ReCreate();
			rowsList.CopyTo(array, index);
		}

		object ICollection.SyncRoot
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Implementation of IEnumerable.GetEnumerator.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			ReCreate();
			return new ViewEnumerator(this);
		}

		/// <summary>
		/// Walks the view through its public indexer and Count, so each step re-checks staleness; a
		/// change mid-enumeration is not detected.
		/// </summary>
		private class ViewEnumerator : IEnumerator
		{
			private DataCubeView view;
			private int index = -1;
			public ViewEnumerator(DataCubeView view)
			{
				this.view = view;
			}
			public void Reset()
			{
				index = -1;
			}
			public object Current
			{
				get
				{
					return view[index];
				}
			}
			public bool MoveNext()
			{
				// Starts at -1, so the first MoveNext moves to row 0; an empty view returns false
				// immediately.
				return(++index < view.Count);
			}
		}
		#endregion
		#endregion

		#region ITypedList members
		/// <summary>
		/// Returns descriptors of properties that available for binding.
		/// </summary>
		/// <returns>collection of descriptors</returns>
		public PropertyDescriptorCollection GetItemProperties()
		{
			ReCreate();
			return propertyDescriptors;
		}

		/// <summary>
		/// List accessors are ignored: the view exposes one flat level of properties.
		/// </summary>
		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			return GetItemProperties();
		}

		string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
		{
			if(DataCube != null)
				return DataCube.Caption;
			return string.Empty;
		}
		#endregion

		#region IBindingList implementation
		// AddIndex
		void IBindingList.AddIndex(PropertyDescriptor property)
		{
		}
		// AllowNew
		bool IBindingList.AllowNew
		{
			get	{ return false; }
		}
		// ApplySort
		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{}
		// RemoveSort
		void IBindingList.RemoveSort()
		{}
		// SortProperty
		PropertyDescriptor IBindingList.SortProperty
		{
			get	{ return null; }
		}
		// Find
		int IBindingList.Find(PropertyDescriptor property, object key)
		{
			// Searching is not supported, so this always reports position 0.
			return 0;
		}
		// SupportsSorting
		bool IBindingList.SupportsSorting
		{
			get	{ return false; }
		}
		// IsSorted
		bool IBindingList.IsSorted
		{
			get { return false; }
		}
		// AllowRemove
		bool IBindingList.AllowRemove
		{
			get { return false; }
		}

		// AllowEdit
		bool IBindingList.AllowEdit
		{
			get {return false;}
		}

		// SupportsSearching
		bool IBindingList.SupportsSearching
		{
			get { return false; }
		}
		// SortDirection
		ListSortDirection IBindingList.SortDirection
		{
			get { return ListSortDirection.Ascending; }
		}
		// SupportsChangeNotification
		bool IBindingList.SupportsChangeNotification
		{
			// True because ListChanged is raised on every Update.
			get { return true; }
		}

		// AddNew
		object IBindingList.AddNew()
		{
			return null;
		}

		//RemoveIndex
		void IBindingList.RemoveIndex(PropertyDescriptor  property)
		{
		}

		/// <summary>
		/// Occures when data cube view was changed.
		/// </summary>
		public event ListChangedEventHandler ListChanged;

		#endregion

		#region Private Members
		private void dataCube_DataCubeChanged(object sender, EventArgs e)
		{
			Update();
		}

		[ExcludeDocumentation]
		protected void RaiseListChanged()
		{
			if(null != ListChanged)
			{
				try
				{
					// The column set is announced before the reset so bound grids rebuild their
					// columns before reloading rows.
					ListChanged(this, new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, 0));
					ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, 0));
				}
				catch
				{
				}
			}
		}
		#endregion
	}
}
