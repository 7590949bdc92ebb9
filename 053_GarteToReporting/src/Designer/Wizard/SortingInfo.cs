using System.ComponentModel;

namespace GarteTo.Reporting.Designer.Wizard
{
	/// <summary>
	/// A sort key the table wizard puts on the data band: a field and the direction.
	/// </summary>
	public class SortingInfo
	{
		private string dataMember;
		private ListSortDirection sortDirection = ListSortDirection.Ascending;

		public SortingInfo(string dataMember)
		{
			this.dataMember = dataMember;
		}

		/// <summary>
		/// Gets the name of the field sorted by.
		/// </summary>
		public string DataMember
		{
			get { return dataMember; }
			set { dataMember = value; }
		}

		/// <summary>
		/// Gets or sets the direction of the sort.
		/// </summary>
		public ListSortDirection SortDirection
		{
			get { return sortDirection; }
			set { sortDirection = value; }
		}
	}
}
