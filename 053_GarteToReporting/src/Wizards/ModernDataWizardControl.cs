using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Designer;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Wizards
{
	/// <summary>
	/// Settings page of a data section of the standard wizard: the data source, the layout, the
	/// fields shown (title, width and aggregate of each) and the fields the records are grouped by,
	/// outermost first. Reading Section writes the controls back into it first.
	/// </summary>
	internal class ModernDataWizardControl : UserControl, IDataWizardControl
	{
		/// <summary>
		/// Column indexes follow the order the columns are added in the constructor and the order
		/// of values passed to Rows.Add.
		/// </summary>
		private const int UseColumn = 0, MemberColumn = 1, TitleColumn = 2, WidthColumn = 3, AggregateColumn = 4;

		private DataWizardInfo section = new DataWizardInfo();
		private DataWizardControlCollection nestedControls = new DataWizardControlCollection();
		private IReportDesignerService rds;
		private ScriptLanguage scriptLanguage = ScriptLanguage.CSharp;
		private KryptonComboBox dataSourceComboBox = new KryptonComboBox();
		private KryptonComboBox layoutComboBox = new KryptonComboBox();
		private KryptonDataGridView fieldsGrid = new KryptonDataGridView();
		private CheckedListBox groupsListBox = new CheckedListBox();
		private bool updating;

		public ModernDataWizardControl()
		{
			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			AddRow(table, "DataSource", "Data source", dataSourceComboBox, SizeType.AutoSize);
			AddRow(table, "Layout", "Layout", layoutComboBox, SizeType.AutoSize);
			AddRow(table, "Fields", "Fields", fieldsGrid, SizeType.Percent);
			AddRow(table, "GroupBy", "Group by", groupsListBox, SizeType.Absolute);
			Controls.Add(table);
			Size = new System.Drawing.Size(550, 360);

			dataSourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			dataSourceComboBox.SelectedIndexChanged += new EventHandler(dataSourceComboBox_SelectedIndexChanged);
			layoutComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			layoutComboBox.Items.AddRange(new object[] { DataLayoutType.List, DataLayoutType.Card });
			layoutComboBox.SelectedItem = DataLayoutType.List;

			fieldsGrid.AllowUserToAddRows = false;
			fieldsGrid.AllowUserToDeleteRows = false;
			fieldsGrid.RowHeadersVisible = false;
			fieldsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			fieldsGrid.Columns.Add(new DataGridViewCheckBoxColumn());
			fieldsGrid.Columns.Add(new DataGridViewTextBoxColumn());
			fieldsGrid.Columns.Add(new DataGridViewTextBoxColumn());
			fieldsGrid.Columns.Add(new DataGridViewTextBoxColumn());
			DataGridViewComboBoxColumn aggregate = new DataGridViewComboBoxColumn();
			aggregate.ValueType = typeof(WizardAggregateType);
			foreach (WizardAggregateType type in Enum.GetValues(typeof(WizardAggregateType)))
				aggregate.Items.Add(type);
			fieldsGrid.Columns.Add(aggregate);
			fieldsGrid.Columns[MemberColumn].ReadOnly = true;
			fieldsGrid.Columns[WidthColumn].ValueType = typeof(float);
			string[] headers = { "Show", "Field", "Title", "Width", "Total" };
			for (int i = 0; i < headers.Length; i++)
				fieldsGrid.Columns[i].HeaderText = Language.CurrentLanguage.GetString("Reporting.Wizards.DataWizardControl", headers[i], headers[i]);
		}

		private void AddRow(TableLayoutPanel table, string key, string text, Control control, SizeType sizeType)
		{
			KryptonLabel label = new KryptonLabel();
			label.Values.Text = Language.CurrentLanguage.GetString("Reporting.Wizards.DataWizardControl", key, text);
			label.AutoSize = true;
			control.Dock = DockStyle.Fill;
			// The Group by row is 90 pixels high. The Fields row takes the remaining room, and
			// auto sized rows ignore the 100.
			table.RowStyles.Add(new RowStyle(sizeType, sizeType == SizeType.Absolute ? 90 : 100));
			table.Controls.Add(label, 0, table.RowStyles.Count - 1);
			table.Controls.Add(control, 1, table.RowStyles.Count - 1);
		}

		#region IDataWizardControl

		public string DataSource
		{
			// No selection gives an empty string, which GetFieldNames treats as no source.
			get { return dataSourceComboBox.SelectedItem as string ?? string.Empty; }
		}

		public event EventHandler DataSourceChanged;

		public DataWizardControlCollection NestedControls
		{
			get { return nestedControls; }
		}

		/// <summary>
		/// Gets or sets the designer whose data sources are offered.
		/// </summary>
		public IReportDesignerService Rds
		{
			get { return rds; }
			set
			{
				rds = value;
				UpdateControls();
			}
		}

		public ScriptLanguage ScriptLanguage
		{
			get { return scriptLanguage; }
			set { scriptLanguage = value; }
		}

		public DataWizardInfo Section
		{
			// Reading writes the controls back first and replaces the section's fields, groups and
			// nested sections.
			get
			{
				UpdateWizard();
				return section;
			}
			set
			{
				section = value == null ? new DataWizardInfo() : value;
				UpdateControls();
			}
		}

		/// <summary>
		/// Writes the controls into the section: the checked fields in the grid's order and the
		/// checked groups in the list's order, then the sections of the nested controls.
		/// </summary>
		public void UpdateWizard()
		{
			// Commits a cell still being edited so its value is read.
			fieldsGrid.EndEdit();
			section.DataSource = DataSource;
			section.LayoutType = (DataLayoutType)layoutComboBox.SelectedItem;
			section.Fields.Clear();
			foreach (DataGridViewRow row in fieldsGrid.Rows)
			{
				// Only checked rows become fields; a null cell converts to false.
				if (!Convert.ToBoolean(row.Cells[UseColumn].Value))
					continue;
				FieldWizardInfo field = new FieldWizardInfo();
				field.DataMember = (string)row.Cells[MemberColumn].Value;
				field.Title = Convert.ToString(row.Cells[TitleColumn].Value);
				// An empty width cell converts to 0.
				field.Width = Convert.ToSingle(row.Cells[WidthColumn].Value);
				field.AggregateType = (WizardAggregateType)row.Cells[AggregateColumn].Value;
				section.Fields.Add(field);
			}
			section.Groups.Clear();
			// Checked groups keep the list's order, outermost first.
			foreach (string member in groupsListBox.CheckedItems)
			{
				GroupWizardInfo group = new GroupWizardInfo();
				group.DataMember = member;
				section.Groups.Add(group);
			}
			section.NestedSections.Clear();
			// Reading each nested Section writes that control's edits too.
			foreach (IDataWizardControl nested in nestedControls)
				section.NestedSections.Add(nested.Section);
		}

		#endregion

		/// <summary>
		/// Fills the controls from the section: the data sources of the designer and the fields of
		/// the section's data source, the section's fields checked first.
		/// </summary>
		private void UpdateControls()
		{
			updating = true;
			try
			{
				dataSourceComboBox.Items.Clear();
				if (rds != null && rds.DataSourceManager != null)
					dataSourceComboBox.Items.AddRange(rds.DataSourceManager.GetKnownDataSourceNames());
				// The section's source stays selectable even where the designer does not know it.
				if (section.DataSource.Length > 0 && !dataSourceComboBox.Items.Contains(section.DataSource))
					dataSourceComboBox.Items.Add(section.DataSource);
				// Selecting raises SelectedIndexChanged; updating keeps that handler from clearing
				// the section's fields.
				dataSourceComboBox.SelectedItem = section.DataSource.Length > 0 ? section.DataSource : null;
				layoutComboBox.SelectedItem = section.LayoutType;
				FillFields();
			}
			finally
			{
				updating = false;
			}
		}

		private void FillFields()
		{
			fieldsGrid.Rows.Clear();
			groupsListBox.Items.Clear();
			// The section's fields come first in their order, checked. The other fields of the
			// source follow unchecked, titled by name, width 1, with no aggregate.
			foreach (FieldWizardInfo field in section.Fields)
				fieldsGrid.Rows.Add(true, field.DataMember, field.Title, field.Width, field.AggregateType);
			foreach (string name in GetFieldNames(DataSource))
			{
				bool listed = false;
				foreach (FieldWizardInfo field in section.Fields)
					listed |= field.DataMember == DataNavigationManager.CombinePathItem(DataSource, name);
				if (!listed)
					fieldsGrid.Rows.Add(false, DataNavigationManager.CombinePathItem(DataSource, name), name, 1f, WizardAggregateType.None);
			}
			// Every row can be a group; rows the section groups by are checked.
			foreach (DataGridViewRow row in fieldsGrid.Rows)
			{
				string member = (string)row.Cells[MemberColumn].Value;
				bool grouped = false;
				foreach (GroupWizardInfo group in section.Groups)
					grouped |= group.DataMember == member;
				groupsListBox.Items.Add(member, grouped);
			}
		}

		/// <summary>
		/// Gets the names of the fields of the records of a data source of the designer.
		/// </summary>
		private string[] GetFieldNames(string dataSource)
		{
			// An empty source, or no designer or manager, gives no names.
			if (dataSource.Length == 0 || rds == null || rds.DataSourceManager == null)
				return new string[0];
			IList list = DataNavigator.CreateNavigator(rds.DataSourceManager.GetDataSource(dataSource)).GetList();
			PropertyDescriptorCollection properties = null;
			// A typed list names its item properties without a record. Otherwise the first item is
			// read, so an empty list gives no names.
			if (list is ITypedList)
				properties = ((ITypedList)list).GetItemProperties(null);
			else if (list != null && list.Count > 0)
				properties = TypeDescriptor.GetProperties(list[0]);
			if (properties == null)
				return new string[0];
			string[] names = new string[properties.Count];
			for (int i = 0; i < names.Length; i++)
				names[i] = properties[i].Name;
			return names;
		}

		private void dataSourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (updating)
				return;
			// The fields of another data source replace those of the section.
			section.DataSource = DataSource;
			section.Fields.Clear();
			section.Groups.Clear();
			FillFields();
			if (DataSourceChanged != null)
				DataSourceChanged(this, EventArgs.Empty);
		}
	}
}
