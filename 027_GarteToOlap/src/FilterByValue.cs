/*
 * Excludes any value that is a key of ExcludedValues, matched by Hashtable key equality; the
 * filter is active only while that table is not empty.
 */
using System;
using System.Collections;
using GarteTo.Framework.Expressions;

namespace GarteTo.Olap
{
	public class FilterByValue : IFilter
	{
		private Hashtable excludedValues = new Hashtable();

		public Hashtable ExcludedValues 
		{
			get 
			{
				return excludedValues;
			}
		}

		public Boolean IsActive 
		{
			get 
			{
				return ExcludedValues.Count != 0;
			}
		}

		public bool IsFiltered(Object value, IExpressionSite site) 
		{
			return ExcludedValues.Contains(value);
		}
	}
}
