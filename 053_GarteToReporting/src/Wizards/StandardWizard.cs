/*
 * Turns the wizard's settings into a report template. Each top-level data section becomes a data
 * band, and the printable width is divided into columns. Every field with an aggregate becomes a
 * named total on its band. The band's contents are then added in order: a column header (list
 * layout only), one group band per grouping level, detail rows, footers that show the totals, and
 * any nested data sections, which are built by the same steps. Each child is placed with
 * AddSection, which puts it below the band's current height plus Gap and then grows the band, so
 * the order of calls sets the vertical order.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using GarteTo.Framework;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Designer;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.Windows.Forms;
using TextBox = GarteTo.Reporting.DOM.TextBox;

namespace GarteTo.Reporting.Wizards
{
	/// <summary>
	/// Represents a standard report wizard.
	/// </summary>
	[WizardName("Standard Report")]
	public class StandardWizard : CommonWizard
	{
		#region Fields

		/// <summary>
		/// Divisor used when splitting the printable width into columns; the number of gaps between
		/// columns is this value minus one.
		/// </summary>
		private int columnsCount = 1;
		/// <summary>
		/// Stored in MeasureUnit and converted to Unit.InternalUnit before it is used for layout.
		/// </summary>
		private float columnsGap;
		/// <summary>
		/// Top-level sections; CreateDataBands turns each one into its own data band.
		/// </summary>
		private DataWizardInfoCollection dataSections = new DataWizardInfoCollection();
		
		/// <summary>
		/// AddAggregateField clears this before each Add, so it holds at most one entry: the last
		/// aggregated field and its band.
		/// </summary>
		private Hashtable aggregateBands = new Hashtable();

		#endregion // Fields

		#region Properties

		/// <summary>
		/// Gets or sets count of columns.
		/// </summary>
		[XSerializable]
		[DefaultValue(1)]
		public int ColumnsCount
		{
			get { return columnsCount; }
			set { columnsCount = value; }
		}

		/// <summary>
		/// Gets or sets columns gap.
		/// </summary>
		[XSerializable]
		[DefaultValue(0f)]
		public float ColumnsGap
		{
			get { return columnsGap; }
			set { columnsGap = value; }
		}

		/// <summary>
		/// Gets the collection of data sections.
		/// </summary>
		[XSerializable]
		public DataWizardInfoCollection DataSections
		{
			get { return dataSections; }
		}

		#endregion // Properties

		#region Methods
		/// <summary>
		/// The form comes from the factory and is disposed when the dialog closes; the dialog's
		/// result is returned.
		/// </summary>
		public override DialogResult ShowDialog(Form owner, IReportDesignerService rds)
		{
			using (IStandardWizardForm form = ReportingFormFactory.Factory.CreateStandardWizardForm(this, rds))
			{
				return form.ShowDialog(owner);
			}
		}
		
		protected override Document InternalBuildTemplate()
		{
			return base.InternalBuildTemplate();
		}

		/// <summary>
		/// Creates data sections.
		/// </summary>
		protected override void CreateDataBands()
		{
			// Postfixes run 1, 2, … so the bands are named dataBand1, dataBand2; nested sections
			// extend the postfix.
			int postfix = 1;
			foreach (DataWizardInfo dataSection in this.DataSections)
			{
				DataBand dataBand = CreateDataSection(dataSection, (postfix++).ToString(), 1);
				dataBand.ColumnsCount = ColumnsCount;
				dataBand.ColumnsGap = Unit.Convert(ColumnsGap, MeasureUnit, Unit.InternalUnit);
				// Added with its final height, after CreateDataSection has stacked all of its
				// children.
				AddBand(dataBand, dataBand.Size.Height);
			}
		}
		
			/// <summary>
		/// Creates the data section.
		/// </summary>
		/// <param name="dataSection">The data section settings.</param>
		/// <param name="postfix">The name postfix.</param>
		/// <param name="level">Current wizard level.</param>
		private DataBand CreateDataSection(DataWizardInfo dataSection, string postfix, int level)
		{	
			DataBand dataBand = new DataBand();
			dataBand.DataSource = dataSection.DataSource;
			dataBand.Name = CheckName("dataBand" + postfix);

			// Width of one column. Example: internal width 700, gap 10, 3 columns gives (700 - 20)
			// / 3 ≈ 226.67.
			double totalWidth = (Page.GetInternalRectangle().Width - Unit.Convert(ColumnsGap, MeasureUnit, Unit.InternalUnit) * (ColumnsCount - 1)) / ColumnsCount;
			double sumWidth = 0;
			foreach (FieldWizardInfo field in dataSection.Fields)
			{
				sumWidth += field.Width;
				// Totals are registered in the same pass that sums the field widths.
				AddAggregateField(dataBand, field);
			}
			// Scale factor that fits the field widths to the column. Example: widths 1, 1, 2 and
			// totalWidth 200 give widthK 50, so the boxes are 50, 50 and 100 wide. If there are no
			// fields, or every width is zero, this double division has no finite result.
			double widthK = totalWidth / sumWidth;

			// The card layout prints a caption beside each value, so it has no column header.
			if (dataSection.LayoutType == DataLayoutType.List)
				AddHeader(dataBand, postfix, widthK, dataSection.Fields, level);

			// Group recursion starts at level 0; the band's own footer is added afterwards so it
			// ends up below every group.
			AddGroupSection(dataSection, postfix, level, totalWidth, widthK, dataBand, 0, dataSection.LayoutType);
			AddFooter(dataBand, postfix, widthK, totalWidth,  dataSection.Fields, level, dataSection.LayoutType);

			return dataBand;
		}

		/// <summary>
		/// Adds one detail per field: the caption goes in the left half of the column and the value
		/// in the right half, both one Step high.
		/// </summary>
		private void AddCardDetails(DataWizardInfo dataSection, string postfix, int level, DataBandBase dataBand, double totalWidth)
		{
			double captionLeftBound, captionWidth, valueLeftBound;
			Detail detail;
			
			captionLeftBound = Page.Margins.Left;
			captionWidth     = totalWidth / 2;
			valueLeftBound   = Page.Margins.Left + captionWidth;
			foreach (FieldWizardInfo field in dataSection.Fields)
			{
				detail = new Detail();
				detail.Name = CheckName("detail" + postfix + "_" + field.DataMember);
				AddTextBox(detail, detail.Name + "_title", field.Title, "", new VectorRectangle(captionLeftBound, 0, captionWidth, Step).Quant(Step, Step));
				// A field with an empty DataMember still gets a value box, but that box has no
				// data binding.
				if (field.DataMember != "")
					AddTextBox(detail, detail.Name + "_value", "", "GetData(\"" + field.DataMember + "\")", new VectorRectangle(valueLeftBound, 0, captionWidth, Step).Quant(Step, Step));
				else
					AddTextBox(detail, detail.Name + "_value", "", "", new VectorRectangle(valueLeftBound, 0, captionWidth, Step).Quant(Step, Step));

				AddDetail(dataBand, detail, Step);
			}
		}
		
		/// <summary>
		/// Recursive. Each grouping level puts a group band inside the current band, then adds its
		/// header, the deeper levels and its footer. Once groupLevel reaches Groups.Count, the
		/// details and nested sections are added instead. Example: with two groups the result is
		/// dataBand &gt; groupBand(group 0) &gt; groupBand(group 1) &gt; details.
		/// </summary>
		private void AddGroupSection(DataWizardInfo dataSection, string postfix, int level, double totalWidth, double widthK, DataBandBase dataBand, int groupLevel, DataLayoutType layoutType)
		{
			if (groupLevel == dataSection.Groups.Count)
			{
				if (layoutType == DataLayoutType.List)
					AddDetail(dataBand, postfix, widthK, dataSection.Fields);
				else
					AddCardDetails(dataSection, postfix, level, dataBand, totalWidth);

				// The level is raised here and again in CreateNestedSections, so a nested data
				// section starts two levels below these details.
				CreateNestedSections(dataSection, dataBand, postfix, level + 1);
				return;
			}

			GroupWizardInfo group = dataSection.Groups[groupLevel];
			GroupBand groupBand = new GroupBand();
			groupBand.Name = CheckName("groupBand" + postfix);
			// The group band breaks on the expression that the group settings build.
			groupBand.GroupExpression = group.GetResultExpression();
			AddSection(dataBand, groupBand, Step);			
			AddGroupHeader(groupBand, postfix, group, totalWidth, level + 1);

			AddGroupSection(dataSection, postfix, level + 1, totalWidth, widthK, groupBand, groupLevel + 1, layoutType);
			AddFooter(groupBand, postfix, widthK, totalWidth, dataSection.Fields, level + 1, layoutType);
		}
	
		/// <summary>
		/// Linear search by exact name; returns null when nothing matches.
		/// </summary>
		private DataBandTotal FindTotal(DataBandTotalCollection list, string name)
		{
			foreach (DataBandTotal total in list)
				if (total.Name == name)
					return total;

			return null;
		}

		/// <summary>
		/// Maps the wizard's aggregate kind to a factory. Any kind not listed, None included,
		/// throws. AddAggregateField returns early for None, so None never reaches this method from
		/// there.
		/// </summary>
		private AggregateFunctionFactory GetFunction(WizardAggregateType aggType)
		{
			switch (aggType)
			{
				case WizardAggregateType.Avg: return new AggregateFunctionFactory.Avg();
				case WizardAggregateType.Count: return new AggregateFunctionFactory.Count();
				case WizardAggregateType.Max: return new AggregateFunctionFactory.Max();
				case WizardAggregateType.Min: return new AggregateFunctionFactory.Min();
				case WizardAggregateType.Sum: return new AggregateFunctionFactory.Sum();
				case WizardAggregateType.StandardDeviation: return new AggregateFunctionFactory.StandardDeviation();
				case WizardAggregateType.EstimateOfStandardDeviation: return new AggregateFunctionFactory.EstimateOfStandardDeviation();
				case WizardAggregateType.Variance: return new AggregateFunctionFactory.Variance();
				case WizardAggregateType.EstimateOfVariance: return new AggregateFunctionFactory.EstimateOfVariance();
				case WizardAggregateType.Median: return new AggregateFunctionFactory.Median();
				case WizardAggregateType.Skewness: return new AggregateFunctionFactory.Skewness();
				case WizardAggregateType.Kurtosis: return new AggregateFunctionFactory.Kurtosis();
			}
			throw ExceptionBuilder.NotImplementedFor(aggType.ToString());
		}
		
		private string GetTotalName(FieldWizardInfo field)
		{
			// Combining DataMember with the aggregate kind means a field repeated with the same
			// aggregate shares one total.
			return PrepareName(field.DataMember + field.AggregateType.ToString());
		}

		private void AddAggregateField(DataBand dataBand, FieldWizardInfo field)
		{
			if (field.AggregateType == WizardAggregateType.None)
				return;

			string totalName = GetTotalName(field);
			// An existing total with the same name is reused, so duplicates are not added to
			// Totals.
			DataBandTotal total = FindTotal(dataBand.Totals, totalName);
			if (total == null)
			{
				total = new DataBandTotal();
				total.Name = totalName;
				// For Count, every row contributes the constant 1; every other aggregate works on
				// the field's value.
				total.Expression = (field.AggregateType == WizardAggregateType.Count ? "1" : "GetData(\"" + field.DataMember + "\")");
				total.AggregateFunction =  GetFunction(field.AggregateType);
				dataBand.Totals.Add(total);
			}

			aggregateBands.Clear();
			aggregateBands.Add(field, dataBand);
		}

		private string HeaderFooterStyle(int level)
		{
			// Levels 1 to 3 map to HeaderFooter1 to HeaderFooter3; any deeper level reuses
			// HeaderFooter3 (level 5 gives "HeaderFooter3").
			return (level > 3) ? "HeaderFooter3" : "HeaderFooter" + level;
		}

		private Header AddHeader(DataBandBase band, string postfix, double widthK, FieldWizardInfoCollection fields, int level)
		{
			Header header = new Header();
			// The header is attached before it is named. AddDetail gives it a fifth of Step and
			// lets it grow.
			AddDetail(band, header, Step);
			header.Name = CheckName("header" + postfix);
			header.StyleName = HeaderFooterStyle(level);

			double currentLeft = Page.Margins.Left;
			foreach (FieldWizardInfo field in fields)
			{
				// Quant snaps the box to the Step grid, and currentLeft advances by the snapped
				// width so the boxes sit edge to edge.
				VectorRectangle rect = new VectorRectangle(currentLeft, 0, field.Width * widthK, Step).Quant(Step, Step);
				AddTextBox(header, header.Name + "_" + field.DataMember, field.Title, "", rect);
				currentLeft += rect.Width;
			}

			return header;
		}
		
		private Header AddGroupHeader(DataBandBase band, string postfix, GroupWizardInfo group, double totalWidth, int level)
		{
			Header header = new Header();
			AddDetail(band, header, Step);
			header.Name = CheckName("header" + postfix);
			header.StyleName = HeaderFooterStyle(level);

			// The group header spans the full column width and holds a single bound value box.
			VectorRectangle rect = new VectorRectangle(Page.Margins.Left, 0, totalWidth, Step).Quant(Step, Step);
			header.Bounds = rect;

			string data = "GetData(\"" + group.DataMember + "\")";
			AddTextBox(header, header.Name + "_" + group.DataMember, "", data, rect);

			return header;
		}

		private string TotalExpression(FieldWizardInfo field, string additional)
		{
			// Example: DataMember "Price" with Sum gives GetTotal("<PrepareName of PriceSum>"); a
			// non-empty additional is appended after a '+'.
			return "GetTotal(\"" + GetTotalName(field) + "\")" + (!string.IsNullOrEmpty(additional) ? "+" + additional : "");
		}

		private void AddFooter(DataBandBase band, string postfix, double widthK, double totalWidth, FieldWizardInfoCollection fields, int level, DataLayoutType layoutType)
		{
			if (layoutType == DataLayoutType.List)
				AddFooterListLayout(band,postfix, widthK, fields, level);
			else
				AddFooterCardLayout(band, postfix, totalWidth, fields, level);
		}
		
		/// <summary>
		/// Stacks one full-width footer per aggregated field, each showing only that field's total.
		/// </summary>
		private void AddFooterCardLayout(DataBandBase band, string postfix, double totalWidth, FieldWizardInfoCollection fields, int level)
		{
			Footer footer;
			string expression;
			
			foreach (FieldWizardInfo field in fields)
				if (field.AggregateType != WizardAggregateType.None)
				{
					footer = new Footer();
					AddDetail(band, footer, Step);
					footer.Name = CheckName("footer" + postfix);
					footer.StyleName = HeaderFooterStyle(level);
					expression = TotalExpression(field, string.Empty);
					
					AddTextBox(footer, footer.Name + "_Text", "", expression, new VectorRectangle(Page.Margins.Left, 0, totalWidth, Step).Quant(Step, Step));
				}
		}
		
		private void AddFooterListLayout(DataBandBase band, string postfix, double widthK, FieldWizardInfoCollection fields, int level)
		{
			Footer footer = new Footer();
			footer.Name = CheckName("footer" + postfix);
			footer.StyleName = HeaderFooterStyle(level);

			double currentLeft = Page.Margins.Left;

			bool isFooterUsed = false;
			
			// Boxes for fields without an aggregate are skipped, but currentLeft still advances so
			// the totals line up under the header columns.
			foreach (FieldWizardInfo field in fields)
			{
				VectorRectangle rect = new VectorRectangle(currentLeft, 0, field.Width * widthK, Step).Quant(Step, Step);
				if (field.AggregateType != WizardAggregateType.None)
				{
					string expression = TotalExpression(field, string.Empty);
				
					AddTextBox(footer, footer.Name + "_" + field.DataMember + "_Text", "", expression, rect);
						
					isFooterUsed = true;
				}
					
				currentLeft += rect.Width;
			}

			// The footer is attached only when at least one field has an aggregate; otherwise it
			// is discarded.
			if (isFooterUsed)
				AddDetail(band, footer, Step);
		}

		private Detail AddDetail(DataBandBase band, string postfix, double widthK, FieldWizardInfoCollection fields)
		{
			Detail detail = new Detail();
			AddDetail(band, detail, Step);
			detail.Name = CheckName("detail" + postfix);

			double currentLeft = Page.Margins.Left;
			foreach (FieldWizardInfo field in fields)
			{
				VectorRectangle rect = new VectorRectangle(currentLeft, 0, field.Width * widthK, Step).Quant(Step, Step);
				string defaultData = field.DataMember;
				// An empty DataMember leaves the expression empty, and AddTextBox then adds no
				// binding.
				if (defaultData != string.Empty)
					defaultData = "GetData(\"" + field.DataMember + "\")";

				AddTextBox(detail, detail.Name + "_" + field.DataMember, "", defaultData, rect);

				currentLeft += rect.Width;
			}

			return detail;
		}

		/// <summary>
		/// Each nested section goes below the band's current content. Postfixes extend the
		/// parent's, for example "1" becomes "1_1", "1_2".
		/// </summary>
		private void CreateNestedSections(DataWizardInfo dataSection, DataBandBase dataBand, string postfix, int level)
		{
			int nestedNumber = 1;
			foreach (DataWizardInfo nested in dataSection.NestedSections)
			{
				DataBand nestedSection = CreateDataSection(nested, postfix + "_" + (nestedNumber++).ToString(), level + 1);

				dataBand.Controls.Add(nestedSection);
				// Spans the full page width rather than the column width.
				nestedSection.Bounds = new VectorRectangle(0, Gap + dataBand.Size.Y, Page.Size.Width, nestedSection.Size.Height);
				dataBand.Size += new Vector(0, nestedSection.Size.Height + Gap);
			}
		}

		private void AddSection(DataBandBase band, RegularBandBase section, double height)
		{
			band.Controls.Add(section);
			// Example: band height 0, Gap 2, height 10 places the section at y 2 and makes the
			// band 12 high; the next section starts at y 14.
			section.Bounds = new VectorRectangle(0, Gap + band.Size.Y, Page.Size.Width, height);
			band.Size += new Vector(0, height + Gap);
		}

        private void AddDetail(DataBandBase band, DetailBase detail, double height)
        {
            // Sections added this way start at a fifth of the requested height and grow or shrink
            // to fit their content.
            AddSection(band, detail, height / 5);
            detail.CanGrow = true;
            detail.CanShrink = true;
        }

		private TextBox AddTextBox(DetailBase band, string name, string text, string expression, VectorRectangle bounds)
		{
			TextBox textBox = new TextBox();
			textBox.Name = CheckName(name);
			textBox.Text = text;
			// A value binding is added only when an expression is given; otherwise only the static
			// text is shown.
			if (expression != string.Empty)
				textBox.DataBindings.Add(new ReportDataBinding("Value", expression));
			textBox.CanShrink = true;
			textBox.CanGrow = true;
			textBox.GrowToBottom = true;
			textBox.TextAlign = ContentAlignment.MiddleLeft;
			textBox.Bounds = bounds;
			band.Controls.Add(textBox);
			return textBox;
		}
		#endregion // Methods
	}
}
