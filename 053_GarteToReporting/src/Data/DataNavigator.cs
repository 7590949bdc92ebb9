using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Xml.XPath;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// Walks the records of a data source: Reset, then MoveNext while HasMoreItems, reading Current.
	/// In propagate mode the navigator already stands on its first record.
	/// </summary>
	public abstract class DataNavigator : IEnumerable
	{
		private string name = string.Empty;
		private bool propogateMode;

		/// <summary>
		/// Gets or sets the name of the data the navigator walks.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets whether the navigator stands on its first record before MoveNext.
		/// </summary>
		public bool PropogateMode
		{
			get { return propogateMode; }
			set { propogateMode = value; }
		}

		/// <summary>
		/// Gets the current record.
		/// </summary>
		public abstract object Current { get; }

		/// <summary>
		/// Gets the first record.
		/// </summary>
		public abstract object FirstRecord { get; }

		/// <summary>
		/// Moves to the next record.
		/// </summary>
		public abstract void MoveNext();

		/// <summary>
		/// Moves before the first record.
		/// </summary>
		public abstract void Reset();

		/// <summary>
		/// Gets whether MoveNext reaches another record.
		/// </summary>
		public abstract bool HasMoreItems { get; }

		/// <summary>
		/// Gets the 1-based number of the current record.
		/// </summary>
		public abstract int RecordNumber { get; }

		/// <summary>
		/// Gets whether the current record is the first.
		/// </summary>
		public abstract bool IsFirstRecord { get; }

		/// <summary>
		/// Gets the records as a list.
		/// </summary>
		public abstract IList GetList();

		/// <summary>
		/// Enumerates the records, so that controls binding to a data source (the chart) accept the navigator.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return GetList().GetEnumerator();
		}

		/// <summary>
		/// Gets whether the navigator walks several records.
		/// </summary>
		public virtual bool IsCollection
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the current record, or the first one before the walk has started.
		/// </summary>
		public object ValidRecord
		{
			get
			{
				object current = Current;
				return current != null ? current : FirstRecord;
			}
		}

		/// <summary>
		/// Gets a navigator over a field of the current record.
		/// </summary>
		public virtual DataNavigator GetFieldNavigator(string name)
		{
			object record = ValidRecord;
			if (record == null)
				throw ReportingExceptionBuilder.DataSourceEmpty(name, null);
			return CreateNavigator(GetRecordFieldValue(name, record));
		}

		/// <summary>
		/// Gets navigators over the parts of the data (the tables of a data set).
		/// </summary>
		public virtual DataNavigator[] GetChildNavigators()
		{
			return new DataNavigator[0];
		}

		/// <summary>
		/// Reads a field of a record: a column of a row, an entry of a dictionary or a property.
		/// </summary>
		protected static object GetRecordFieldValue(string name, object record)
		{
			if (record is DataRowView)
			{
				DataRowView view = (DataRowView)record;
				DataRelation relation = view.Row.Table.ChildRelations[name];
				if (relation != null)
					return view.CreateChildView(relation);
				return view[name];
			}
			if (record is DataRow)
			{
				DataRow row = (DataRow)record;
				DataRelation relation = row.Table.ChildRelations[name];
				if (relation != null)
					return row.GetChildRows(relation);
				return row[name];
			}
			if (record is IDictionary)
			{
				IDictionary dictionary = (IDictionary)record;
				if (!dictionary.Contains(name))
					throw ReportingExceptionBuilder.CanNotFindField(name);
				return dictionary[name];
			}
			PropertyDescriptor property = TypeDescriptor.GetProperties(record).Find(name, true);
			if (property == null)
				throw ReportingExceptionBuilder.CanNotFindField(name);
			return property.GetValue(record);
		}

		/// <summary>
		/// Creates the navigator that walks the given data.
		/// </summary>
		public static DataNavigator CreateNavigator(object data)
		{
			if (data == null || data == DBNull.Value)
				return new NullNavigator();
			if (data is DataNavigator)
				return (DataNavigator)data;
			if (data is IDataSource)
				return ((IDataSource)data).GetDataNavigator();
			if (data is DataSet)
				return new DataSetDataNavigator(data);
			if (data is DataTable)
				return new DataTableDataNavigator(((DataTable)data).DefaultView);
			if (data is DataView)
				return new DataTableDataNavigator((DataView)data);
			if (data is XPathNodeIterator)
				return new XPathNodeDataNavigator((XPathNodeIterator)data);
			if (data is IXPathNavigable)
				// A node (document, element or navigator) is one record: its fields are its
				// attributes and child elements.
				return new XPathNodeDataNavigator(((IXPathNavigable)data).CreateNavigator().Select("."));
			if (data is string)
				return new SingleObjectDataNavigator(data);
			if (data is IListSource)
				return new ListNavigator(((IListSource)data).GetList());
			if (data is IEnumerable)
				return new ListNavigator(data);
			return new SingleObjectDataNavigator(data);
		}
	}
}
