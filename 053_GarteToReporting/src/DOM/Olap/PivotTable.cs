using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.Rendering;
using SortOrder = GarteTo.Reporting.Data.Olap.SortOrder;

namespace GarteTo.Reporting.DOM.Olap
{
	/// <summary>
	/// A band that renders a pivot table: the records of its data source (joined with the lists of
	/// its nested fields) are put into a data cube by the layout's dimensions, and the table of the
	/// cube is laid out as text boxes, row after row, with the column headers repeated on every page.
	/// </summary>
	public class PivotTable : RegularBandBase
	{
		/// <summary>
		/// How the height of a row follows its text.
		/// </summary>
		public enum AutoRowHeightMode
		{
			/// <summary>Every row is RowHeight high.</summary>
			None,
			/// <summary>A row grows from RowHeight to fit its text.</summary>
			Grow,
			/// <summary>A row is as high as its text.</summary>
			GrowAndShrink
		}

		#region Fields

		private string dataSource = string.Empty;
		private DataCubeLayout layout = new DataCubeLayout();
		private NestedFieldCollection nestedFields = new NestedFieldCollection();
		private PivotTableStyles styles = new PivotTableStyles();
		private AutoRowHeightMode autoRowHeight = AutoRowHeightMode.Grow;
		private double rowHeight = 30;
		private bool autoColumnWidth = true;
		private bool showRepeatText;
		private bool showSingleFact;
		private bool showTableCaption;
		private string tableCaption = string.Empty;

		#endregion

		public PivotTable()
		{
			Size = new Vector(2000, 240);
		}

		#region Properties

		/// <summary>
		/// Gets or sets the path of the data the cube is built over.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Data")]
		[LocalizableDescription("Reporting.Descriptions", "PivotTable.DataSource", "Indicates the data the pivot table is built over.")]
		public string DataSource
		{
			get { return dataSource; }
			set { dataSource = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the facts and the X and Y dimensions of the cube.
		/// </summary>
		[XSerializable]
		[Category("Data")]
		[Editor("GarteTo.Reporting.DOM.Olap.Design.LayoutEditor, GarteTo.Reporting", typeof(UITypeEditor))]
		[LocalizableDescription("Reporting.Descriptions", "PivotTable.Layout", "Indicates the facts and dimensions of the pivot table.")]
		public DataCubeLayout Layout
		{
			get { return layout; }
			set { layout = value == null ? new DataCubeLayout() : value; }
		}

		/// <summary>
		/// Gets or sets the lists below the data source whose items are joined with their records.
		/// </summary>
		[XSerializable]
		[Category("Data")]
		[LocalizableDescription("Reporting.Descriptions", "PivotTable.NestedFields", "Indicates the nested lists joined with the records of the data source.")]
		public NestedFieldCollection NestedFields
		{
			get { return nestedFields; }
			set { nestedFields = value == null ? new NestedFieldCollection() : value; }
		}

		/// <summary>
		/// Gets or sets the names of the styles of the document's style sheet for each kind of cell.
		/// </summary>
		[XSerializable]
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "PivotTable.Styles", "Indicates the styles of the pivot table's cells.")]
		public PivotTableStyles Styles
		{
			get { return styles; }
			set { styles = value == null ? new PivotTableStyles() : value; }
		}

		[XSerializable]
		[DefaultValue(AutoRowHeightMode.Grow)]
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "PivotTable.AutoRowHeight", "Indicates how the height of a row follows its text.")]
		public AutoRowHeightMode AutoRowHeight
		{
			get { return autoRowHeight; }
			set { autoRowHeight = value; }
		}

		/// <summary>
		/// Gets or sets the height of a row, in the internal unit.
		/// </summary>
		[XSerializable]
		[DefaultValue(30.0)]
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "PivotTable.RowHeight", "Indicates the height of a row.")]
		public double RowHeight
		{
			get { return rowHeight; }
			set { rowHeight = value; }
		}

		/// <summary>
		/// Gets or sets whether a column is as wide as its widest text rather than its field's Width.
		/// </summary>
		[XSerializable]
		[DefaultValue(true)]
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "PivotTable.AutoColumnWidth", "Indicates whether a column is as wide as its widest text.")]
		public bool AutoColumnWidth
		{
			get { return autoColumnWidth; }
			set { autoColumnWidth = value; }
		}

		/// <summary>
		/// Gets or sets whether the value of an outer row dimension is repeated on each of its rows
		/// rather than shown once in a cell spanning them.
		/// </summary>
		[XSerializable]
		[DefaultValue(false)]
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "PivotTable.ShowRepeatText", "Indicates whether the value of an outer row dimension is repeated on each of its rows.")]
		public bool ShowRepeatText
		{
			get { return showRepeatText; }
			set { showRepeatText = value; }
		}

		/// <summary>
		/// Gets or sets whether the row of fact captions is shown when there is only one fact.
		/// </summary>
		[XSerializable]
		[DefaultValue(false)]
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "PivotTable.ShowSingleFact", "Indicates whether the fact caption is shown when there is only one fact.")]
		public bool ShowSingleFact
		{
			get { return showSingleFact; }
			set { showSingleFact = value; }
		}

		[XSerializable]
		[DefaultValue(false)]
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "PivotTable.ShowTableCaption", "Indicates whether the table caption is shown above the table.")]
		public bool ShowTableCaption
		{
			get { return showTableCaption; }
			set { showTableCaption = value; }
		}

		[XSerializable]
		[DefaultValue("")]
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "PivotTable.TableCaption", "Indicates the caption shown above the table.")]
		public string TableCaption
		{
			get { return tableCaption; }
			set { tableCaption = value == null ? string.Empty : value; }
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs for every cell of a dimension or a fact; the handler may change its text and style.
		/// </summary>
		public event CellCreatingEventHandler CellCreating;

		/// <summary>
		/// Occurs for every record; the handler may give the values of fields by their captions.
		/// The fields' expressions give the values it leaves out.
		/// </summary>
		public event CalculateFieldsEventHandler CalculateFields;

		/// <summary>
		/// Occurs for every record; a record whose handler clears PassBy stays out of the cube.
		/// </summary>
		public event PivotFilterEventHandler Filter;

		#endregion

		#region Scripts

		/// <summary>
		/// The fields of the layout in the order their expressions are numbered: Y dimensions, X
		/// dimensions, facts.
		/// </summary>
		private List<Field> GetFields()
		{
			List<Field> fields = new List<Field>();
			foreach (FieldsCollection collection in new FieldsCollection[] { layout.YDimensions, layout.XDimensions, layout.Facts })
			{
				if (collection == null)
					continue;
				foreach (Field field in collection)
					fields.Add(field);
			}
			return fields;
		}

		/// <summary>
		/// Adds the expressions and display expressions of the fields to the scripts.
		/// </summary>
		public override void GetScripts(ScriptInfoCollection scripts)
		{
			base.GetScripts(scripts);
			List<Field> fields = GetFields();
			ReportDataBindingCollection expressions = new ReportDataBindingCollection();
			for (int i = 0; i < fields.Count; i++)
			{
				if (fields[i].Expression.Trim().Length > 0)
					expressions.Add(new ReportDataBinding("Expression" + i, fields[i].Expression));
				if (fields[i].DisplayExpression.Trim().Length > 0)
					expressions.Add(new ReportDataBinding("DisplayExpression" + i, fields[i].DisplayExpression));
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
		/// Builds the cube over the data source and places the table at the caret.
		/// </summary>
		protected override void OnRender()
		{
			RaiseGenerate();
			if (!Visible || !CheckConditions())
				return;
			if (NewPageBefore)
				Engine.NewPage();
			Table table;
			try
			{
				table = BuildTable(BuildCube());
			}
			catch (Exception e)
			{
				Engine.HandleError(e);
				return;
			}
			RenderTable(table);
			if (NewPageAfter)
				Engine.NewPage();
		}

		private DataCube BuildCube()
		{
			DataCube cube = new DataCube();
			layout.UpdateDataCube(cube);
			List<Field> fields = GetFields();
			DataCubeDataSite site = new DataCubeDataSite(nestedFields, dataSource, Engine.DataNavigationManager,
				delegate()
				{
					PivotFilterEventArgs e = new PivotFilterEventArgs();
					if (Filter != null)
						Filter(this, e);
					return e.PassBy;
				},
				delegate()
				{
					CalculateFieldsEventArgs e = new CalculateFieldsEventArgs();
					if (CalculateFields != null)
						CalculateFields(this, e);
					for (int i = 0; i < fields.Count; i++)
					{
						if (fields[i].Expression.Trim().Length > 0)
							e.AddFieldValue(fields[i].Caption, Engine.Evaluate(this, "Expression" + i));
					}
					return e.FieldValues;
				});
			cube.Build(site, delegate(Field field)
			{
				return Engine.Evaluate(this, "DisplayExpression" + fields.IndexOf(field));
			});
			return cube;
		}

		/// <summary>
		/// Lays the cube out as a table: the caption row, a row per X dimension and the row of
		/// the Y dimensions' and the facts' captions; then a row per Y item, with a column per Y
		/// dimension and, for every X item, a column per fact.
		/// </summary>
		private Table BuildTable(DataCube cube)
		{
			TableBuilder builder = new TableBuilder(this, cube);
			Table table = builder.Build();
			StyleSheet styleSheet = Document != null ? Document.StyleSheet : null;
			for (int j = 0; j < table.ColumnCount; j++)
				table.SetColumnWidth(j, builder.GetColumnWidth(j));
			if (autoColumnWidth)
			{
				for (int i = 0; i < table.RowCount; i++)
				{
					for (int j = 0; j < table.ColumnCount; j++)
					{
						if (table[i, j].IsValid && table[i, j].ColSpan == 1)
						{
							TextBox cell = CreateCell(table[i, j], styleSheet);
							table.SetColumnWidth(j, Math.Max(table.GetColumnWidth(j), cell.MeasureTextWidth() + cell.Margins.Left + cell.Margins.Right + 1));
						}
					}
				}
			}
			for (int i = 0; i < table.RowCount; i++)
			{
				double height = 0;
				if (autoRowHeight != AutoRowHeightMode.None)
				{
					for (int j = 0; j < table.ColumnCount; j++)
					{
						if (table[i, j].IsValid && table[i, j].RowSpan == 1)
						{
							TextBox cell = CreateCell(table[i, j], styleSheet);
							cell.Size = new Vector(table.GetColumnsWidth(j, table[i, j].ColSpan), 0);
							height = Math.Max(height, cell.MeasureTextHeight() + cell.Margins.Top + cell.Margins.Bottom);
						}
					}
				}
				if (autoRowHeight == AutoRowHeightMode.None || (autoRowHeight == AutoRowHeightMode.Grow && height < rowHeight) || height == 0)
					height = rowHeight;
				table.SetRowHeight(i, height);
			}
			return table;
		}

		/// <summary>
		/// Creates the text box of a cell in the font and alignment of its style.
		/// </summary>
		private static TextBox CreateCell(CellInfo info, StyleSheet styleSheet)
		{
			TextBox cell = new TextBox();
			cell.Text = info.Text;
			cell.StyleName = info.Style;
			cell.Margins = new Margins(5, 5, 10, 10);
			Style style = styleSheet != null && !string.IsNullOrEmpty(info.Style) ? styleSheet.Styles[info.Style] : null;
			if (style != null)
			{
				cell.Font = style.Font;
				cell.TextAlign = style.TextAlign;
			}
			else
				cell.TextAlign = ContentAlignment.MiddleLeft;
			return cell;
		}

		/// <summary>
		/// Places the rows at the caret, moving to a new page where the next row does not fit; the
		/// header rows below the caption are repeated at the top of each following page.
		/// </summary>
		private void RenderTable(Table table)
		{
			int captionRows = showTableCaption ? 1 : 0;
			StyleSheet styleSheet = Document != null ? Document.StyleSheet : null;
			double firstBlock = table.GetRowsHeight(0, Math.Min(table.HeaderRowCount + 1, table.RowCount));
			if (Engine.UsedHeight > 0 && Engine.FreeHeight < firstBlock)
				Engine.NewPage();
			int row = 0;
			bool repeat = false;
			while (row < table.RowCount)
			{
				Vector caret = GetRenderLocation();
				Vector origin = new Vector(caret.X + Engine.PageRenderArea.X, caret.Y);
				double used = 0;
				if (repeat)
				{
					used = table.GetRowsHeight(captionRows, table.HeaderRowCount - captionRows);
					RenderRows(table, captionRows, table.HeaderRowCount, origin, styleSheet);
				}
				double free = Engine.FreeHeight;
				int end = row;
				while (end < table.RowCount && (end == row || used + table.GetRowHeight(end) <= free))
				{
					used += table.GetRowHeight(end);
					end++;
				}
				double top = repeat ? table.GetRowsHeight(captionRows, table.HeaderRowCount - captionRows) : 0;
				RenderRows(table, row, end, new Vector(origin.X, origin.Y + top), styleSheet);
				Engine.UsedHeight += used;
				row = end;
				if (row < table.RowCount)
				{
					Engine.NewPage();
					repeat = row >= table.HeaderRowCount;
				}
			}
			Engine.UsedHeight += MinSpaceAfter;
		}

		/// <summary>
		/// Adds the cells of the rows from first up to end to the page, the first row at origin. A
		/// cell that spans rows past end is cut there; one that starts above first continues at it.
		/// </summary>
		private void RenderRows(Table table, int first, int end, Vector origin, StyleSheet styleSheet)
		{
			for (int i = 0; i < end; i++)
			{
				for (int j = 0; j < table.ColumnCount; j++)
				{
					CellInfo info = table[i, j];
					if (!info.IsValid || i + info.RowSpan <= first)
						continue;
					int top = Math.Max(i, first);
					int bottom = Math.Min(i + info.RowSpan, end);
					TextBox cell = CreateCell(info, styleSheet);
					cell.Location = new Vector(origin.X + table.GetColumnsWidth(0, j), origin.Y + table.GetRowsHeight(first, top - first));
					cell.Size = new Vector(table.GetColumnsWidth(j, info.ColSpan), table.GetRowsHeight(top, bottom - top));
					Engine.AddToPage(cell);
				}
			}
		}

		/// <summary>
		/// Raises CellCreating for a cell and returns its text and style as the handler left them.
		/// </summary>
		internal CellInfo CreateCellInfo(CellCreatingEventArgs.CellType type, string text, string style,
			CellCreatingEventArgs.ItemInfo xItem, CellCreatingEventArgs.ItemInfo yItem, CellCreatingEventArgs.ItemInfo fact, int rowSpan, int colSpan)
		{
			if (CellCreating != null)
			{
				CellCreatingEventArgs e = new CellCreatingEventArgs(type, text, style, xItem, yItem, fact);
				CellCreating(this, e);
				text = e.Text;
				style = e.Style;
			}
			return new CellInfo(text, style, rowSpan, colSpan);
		}

		#endregion

		/// <summary>
		/// Fills a table from the item trees of a cube, following the sort order and the totals
		/// shown of each dimension.
		/// </summary>
		private class TableBuilder
		{
			private PivotTable owner;
			private DataCube cube;
			private FieldsCollection facts;
			private FieldsCollection xDimensions;
			private FieldsCollection yDimensions;
			private int captionRows;
			private int headerRows;
			private int yColumns;
			private bool factRow;
			private List<FieldItem> xLeaves = new List<FieldItem>();
			private List<FieldItem> yLeaves = new List<FieldItem>();
			private Table table;

			public TableBuilder(PivotTable owner, DataCube cube)
			{
				this.owner = owner;
				this.cube = cube;
				facts = cube.Facts;
				xDimensions = cube.XDimensions;
				yDimensions = cube.YDimensions;
				captionRows = owner.ShowTableCaption ? 1 : 0;
				factRow = facts.Count > 1 || owner.ShowSingleFact || xDimensions.Count == 0;
				headerRows = captionRows + xDimensions.Count + 1;
				yColumns = Math.Max(yDimensions.Count, 1);
			}

			public Table Build()
			{
				CollectLeaves(cube.XRoot, xDimensions, 0, xLeaves);
				CollectLeaves(cube.YRoot, yDimensions, 0, yLeaves);
				int factColumns = Math.Max(facts.Count, 1);
				table = new Table(headerRows + yLeaves.Count, yColumns + xLeaves.Count * factColumns, headerRows, yColumns);
				PivotTableStyles styles = owner.Styles;
				if (captionRows > 0)
					table[0, 0] = new CellInfo(owner.TableCaption, styles.TableCaptionStyle, 1, table.ColumnCount);
				for (int level = 0; level < xDimensions.Count; level++)
					table[captionRows + level, 0] = new CellInfo(xDimensions[level].Caption, styles.FieldCaptionStyle, 1, yColumns);
				for (int j = 0; j < yColumns; j++)
					table[headerRows - 1, j] = new CellInfo(j < yDimensions.Count ? yDimensions[j].Caption : string.Empty, styles.FieldCaptionStyle);
				int column = yColumns;
				AddXItems(cube.XRoot, 0, ref column, factColumns);
				int row = headerRows;
				AddYItems(cube.YRoot, 0, ref row);
				for (int c = 0; c < xLeaves.Count; c++)
				{
					for (int f = 0; f < facts.Count; f++)
					{
						if (factRow)
							table[headerRows - 1, yColumns + c * factColumns + f] = new CellInfo(facts[f].Caption, styles.FieldCaptionStyle);
						for (int r = 0; r < yLeaves.Count; r++)
							table[headerRows + r, yColumns + c * factColumns + f] = CreateFactCell(yLeaves[r], xLeaves[c], facts[f], r);
					}
				}
				return table;
			}

			/// <summary>
			/// Gets the width of a column: its Y dimension's or its fact's, or a field's default.
			/// </summary>
			public double GetColumnWidth(int column)
			{
				if (column < yColumns)
					return column < yDimensions.Count ? yDimensions[column].Width : new Field().Width;
				return facts.Count > 0 ? facts[(column - yColumns) % facts.Count].Width : new Field().Width;
			}

			/// <summary>
			/// Lists the visible children of an item in the order of their dimension: a total is
			/// left out where its dimension hides totals.
			/// </summary>
			private static List<FieldItem> GetChildren(FieldItem item, FieldsCollection dimensions, int level)
			{
				Field field = level < dimensions.Count ? dimensions[level] : null;
				bool backOrder = field != null && field.SortOrder == SortOrder.Descending;
				List<FieldItem> children = new List<FieldItem>();
				for (int i = 0; i < item.ChildItems.Count; i++)
				{
					FieldItem child = item.ChildItems[i, backOrder];
					if (child.IsTotal && field != null && !field.ShowTotal)
						continue;
					children.Add(child);
				}
				return children;
			}

			private static void CollectLeaves(FieldItem item, FieldsCollection dimensions, int level, List<FieldItem> leaves)
			{
				foreach (FieldItem child in GetChildren(item, dimensions, level))
				{
					if (child.ChildItems.Count == 0)
						leaves.Add(child);
					else
						CollectLeaves(child, dimensions, level + 1, leaves);
				}
			}

			private static Field GetField(FieldItem item, FieldsCollection dimensions, int level)
			{
				return level < dimensions.Count ? dimensions[level] : null;
			}

			private static string GetText(FieldItem item, Field field)
			{
				if (item.IsTotal)
					return item.Value.ToString();
				return field != null ? field.ValueToString(item.DisplayValue, true) : Convert.ToString(item.DisplayValue);
			}

			/// <summary>
			/// Adds the header cells of the children of an X item, one row per level; a leaf reaches
			/// down to the fact captions, or over them where they are not shown.
			/// </summary>
			private void AddXItems(FieldItem item, int level, ref int column, int factColumns)
			{
				foreach (FieldItem child in GetChildren(item, xDimensions, level))
				{
					int start = column;
					int rowSpan = 1;
					if (child.ChildItems.Count == 0)
					{
						column += factColumns;
						rowSpan = xDimensions.Count - level + (factRow ? 0 : 1);
					}
					else
						AddXItems(child, level + 1, ref column, factColumns);
					if (level >= xDimensions.Count)
						continue;
					Field field = GetField(child, xDimensions, level);
					table[captionRows + level, start] = owner.CreateCellInfo(CellCreatingEventArgs.CellType.XDimension,
						GetText(child, field), owner.Styles.XDimensionStyle, new CellCreatingEventArgs.ItemInfo(field, child.Value), null, null,
						rowSpan, column - start);
				}
			}

			/// <summary>
			/// Adds the header cells of the children of a Y item, one column per level; a total
			/// reaches over the columns of the inner levels.
			/// </summary>
			private void AddYItems(FieldItem item, int level, ref int row)
			{
				foreach (FieldItem child in GetChildren(item, yDimensions, level))
				{
					int start = row;
					if (child.ChildItems.Count == 0)
						row++;
					else
						AddYItems(child, level + 1, ref row);
					Field field = GetField(child, yDimensions, level);
					CellCreatingEventArgs.ItemInfo yItem = new CellCreatingEventArgs.ItemInfo(field, child.Value);
					int colSpan = child.IsTotal ? yColumns - level : 1;
					string text = GetText(child, field);
					if (owner.ShowRepeatText)
					{
						for (int r = start; r < row; r++)
							table[r, level] = owner.CreateCellInfo(CellCreatingEventArgs.CellType.YDimension, text, owner.Styles.YDimensionStyle, null, yItem, null, 1, colSpan);
					}
					else
						table[start, level] = owner.CreateCellInfo(CellCreatingEventArgs.CellType.YDimension, text, owner.Styles.YDimensionStyle, null, yItem, null, row - start, colSpan);
				}
			}

			/// <summary>
			/// Creates the cell of a fact's value at a row and a column item. The grand totals of
			/// both axes take the main total style, of one axis the total style, other totals the
			/// group total style and the rest the style of odd or even rows.
			/// </summary>
			private CellInfo CreateFactCell(FieldItem y, FieldItem x, Field fact, int row)
			{
				PivotTableStyles styles = owner.Styles;
				bool xGrand = x.IsTotal && x.Parent == cube.XRoot;
				bool yGrand = y.IsTotal && y.Parent == cube.YRoot;
				string style;
				if (xGrand && yGrand)
					style = styles.MainTotalStyle;
				else if (xGrand || yGrand)
					style = styles.TotalStyle;
				else if (x.IsTotal || y.IsTotal)
					style = styles.GroupTotalStyle;
				else
					style = (row + 1) % 2 == 0 ? styles.EvenRowFactStyle : styles.OddRowFactStyle;
				FactTable values = cube.GetTable(fact);
				object value = null;
				if (values.IsValid(y.Index, x.Index))
				{
					double number = values[y.Index, x.Index];
					value = fact.ShowPercent && values.CanGetPercent ? values.GetPercent(number) : number;
				}
				return owner.CreateCellInfo(CellCreatingEventArgs.CellType.Fact, fact.ValueToString(value, true), style,
					new CellCreatingEventArgs.ItemInfo(GetField(x, xDimensions, Depth(x) - 1), x.Value),
					new CellCreatingEventArgs.ItemInfo(GetField(y, yDimensions, Depth(y) - 1), y.Value),
					new CellCreatingEventArgs.ItemInfo(fact, value), 1, 1);
			}

			private static int Depth(FieldItem item)
			{
				int depth = 0;
				for (FieldItem parent = item.Parent; parent != null; parent = parent.Parent)
					depth++;
				return depth;
			}
		}
	}
}
