using System;
using System.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Data.Groupping;
using GarteTo.Reporting.DOM.Attributes;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A level of grouping in a data band: the records with the same value of GroupExpression form
	/// a group, framed by the group band's headers and footers.
	/// </summary>
	[ToolboxImage(typeof(GroupBand))]
	[RibbonTreeImage("InsertGroupBand16")]
	public class GroupBand : DataBandBase, IGroupDescription
	{
		private string groupExpression = string.Empty;
		private string sortExpression = string.Empty;
		private GroupOrder order = GroupOrder.Ascending;
		internal DataBand owner;

		/// <summary>
		/// Gets or sets the expression whose value groups the records.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Data")]
		public string GroupExpression
		{
			get { return groupExpression; }
			set { groupExpression = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the expression whose value orders the groups; empty orders them by the group value.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Data")]
		public string SortExpression
		{
			get { return sortExpression; }
			set { sortExpression = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the order of the groups.
		/// </summary>
		[XSerializable]
		[DefaultValue(GroupOrder.Ascending)]
		[Category("Data")]
		public GroupOrder Order
		{
			get { return order; }
			set { order = value; }
		}

		/// <summary>
		/// Group bands render before the details of their data band.
		/// </summary>
		public override int SortPriority
		{
			get { return 200; }
		}

		/// <summary>
		/// Group bands are rendered by their data band.
		/// </summary>
		protected override void OnRender()
		{
		}

		/// <summary>
		/// Renders the sections of the given type for the current group.
		/// </summary>
		internal void RenderGroup(Type sectionType)
		{
			RaiseGenerate();
			if (!Visible)
				return;
			owner.RenderSections(this, sectionType);
		}

		/// <summary>
		/// Group bands live in data bands and in other group bands.
		/// </summary>
		public override bool IsValidParent(ReportControl control)
		{
			return control is DataBandBase;
		}

		/// <summary>
		/// Adds the group and sort expressions to the scripts.
		/// </summary>
		public override void GetScripts(ScriptInfoCollection scripts)
		{
			base.GetScripts(scripts);
			ReportDataBindingCollection expressions = new ReportDataBindingCollection();
			if (groupExpression.Trim().Length > 0)
				expressions.Add(new ReportDataBinding("GroupExpression", groupExpression));
			if (sortExpression.Trim().Length > 0)
				expressions.Add(new ReportDataBinding("SortExpression", sortExpression));
			if (expressions.Count > 0)
			{
				ScriptInfo info = new ScriptInfo();
				info.Control = this;
				info.Bindings = expressions;
				scripts.Add(info);
			}
		}

		#region IGroupDescription

		/// <summary>
		/// Evaluates the group expression for a record.
		/// </summary>
		public object CalculateGroup(object element)
		{
			if (groupExpression.Trim().Length == 0)
				return null;
			return Engine.EvaluateForRecord(owner, element, this, "GroupExpression");
		}

		/// <summary>
		/// Evaluates the sort expression for a record; without one the group value orders the groups.
		/// </summary>
		public object CalculateSort(object eleement)
		{
			if (sortExpression.Trim().Length == 0)
				return CalculateGroup(eleement);
			return Engine.EvaluateForRecord(owner, eleement, this, "SortExpression");
		}

		#endregion
	}
}
