using System;
using System.Collections;
using System.Collections.Generic;

namespace GarteTo.Reporting.Data.Groupping
{
	/// <summary>
	/// A group whose items are the groups of the next level of the layout.
	/// </summary>
	internal sealed class GroupsGroup : Group
	{
		private List<Group> groups = new List<Group>();
		private Dictionary<object, Group> byName = new Dictionary<object, Group>();
		private Group nullGroup;
		private GroupOrder order = GroupOrder.KeepOriginal;

		public GroupsGroup(object name, object sort, object firstRecord) :
			base(name, sort, firstRecord)
		{
		}

		public override IList Items
		{
			get { return groups; }
		}

		/// <summary>
		/// Puts the element into the group of its value at this level, creating the group on its
		/// first element.
		/// </summary>
		public override void AddElement(object element, IDataLayout layout, int level)
		{
			IGroupDescription description = layout.Groups[level];
			order = description.Order;
			object key = description.CalculateGroup(element);
			if (key == DBNull.Value)
				key = null;
			Group group = key == null ? nullGroup : null;
			if (key != null)
				byName.TryGetValue(key, out group);
			if (group == null)
			{
				object sort = description.CalculateSort(element);
				if (level + 1 < layout.Groups.Count)
					group = new GroupsGroup(key, sort, element);
				else
					group = new ElementsGroup(key, sort, element);
				groups.Add(group);
				if (key == null)
					nullGroup = group;
				else
					byName.Add(key, group);
			}
			group.AddElement(element, layout, level + 1);
			ProcessAggregates(element, layout);
		}

		/// <summary>
		/// Orders the groups by their sort value and then the items inside each group.
		/// </summary>
		public override void SortElements(Comparison<Element> comparison, bool sortElements)
		{
			if (order != GroupOrder.KeepOriginal)
			{
				List<Group> sorted = new List<Group>(groups);
				InsertionSort(sorted);
				groups.Clear();
				groups.AddRange(sorted);
			}
			foreach (Group group in groups)
				group.SortElements(comparison, sortElements);
		}

		private void InsertionSort(List<Group> list)
		{
			// A stable insertion sort keeps groups with equal sort values in the order met.
			for (int i = 1; i < list.Count; i++)
			{
				Group group = list[i];
				int j = i - 1;
				while (j >= 0 && Compare(list[j], group) > 0)
				{
					list[j + 1] = list[j];
					j--;
				}
				list[j + 1] = group;
			}
		}

		private int Compare(Group x, Group y)
		{
			object a = x.Sort == DBNull.Value ? null : x.Sort;
			object b = y.Sort == DBNull.Value ? null : y.Sort;
			int result = Comparer.Default.Compare(a, b);
			return order == GroupOrder.Descending ? -result : result;
		}
	}
}
