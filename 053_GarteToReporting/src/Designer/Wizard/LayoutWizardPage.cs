using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.Wizards;

namespace GarteTo.Reporting.Designer.Wizard
{
	/// <summary>
	/// The layout page of the table wizard: the fields chosen on the data source page, each with
	/// its title, width, total and alignment, and whether the table is a list or cards.
	/// </summary>
	public class LayoutWizardPage : WizardPage
	{
		private TableWizardData _wizardData;
		private IDataSourceManager _dataSourceManager;
		private Label layoutLabel = new Label();
		private ComboBox layoutComboBox = new ComboBox();
		private DataGridView fieldsGridView = new DataGridView();

		public LayoutWizardPage(TableWizardData wizardData, IDataSourceManager dataSourceManager)
		{
			_wizardData = wizardData;
			_dataSourceManager = dataSourceManager;
			Name = "LayoutWizardPage";

			layoutLabel.AutoSize = true;
			layoutLabel.Dock = DockStyle.Top;
			layoutComboBox.Dock = DockStyle.Top;
			layoutComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			// The items are the enum values themselves, so setting SelectedItem to a
			// DataLayoutType in SetActive matches by value.
			layoutComboBox.Items.AddRange(new object[] { DataLayoutType.List, DataLayoutType.Card });
			fieldsGridView.Dock = DockStyle.Fill;
			fieldsGridView.AllowUserToAddRows = false;
			fieldsGridView.AllowUserToDeleteRows = false;
			fieldsGridView.RowHeadersVisible = false;
			fieldsGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			fieldsGridView.Columns.Add(TextColumn("DataMember", "Field", true));
			fieldsGridView.Columns.Add(TextColumn("Title", "Title", false));
			fieldsGridView.Columns.Add(TextColumn("Width", "Width", false));
			DataGridViewComboBoxColumn totalColumn = new DataGridViewComboBoxColumn();
			totalColumn.Name = "Total";
			// The empty entry means no total; SetActive shows it for a field whose
			// AggregateFunction is null.
			totalColumn.Items.Add(string.Empty);
			foreach (AggregateFunctionFactory function in AggregateFunctionsList.GetFunctions())
				totalColumn.Items.Add(function.GetName());
			fieldsGridView.Columns.Add(totalColumn);
			DataGridViewComboBoxColumn alignmentColumn = new DataGridViewComboBoxColumn();
			alignmentColumn.Name = "Alignment";
			// The cell values must be one of these enum names, because ApplyLayout reads them back
			// with Enum.Parse.
			foreach (string name in Enum.GetNames(typeof(ContentAlignment)))
				alignmentColumn.Items.Add(name);
			fieldsGridView.Columns.Add(alignmentColumn);

			// The control added last docks first: the label sits at the top, the combo box below
			// it, and the grid fills the rest.
			Controls.Add(fieldsGridView);
			Controls.Add(layoutComboBox);
			Controls.Add(layoutLabel);

			Load += delegate { Localize(); };
			SetActive += LayoutWizardPage_SetActive;
			// Cancelling keeps the wizard on this page when a width cannot be read.
			WizardNext += delegate(object sender, WizardPageEventArgs e) { e.Cancel = !ApplyLayout(); };
		}

		private static DataGridViewTextBoxColumn TextColumn(string name, string header, bool readOnly)
		{
			DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
			column.Name = name;
			column.HeaderText = header;
			column.ReadOnly = readOnly;
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
			return column;
		}

		private void Localize()
		{
			layoutLabel.Text = Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "LayoutLabel", "Layout");
			fieldsGridView.Columns["DataMember"].HeaderText = Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "DataMember", "Field name");
			fieldsGridView.Columns["Title"].HeaderText = Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "FieldTitle", "Title");
			fieldsGridView.Columns["Width"].HeaderText = Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "FieldWidth", "Width") +
				" (" + MeasureUnit.ShortName + ")";
			fieldsGridView.Columns["Total"].HeaderText = Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "FieldTotal", "Total");
			fieldsGridView.Columns["Alignment"].HeaderText = Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "FieldAlignment", "Alignment");
		}

		private Unit MeasureUnit
		{
			get { return _wizardData.MeasureUnit ?? Unit.Centimeter; }
		}

		/// <summary>
		/// Lays out the chosen fields: the ones kept from an earlier visit keep their settings,
		/// new ones share the page width equally.
		/// </summary>
		private void LayoutWizardPage_SetActive(object sender, CancelEventArgs e)
		{
			SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
			DataLayoutInfo layout = _wizardData.DataLayoutInfo;
			layoutComboBox.SelectedItem = layout.DataLayoutType;
			// New fields share the page width equally; for example, 3 fields on a width of 18 get
			// 6 each. With no fields the share is 0, which avoids dividing by zero.
			double width = _wizardData.SelectedFields.Count > 0 ? _wizardData.PageWidth / _wizardData.SelectedFields.Count : 0;
			fieldsGridView.Rows.Clear();
			foreach (string field in _wizardData.SelectedFields)
			{
				FieldLayoutInfo info = layout.FindFieldLayoutInfo(field);
				if (info == null)
				{
					info = new FieldLayoutInfo();
					info.DataMember = field;
					info.Title = field;
					info.Width = width;
					info.Alignment = ContentAlignment.MiddleLeft;
				}
				// Widths are stored in the internal unit and shown in the page's unit with at most
				// two decimals, so 6.0 shows as "6". ApplyLayout converts them back, and only
				// those two decimals survive the round trip.
				fieldsGridView.Rows.Add(info.DataMember, info.Title,
					Unit.Convert(info.Width, Unit.InternalUnit, MeasureUnit).ToString("0.##", CultureInfo.CurrentCulture),
					info.AggregateFunction != null ? info.AggregateFunction.GetName() : string.Empty,
					info.Alignment.ToString());
			}
		}

		/// <summary>
		/// Keeps the settings in the wizard data; a width that is not a number keeps the page.
		/// </summary>
		private bool ApplyLayout()
		{
			// Without this, a value still being typed in a cell would not be read.
			fieldsGridView.EndEdit();
			DataLayoutInfo layout = _wizardData.DataLayoutInfo;
			// When nothing is selected, the layout falls back to a list.
			layout.DataLayoutType = layoutComboBox.SelectedItem is DataLayoutType ? (DataLayoutType)layoutComboBox.SelectedItem : DataLayoutType.List;
			// The field settings are rebuilt from the rows on every Next. When a width is
			// rejected, the list keeps only the rows before it until Next succeeds.
			layout.FieldsLayout.Clear();
			double titleWidth = 0;
			foreach (DataGridViewRow row in fieldsGridView.Rows)
			{
				double width;
				// Widths are read in the current culture, the same culture SetActive wrote them
				// in. Zero is accepted; a negative width is not.
				if (!double.TryParse(Convert.ToString(row.Cells["Width"].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out width) || width < 0)
				{
					fieldsGridView.CurrentCell = row.Cells["Width"];
					return false;
				}
				FieldLayoutInfo info = new FieldLayoutInfo();
				info.DataMember = (string)row.Cells["DataMember"].Value;
				info.Title = Convert.ToString(row.Cells["Title"].Value);
				info.Width = Unit.Convert(width, MeasureUnit, Unit.InternalUnit);
				info.AggregateFunction = AggregateFunctionsList.GetFunction(Convert.ToString(row.Cells["Total"].Value));
				info.Alignment = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), Convert.ToString(row.Cells["Alignment"].Value));
				layout.FieldsLayout.Add(info);
				titleWidth = Math.Max(titleWidth, info.Width);
			}
			// A card shows each title beside its value, in a column as wide as the widest field.
			layout.FieldTitleWidth = titleWidth;
			return true;
		}
	}
}
