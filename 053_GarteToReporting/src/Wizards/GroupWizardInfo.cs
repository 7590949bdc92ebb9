using System;
using System.Collections;
using System.ComponentModel;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.Wizards
{
	/// <summary>
	/// Represents the data source grouping information.
	/// </summary>
	public class GroupWizardInfo
	{
        string dataMember = string.Empty;
        /// <summary>
        /// Имя списка элементов типа System.Collections.IList.
        /// </summary>
        [XSerializable, DefaultValue("")]
        public string DataMember { get { return dataMember; } set { dataMember = value; } }

		/// <summary>
		/// Grouping expression.
		/// </summary>
        string groupExpression = string.Empty;
        /// <summary>
        /// Выражение, которое должно вернуть список System.Collections.IList для группировки.
        /// </summary>
        [XSerializable, DefaultValue("")]
        public string GroupExpression { get { return groupExpression; } set { groupExpression = value; } }

		/// <returns>
		/// Returns evaluated <see cref="GroupExpression"/> property. If <see cref="GroupExpression"/> 
		/// is an empty string then result expression will be equivalent to <see cref="DataMember"/>.
		/// </returns>
        public string GetResultExpression()
        {
			// Only an exact empty string triggers the fallback; a null or whitespace expression is
			// returned unchanged. Example: DataMember "Orders" gives GetData("Orders"). Quotes
			// inside DataMember are not escaped.
			if (GroupExpression == string.Empty)
				return "GetData(\"" + DataMember + "\")";
			else
				return GroupExpression;
		}
	}

    /// <summary>
    /// Groups are kept in insertion order and duplicates are allowed; the indexer has no setter.
    /// </summary>
    public class GroupWizardInfoCollection: CollectionBase
    {
        public GroupWizardInfo Add(GroupWizardInfo value)
        {
            List.Add(value);
            return value;
        }

        public void AddRange(GroupWizardInfo[] values)
        {
            foreach (GroupWizardInfo v in values)
                Add(v);
        }

        public void Remove(GroupWizardInfo value)
        {
            List.Remove(value);
        }

        public void Insert(int index, GroupWizardInfo value)
        {
            List.Insert(index, value);
        }

        public bool Contains(GroupWizardInfo value)
        {
            return List.Contains(value);
        }

        public GroupWizardInfo this[int index]
        {
            get
            {
                return List[index] as GroupWizardInfo;
            }
        }

        public int IndexOf(GroupWizardInfo value)
        {
            return List.IndexOf(value);
        }
    }
}
