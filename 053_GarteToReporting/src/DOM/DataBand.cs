using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Data.Groupping;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.DOM.Attributes;
using GarteTo.Reporting.Rendering;
using SortOrder = GarteTo.Reporting.Data.Groupping.SortOrder;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A band that renders its sections over the records of a data source: headers once, details
	/// for every record, group bands around each group and footers once.
	/// </summary>
	[ToolboxImage(typeof(DataBand))]
	[RibbonTreeImage("InsertDataBand16")]
	public class DataBand : DataBandBase
	{
		private string dataSource = string.Empty;
		private string filterExpression = string.Empty;
		private int columnsCount = 1;
		private double columnsGap;
		private int instanceCount = 1;
		private DataBandSortCollection sort = new DataBandSortCollection();
		private DataBandTotalCollection totals = new DataBandTotalCollection();
		private AggregateCollection aggregates = new AggregateCollection();
		private Dictionary<string, AggregateValues> aggregateValues = new Dictionary<string, AggregateValues>();
		internal List<GroupBand> groups = new List<GroupBand>();
		private DataNavigator currentNavigator;

		#region Properties

		/// <summary>
		/// Gets or sets the data the band renders: the name of a data source, or a path from an
		/// enclosing band's record ("dataBand1.Orders").
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Data")]
		[LocalizableDescription("Reporting.Descriptions", "DataBand.DataSource", "Indicates the data the band renders.")]
		public string DataSource
		{
			get { return dataSource; }
			set { dataSource = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the expression that keeps a record when true.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Data")]
		public string FilterExpression
		{
			get { return filterExpression; }
			set { filterExpression = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the number of columns the details flow in.
		/// </summary>
		[XSerializable]
		[DefaultValue(1)]
		[Category("Layout")]
		public int ColumnsCount
		{
			get { return columnsCount; }
			set { columnsCount = Math.Max(1, value); }
		}

		/// <summary>
		/// Gets or sets the gap between the columns.
		/// </summary>
		[XSerializable]
		[DefaultValue(0.0)]
		[Category("Layout")]
		public double ColumnsGap
		{
			get { return columnsGap; }
			set { columnsGap = value; }
		}

		/// <summary>
		/// Gets or sets how many times a band without a data source renders its details.
		/// </summary>
		[XSerializable]
		[DefaultValue(1)]
		[Category("Data")]
		public int InstanceCount
		{
			get { return instanceCount; }
			set { instanceCount = value; }
		}

		/// <summary>
		/// Gets the sort keys of the records.
		/// </summary>
		[XSerializable]
		[Category("Data")]
		public DataBandSortCollection Sort
		{
			get { return sort; }
		}

		/// <summary>
		/// Gets the totals of the band.
		/// </summary>
		[XSerializable]
		[Category("Data")]
		public DataBandTotalCollection Totals
		{
			get { return totals; }
		}

		/// <summary>
		/// Gets the aggregates the band's scripts read through Sum, Avg, Min, Max and Count.
		/// </summary>
		[XSerializable]
		[Category("Data")]
		public AggregateCollection Aggregates
		{
			get { return aggregates; }
		}

		/// <summary>
		/// Gets the navigator over the records being rendered.
		/// </summary>
		[Browsable(false)]
		internal DataNavigator CurrentNavigator
		{
			get { return currentNavigator; }
		}

		/// <summary>
		/// Gets a field of the record the band stands on.
		/// </summary>
		public object this[string fieldName]
		{
			get { return Engine.DataNavigationManager.GetValue(DataNavigationManager.CombinePathItem(Name, DataNavigationManager.PathItemToString(fieldName))); }
		}

		/// <summary>
		/// Data bands render between the headers and the footers of their parent.
		/// </summary>
		public override int SortPriority
		{
			get { return 500; }
		}

		#endregion

		/// <summary>
		/// Occurs for every record before it is taken; clearing PassBy drops the record.
		/// </summary>
		public event EventHandler<ProcessRecordEventArgs> ProcessRecord;

		#region Scripts

		/// <summary>
		/// Adds the band's filter, sort and total expressions to the scripts.
		/// </summary>
		public override void GetScripts(ScriptInfoCollection scripts)
		{
			base.GetScripts(scripts);
			ReportDataBindingCollection expressions = new ReportDataBindingCollection();
			if (filterExpression.Trim().Length > 0)
				expressions.Add(new ReportDataBinding("FilterExpression", filterExpression));
			for (int i = 0; i < sort.Count; i++)
				if (sort[i].Expression.Trim().Length > 0)
					expressions.Add(new ReportDataBinding("Sort" + i, sort[i].Expression));
			for (int i = 0; i < totals.Count; i++)
				if (totals[i].Expression.Trim().Length > 0)
					expressions.Add(new ReportDataBinding("Totals" + i, totals[i].Expression));
			for (int i = 0; i < aggregates.Count; i++)
			{
				if (aggregates[i].Expression.Trim().Length > 0)
					expressions.Add(new ReportDataBinding("Aggregates" + i, aggregates[i].Expression));
				if (aggregates[i].Groups.Count > 0 && aggregates[i].Groups[0].Expression.Trim().Length > 0)
					expressions.Add(new ReportDataBinding("AggregateGroups" + i, aggregates[i].Groups[0].Expression));
			}
			if (expressions.Count > 0)
			{
				ScriptInfo info = new ScriptInfo();
				info.Control = this;
				info.Bindings = expressions;
				scripts.Add(info);
			}
		}

		#endregion

		#region Rendering

		/// <summary>
		/// Renders the headers, the records grouped and sorted, and the footers.
		/// </summary>
		protected override void OnRender()
		{
			RaiseGenerate();
			if (!Visible || !CheckConditions())
				return;

			bool compatibility = GlobalRenderingSettings.UseDataBandNewPageBeforeAfterCompatibilityMode;
			if (NewColumnBefore)
				Engine.NewColumn();
			if (NewPageBefore && !compatibility)
				Engine.NewPage(SydeBySide);

			AddGroupMetadata(GetRenderLocation().Y);

			foreach (DataBandSort item in sort)
				item.band = this;
			foreach (DataBandTotal item in totals)
				item.band = this;
			groups.Clear();
			CollectGroups(this);
			aggregateValues.Clear();
			foreach (Aggregate aggregate in aggregates)
				aggregateValues[aggregate.Name] = new AggregateValues();

			DataNavigator navigator;
			try
			{
				navigator = Engine.GetDataNavigator(this);
			}
			catch (DataNavigationException e)
			{
				// A data source that cannot be found skips the band when the render site goes on.
				Engine.HandleError(e);
				return;
			}
			currentNavigator = navigator;
			Group root;
			try
			{
				root = BuildGroups(navigator);
			}
			catch
			{
				Engine.DataNavigationManager.EndNavigator(navigator);
				throw;
			}

			DataBandContext context = Engine.EnterDataBand(this, navigator, root);
			try
			{
				if (!GlobalRenderingSettings.DisableFootersGenerateScriptCallBeforeDataBandRendering)
					CallFootersGenerate();
				RenderSections(typeof(Header));
				if (columnsCount > 1)
					Engine.BeginColumns(columnsCount, columnsGap);
				try
				{
					RenderLevel(context, root, 0);
				}
				finally
				{
					if (columnsCount > 1)
						Engine.EndColumns();
				}
				context.Record = null;
				context.Finished = true;
				RenderSections(typeof(Footer));
			}
			finally
			{
				Engine.LeaveDataBand(context);
			}

			if (NewPageAfter && !compatibility)
				Engine.NewPage(SydeBySide);
			if (NewColumnAfter)
				Engine.NewColumn();
		}

		/// <summary>
		/// Collects the group bands of the band, outer levels first.
		/// </summary>
		private void CollectGroups(ContainerControl container)
		{
			List<BandBase> bands = new List<BandBase>();
			foreach (ReportControl control in container.Controls)
				if (control is GroupBand)
					bands.Add((BandBase)control);
			SortBands(bands);
			foreach (GroupBand group in bands)
			{
				group.owner = this;
				groups.Add(group);
				CollectGroups(group);
			}
		}

		/// <summary>
		/// Reads every record of the navigator through the filter into groups, with totals, sorted.
		/// </summary>
		private Group BuildGroups(DataNavigator navigator)
		{
			DataBandDataLayout layout = new DataBandDataLayout(this);
			Group root = groups.Count > 0 ? (Group)new GroupsGroup(null, null, null) : new ElementsGroup(null, null, null);
			navigator.Reset();
			while (navigator.HasMoreItems)
			{
				navigator.MoveNext();
				object record = navigator.Current;
				ProcessRecordEventArgs args = new ProcessRecordEventArgs(this);
				if (filterExpression.Trim().Length > 0)
				{
					object passed = Engine.EvaluateForRecord(this, record, "FilterExpression");
					args.PassBy = passed is bool ? (bool)passed : passed != null;
				}
				if (ProcessRecord != null)
				{
					Engine.SetRecord(this, record);
					ProcessRecord(this, args);
				}
				layout.Args = args;
				if (layout.PassBy(record))
				{
					root.AddElement(record, layout, 0);
					AddAggregateValues(record, false);
				}
			}
			root.SortElements(new SortMarkersComparer(layout).Compare, layout.Sorting.Count > 0);
			return root;
		}

		/// <summary>
		/// Renders a level of groups, or the records of the innermost level.
		/// </summary>
		private void RenderLevel(DataBandContext context, Group group, int level)
		{
			if (level < groups.Count)
			{
				GroupBand groupBand = groups[level];
				foreach (Group child in group.Items)
				{
					context.PushGroup(child);
					try
					{
						context.Record = child.FirstRecord;
						groupBand.SetData(child.Items, child.FirstRecord);
						groupBand.RenderGroup(typeof(Header));
						RenderLevel(context, child, level + 1);
						context.Record = child.FirstRecord;
						context.SetClosingLevel(level);
						try
						{
							groupBand.RenderGroup(typeof(Footer));
						}
						finally
						{
							context.SetClosingLevel(-1);
						}
					}
					finally
					{
						context.PopGroup();
					}
				}
				return;
			}

			int number = 0;
			foreach (Element element in group.Items)
			{
				if (Engine.Canceled)
					return;
				number++;
				context.Record = element.Value;
				context.RecordNumber = number;
				AddAggregateValues(element.Value, true);
				SetData(group.Items, element.Value);
				Engine.EnterRecord(this, number - 1);
				try
				{
					// In the compatibility mode the page breaks of the band come around every record.
					bool compatibility = GlobalRenderingSettings.UseDataBandNewPageBeforeAfterCompatibilityMode;
					if (compatibility && NewPageBefore)
						Engine.NewPage(SydeBySide);
					RenderRecord(groups.Count > 0 ? (ContainerControl)groups[groups.Count - 1] : this);
					AddRunningGroupValues(element.Value);
					if (compatibility && NewPageAfter)
						Engine.NewPage(SydeBySide);
				}
				finally
				{
					Engine.LeaveRecord();
				}
			}
		}

		/// <summary>
		/// Renders the sections of a record: the details and nested bands of the band, and those of
		/// its innermost group band.
		/// </summary>
		private void RenderRecord(ContainerControl innermost)
		{
			foreach (IRegularBand band in GetSortedBands(Controls))
				if (IsRecordSection(band))
					band.Render();
			if (innermost != this)
				foreach (IRegularBand band in GetSortedBands(innermost.Controls))
					if (IsRecordSection(band))
						band.Render();
		}

		private static bool IsRecordSection(IRegularBand band)
		{
			return !(band is Header) && !(band is Footer) && !(band is GroupBand);
		}

		/// <summary>
		/// Renders the sections of the given type that the band holds directly.
		/// </summary>
		internal void RenderSections(ContainerControl container, Type sectionType)
		{
			foreach (IRegularBand band in GetSortedBands(container.Controls))
				if (sectionType.IsInstanceOfType(band))
					band.Render();
		}

		private void RenderSections(Type sectionType)
		{
			RenderSections(this, sectionType);
		}

		/// <summary>
		/// Adds a record's values to the aggregates: the running ones while the records render,
		/// the others when the records are read.
		/// </summary>
		private void AddAggregateValues(object record, bool running)
		{
			for (int i = 0; i < aggregates.Count; i++)
			{
				Aggregate aggregate = aggregates[i];
				if (aggregate.Running != running)
					continue;
				object value = Engine.EvaluateForRecord(this, record, "Aggregates" + i);
				if (value == null || value == DBNull.Value)
					continue;
				double number = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
				if (running)
				{
					// A running value joins its group once the record is placed (see AddRunningGroupValues).
					aggregateValues[aggregate.Name].AddToAll(number);
					continue;
				}
				object group = aggregate.Groups.Count > 0 ? Engine.EvaluateForRecord(this, record, "AggregateGroups" + i) : null;
				aggregateValues[aggregate.Name].Add(group, number);
			}
		}

		/// <summary>
		/// Adds a placed record's running values to their groups: the group is known only once the
		/// record has its page (a group by PageNumber).
		/// </summary>
		private void AddRunningGroupValues(object record)
		{
			for (int i = 0; i < aggregates.Count; i++)
			{
				Aggregate aggregate = aggregates[i];
				if (!aggregate.Running || aggregate.Groups.Count == 0)
					continue;
				object value = Engine.EvaluateForRecord(this, record, "Aggregates" + i);
				if (value == null || value == DBNull.Value)
					continue;
				object group = Engine.EvaluateForRecord(this, record, "AggregateGroups" + i);
				aggregateValues[aggregate.Name].Get(true, group).Add(Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture));
			}
		}

		private double Calculate(AggregateFunctionFactory factory, string name, bool byGroup, object group)
		{
			AggregateValues values;
			if (!aggregateValues.TryGetValue(name, out values))
				throw ReportingExceptionBuilder.CanNotFindField(name);
			IAggregateFunction function = factory.CreateFunction();
			foreach (double value in values.Get(byGroup, group))
				function.AddValue(value);
			return function.ValidResult ? function.GetResult() : 0;
		}

		/// <summary>Gets the sum of an aggregate over the records.</summary>
		public double Sum(string name) { return Calculate(new AggregateFunctionFactory.Sum(), name, false, null); }

		/// <summary>Gets the sum of an aggregate over the records of a group.</summary>
		public double Sum(string name, object group) { return Calculate(new AggregateFunctionFactory.Sum(), name, true, group); }

		/// <summary>Gets the average of an aggregate over the records.</summary>
		public double Avg(string name) { return Calculate(new AggregateFunctionFactory.Avg(), name, false, null); }

		/// <summary>Gets the average of an aggregate over the records of a group.</summary>
		public double Avg(string name, object group) { return Calculate(new AggregateFunctionFactory.Avg(), name, true, group); }

		/// <summary>Gets the least value of an aggregate over the records.</summary>
		public double Min(string name) { return Calculate(new AggregateFunctionFactory.Min(), name, false, null); }

		/// <summary>Gets the least value of an aggregate over the records of a group.</summary>
		public double Min(string name, object group) { return Calculate(new AggregateFunctionFactory.Min(), name, true, group); }

		/// <summary>Gets the greatest value of an aggregate over the records.</summary>
		public double Max(string name) { return Calculate(new AggregateFunctionFactory.Max(), name, false, null); }

		/// <summary>Gets the greatest value of an aggregate over the records of a group.</summary>
		public double Max(string name, object group) { return Calculate(new AggregateFunctionFactory.Max(), name, true, group); }

		/// <summary>Gets how many records an aggregate has.</summary>
		public double Count(string name) { return Calculate(new AggregateFunctionFactory.Count(), name, false, null); }

		/// <summary>Gets how many records of a group an aggregate has.</summary>
		public double Count(string name, object group) { return Calculate(new AggregateFunctionFactory.Count(), name, true, group); }

		/// <summary>
		/// The values of an aggregate, all of them and by group.
		/// </summary>
		private class AggregateValues
		{
			private List<double> all = new List<double>();
			private Dictionary<object, List<double>> byGroup = new Dictionary<object, List<double>>();
			private List<double> nullGroup = new List<double>();

			public void Add(object group, double value)
			{
				all.Add(value);
				Get(true, group).Add(value);
			}

			public void AddToAll(double value)
			{
				all.Add(value);
			}

			public List<double> Get(bool inGroup, object group)
			{
				if (!inGroup)
					return all;
				if (group == null || group == DBNull.Value)
					return nullGroup;
				List<double> values;
				if (!byGroup.TryGetValue(group, out values))
				{
					values = new List<double>();
					byGroup.Add(group, values);
				}
				return values;
			}
		}

		/// <summary>
		/// Raises Generate of the footers once before the records, so their scripts can prepare
		/// what they show; an error there is reported as a DummyCallException.
		/// </summary>
		private void CallFootersGenerate()
		{
			foreach (ReportControl control in Controls)
			{
				if (!(control is Footer))
					continue;
				try
				{
					control.RaiseGenerate();
				}
				catch (Exception e)
				{
					Engine.HandleError(new DummyCallException(e.Message, e));
				}
			}
		}

		/// <summary>
		/// Renders the repeated headers of the band, and of its groups being rendered, on a new page.
		/// </summary>
		internal void RenderRepeatedHeaders(int groupLevels)
		{
			RenderRepeatedHeaders(this);
			for (int level = 0; level < groupLevels && level < groups.Count; level++)
				RenderRepeatedHeaders(groups[level]);
		}

		/// <summary>
		/// Renders the headers repeated at the top of every column.
		/// </summary>
		internal void RenderColumnHeaders()
		{
			foreach (IRegularBand band in GetSortedBands(Controls))
			{
				Header header = band as Header;
				if (header != null && header.RepeatEveryColumn)
					header.Render();
			}
		}

		/// <summary>
		/// Renders the footers repeated at the bottom of every page: those of the open groups,
		/// innermost first, then the band's own.
		/// </summary>
		internal void RenderRepeatedFooters(int groupLevels)
		{
			for (int level = Math.Min(groupLevels, groups.Count) - 1; level >= 0; level--)
				foreach (Footer footer in GetRepeatedFooters(groups[level]))
					footer.Render();
			foreach (Footer footer in GetRepeatedFooters(this))
				footer.Render();
		}

		/// <summary>
		/// Gets the room the repeated footers take.
		/// </summary>
		internal double GetRepeatedFootersHeight(int groupLevels)
		{
			double height = 0;
			for (int level = 0; level < groupLevels && level < groups.Count; level++)
				foreach (Footer footer in GetRepeatedFooters(groups[level]))
					height += footer.Size.Height + footer.MinSpaceAfter;
			foreach (Footer footer in GetRepeatedFooters(this))
				height += footer.Size.Height + footer.MinSpaceAfter;
			return height;
		}

		private static List<Footer> GetRepeatedFooters(ContainerControl container)
		{
			List<Footer> footers = new List<Footer>();
			foreach (IRegularBand band in GetSortedBands(container.Controls))
			{
				Footer footer = band as Footer;
				if (footer != null && footer.RepeatEveryPage && footer.Visible)
					footers.Add(footer);
			}
			return footers;
		}

		private static void RenderRepeatedHeaders(ContainerControl container)
		{
			foreach (IRegularBand band in GetSortedBands(container.Controls))
			{
				Header header = band as Header;
				if (header != null && header.RepeatEveryPage)
					header.Render();
			}
		}

		#endregion

		/// <summary>
		/// Orders elements by their sort markers in the order of each sort key.
		/// </summary>
		private class SortMarkersComparer
		{
			private IDataLayout layout;

			public SortMarkersComparer(IDataLayout layout)
			{
				this.layout = layout;
			}

			public int Compare(Element x, Element y)
			{
				for (int n = 0; n < layout.Sorting.Count; n++)
				{
					int result = Comparer.Default.Compare(Normalize(x.SortMarkers[n]), Normalize(y.SortMarkers[n]));
					if (result != 0)
						return layout.Sorting[n].Order == SortOrder.Descending ? -result : result;
				}
				return 0;
			}

			internal static object Normalize(object value)
			{
				return value == DBNull.Value ? null : value;
			}
		}
	}
}
