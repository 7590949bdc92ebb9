/*
 * A typed list of Fragment over CollectionBase; Add returns its argument. The indexer setter
 * replaces an item in place, which FormattedText.AddText uses to swap in a NeverBreak copy.
 */
using System;
using System.Collections;

namespace GarteTo.Framework.Text
{
	[ExcludeDocumentation]
	internal class FragmentCollection : CollectionBase
	{
		public Fragment Add(Fragment value)
		{
			List.Add(value);
			return value;
		}

		public void AddRange(Fragment[] values)
		{
			foreach (Fragment value in values)
				Add(value);
		}

		public void Remove(Fragment value)
		{
			List.Remove(value);
		}

		public void Insert(int index, Fragment value)
		{
			List.Insert(index, value);
		}

		public bool Contains(Fragment value)
		{
			return List.Contains(value);
		}

		public int IndexOf(Fragment value)
		{
			return List.IndexOf(value);
		}

		public Fragment this[int index]
		{
			get
			{
				return (Fragment)List[index];
			}
			set
			{
				List[index] = value;
			}
		}
	}
}
