using System.Collections;

namespace GarteTo.Reporting.Data.Olap
{
	/// <summary>
	/// Typed list of the fields of a data cube layout: its dimensions or its facts, in order.
	/// </summary>
	public class FieldsCollection : CollectionBase
	{
		public Field this[int index]
		{
			get { return (Field)List[index]; }
			set { List[index] = value; }
		}

		public Field Add(Field value)
		{
			List.Add(value);
			return value;
		}

		public void AddRange(FieldsCollection values)
		{
			// The items are read first, so that a collection can be added to itself.
			Field[] fields = new Field[values.Count];
			values.InnerList.CopyTo(fields);
			foreach (Field field in fields)
				List.Add(field);
		}

		public void Insert(int index, Field value)
		{
			List.Insert(index, value);
		}

		public void Remove(Field value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// Matches by reference: a field of another layout with the same caption is not found.
		/// </summary>
		public bool Contains(Field value)
		{
			foreach (object item in List)
			{
				if (item == value)
					return true;
			}
			return false;
		}

		public int IndexOf(Field value)
		{
			return List.IndexOf(value);
		}
	}
}
