using System.ComponentModel;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A section of a data band rendered after the last record of each group: records in a row
	/// whose Group values are equal form one group.
	/// </summary>
	public class GroupFooter : DetailBase
	{
		private object group;
		private int position;

		/// <summary>
		/// Gets or sets the value that groups the records; it is bound to an expression.
		/// </summary>
		[Browsable(false)]
		[ReportBindable]
		public object Group
		{
			get { return group; }
			set { group = value; }
		}

		/// <summary>
		/// Group footers render after the details and before the footers.
		/// </summary>
		public override int SortPriority
		{
			get { return 600; }
		}

		/// <summary>
		/// Renders only where the group ends: at the last record or where the next record's Group
		/// differs.
		/// </summary>
		protected override void OnRender()
		{
			if (GroupHeader.IsGroupBoundary(this, 1, ref position))
				base.OnRender();
		}
	}
}
