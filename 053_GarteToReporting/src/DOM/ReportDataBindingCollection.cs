using System;
using System.Collections;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// The bindings of a control's properties to expressions.
	/// </summary>
	[Serializable]
	public class ReportDataBindingCollection : CollectionBase
	{
		/// <summary>
		/// Adds a binding to the collection.
		/// </summary>
		public ReportDataBinding Add(ReportDataBinding value)
		{
			List.Add(value);
			return value;
		}

		/// <summary>
		/// Removes a binding from the collection.
		/// </summary>
		public void Remove(ReportDataBinding value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// Gets the index of the binding in the collection, or -1.
		/// </summary>
		public int IndexOf(ReportDataBinding value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Gets the binding at the index.
		/// </summary>
		public ReportDataBinding this[int index]
		{
			get { return (ReportDataBinding)List[index]; }
		}

		/// <summary>
		/// Gets the binding of the named property, or null.
		/// </summary>
		public ReportDataBinding this[string propertyName]
		{
			get
			{
				foreach (ReportDataBinding binding in List)
					if (binding.PropertyName == propertyName)
						return binding;
				return null;
			}
		}

		/// <summary>
		/// Finds the binding of the named property; null when there is none.
		/// </summary>
		public ReportDataBinding FindBinding(string propertyName)
		{
			return this[propertyName];
		}
	}
}
