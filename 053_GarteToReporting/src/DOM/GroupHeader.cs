using System;
using System.Collections;
using System.ComponentModel;
using GarteTo.Reporting.Data.Groupping;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A section of a data band rendered before the first record of each group: records in a row
	/// whose Group values are equal form one group.
	/// </summary>
	public class GroupHeader : DetailBase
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
		/// Group headers render after the headers and before the details.
		/// </summary>
		public override int SortPriority
		{
			get { return 400; }
		}

		/// <summary>
		/// Renders only where the group starts: at the first record or where the previous record's
		/// Group differs.
		/// </summary>
		protected override void OnRender()
		{
			if (IsGroupBoundary(this, -1, ref position))
				base.OnRender();
		}

		/// <summary>
		/// Returns true when the record step places away from the current one is missing or has
		/// another Group value than the current record. The search for the current record starts
		/// at position, where the previous call found it.
		/// </summary>
		internal static bool IsGroupBoundary(BandBase section, int step, ref int position)
		{
			DataBand band = section.Parent as DataBand;
			IList records = band == null ? null : band.Source as IList;
			if (records == null)
				return true;
			int index = -1;
			for (int n = 0; n < records.Count && index < 0; n++)
			{
				int i = (position + n) % records.Count;
				if (object.ReferenceEquals(RecordOf(records[i]), band.DataItem))
					index = i;
			}
			position = Math.Max(index, 0);
			int other = index + step;
			if (index < 0 || other < 0 || other >= records.Count)
				return true;
			if (section.DataBindings.FindBinding("Group") == null)
				return false;
			RenderEngine engine = section.Engine;
			object current = engine.Evaluate(section, "Group");
			object neighbour = engine.EvaluateForRecord(band, RecordOf(records[other]), section, "Group");
			engine.SetRecord(band, band.DataItem);
			return !object.Equals(current, neighbour);
		}

		private static object RecordOf(object item)
		{
			Element element = item as Element;
			return element != null ? element.Value : item;
		}
	}
}
