/*
 * Collects key/value pairs in a Hashtable. AddFieldValue keeps the first value for each key and
 * ignores later duplicates.
 */
using System.Collections;
using GarteTo.Reporting.Data.Olap;

namespace GarteTo.Reporting.DOM.Olap
{
	public class CalculateFieldsEventArgs
	{
		public CalculateFieldsEventArgs()
		{

		}

		public void AddFieldValue(object key, object value)
		{
			if(!fieldValues.ContainsKey(key))
			{
				fieldValues.Add(key, value);
			}
		}

		private Hashtable fieldValues = new Hashtable();
		public Hashtable FieldValues 
		{
			get 
			{
				return fieldValues;
			}
		}
	}
}
