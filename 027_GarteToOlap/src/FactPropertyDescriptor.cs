/*
 * Exposes one named fact as a double-typed property of DataCubeRowView rows, read through
 * GetFactValue; any other component raises a data cube view error.
 */
using System;

namespace GarteTo.Olap
{
	internal class FactPropertyDescriptor : ViewPropertyDescriptor
	{
		private string factName;

		public FactPropertyDescriptor(string name, string factName) : base(name)
		{
			this.factName = factName;
		}

		public string FactName
		{
			get 
			{
				return factName;
			}
		}

		public override Type PropertyType
		{
			get 
			{
				return typeof(double);
			}
		}

		public override object GetValue(object component)
		{
			DataCubeRowView rowView = component as DataCubeRowView;
			if (rowView == null) 
			{
				throw OlapExceptionBuilder.DataCubeViewError();
			}
			return rowView.GetFactValue(factName);
		}
	}
}
