/*
 * Resolves the names used in expressions against the current Record through TypeDescriptor.
 * Lookups are cached by name, and the path built so far carries over from one GetObject call to
 * the next. "value" and "$value" are special names for Value and the record itself.
 */
using System;
using System.ComponentModel;
using System.Collections;
using GarteTo.Framework;
using GarteTo.Framework.Expressions;

namespace GarteTo.Olap.Data
{
	/// <summary>
	/// IExpressionSite implementation for DataCube
	/// </summary>
	[ExcludeDocumentation]
	public class OlapExpressionSite : IExpressionSite
	{
		private object record;
		private object value;
		private string prefix = string.Empty;
		private Hashtable descriptors = new Hashtable();
		public object Record
		{
			get{ return record;}
			set{ record = value;}
		}

		public object Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public object GetObject(string name)
		{
			string[] histPath = name.Split('.');
			// A dotted name adds its last part to the path from earlier calls, so "Sales" then
			// "x.Amount" looks up "Sales.Amount". A plain name starts a new path.
			if (histPath.Length > 1)
			{
				prefix += "." + histPath[histPath.Length - 1];
			}
			else
			{
				prefix = string.Empty;
				prefix = name;
			}

			// The name check ignores case. When Value is null, "value" is looked up as an ordinary
			// property.
			if (name.ToLower() == "value" && null != value)
			{
				return value;
			}
			if (name.ToLower() == "$value")
			{
				return Record;
			}
			PropertyDescriptor propDescriptor = (PropertyDescriptor)descriptors[prefix]; 
			if (propDescriptor == null)
			{
				PropertyDescriptorCollection descriptorCollection = TypeDescriptor.GetProperties(record); 
				propDescriptor = descriptorCollection[prefix];
				// Joint-value descriptors are not cached because each one is bound to the value it
				// was made from.
				if ( (null != propDescriptor) && !(propDescriptor is DataCubeDataSourcePropetyDescriptor))
				{
					descriptors.Add(prefix, propDescriptor);
				}
			}
			if (null == propDescriptor)
				throw ExpressionExceptionBuilder.ObjectNotFound(prefix);
			object obj = propDescriptor.GetValue(record);
			// A database null comes back as null.
			return obj == DBNull.Value ? null : obj;
		}

		public IFunction GetFunction(string name)
		{
			return null;
		}

		public OlapExpressionSite()
		{
		}
	}
}
