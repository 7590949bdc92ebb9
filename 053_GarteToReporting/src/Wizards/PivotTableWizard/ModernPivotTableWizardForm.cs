/*
 * Runs a dialog that edits a PivotTableWizard: the constructor builds the controls, localizes them
 * and binds the wizard and designer service through InitWizard. The user picks a data source,
 * nested fields and a layout. UpdateWizard copies the control values into the wizard, and the
 * Save, preview and OK paths call it before using the wizard. The list box holds the nested
 * fields, and GetNestedFields copies them into the nestedFields field. Previews build a template
 * document from the wizard and show it either in a designer form or through a ReportManager whose
 * render-completed event opens a preview window.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.DOM.Olap;
using GarteTo.Reporting.DOM.Olap.Design;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.View;
using GarteTo.Reporting.Designer;
using GarteTo.Reporting.Wizards;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Designer.RibbonUI;

namespace GarteTo.Reporting.Wizards.PivotTableWizard
{
	public partial class ModernPivotTableWizardForm : ComponentFactory.Krypton.Toolkit.KryptonForm, IPivotTableWizardForm, ILocalize
	{

		#region definitions

		#endregion definitions

		#region constructors

		/// <summary>
		/// InitializeComponent must run first, because Localize and InitWizard both touch controls
		/// it creates.
		/// </summary>
		public ModernPivotTableWizardForm(PivotTableWizard pivotTableWizard, IReportDesignerService rds)
		{
			InitializeComponent();

			Localize();

			#region localize designer

			#endregion localize designer

			InitWizard(pivotTableWizard, rds);
		}

		#endregion constructors

		#region fields

		/// <summary>
		/// Snapshot of the nested-field list box, rebuilt by GetNestedFields in UpdateWizard and
		/// before the layout editor opens.
		/// </summary>
		private NestedFieldCollection nestedFields = new NestedFieldCollection();
		private DataWizardControlCollection dataWizards = new DataWizardControlCollection();
		private PivotTableWizard pivotTableWizard;
		private IReportDesignerService rds;

		#endregion fields

		#region interfaces implementation

		#region IPivotTableWizardForm methods

		public GarteTo.Reporting.Wizards.PivotTableWizard.PivotTableWizard Wizard
		{
			get { return pivotTableWizard; }
			// Reinitializes only when a different wizard instance is assigned, keeping the current
			// designer service; this also resets the buttons and the row-height combo selection.
			set { if (pivotTableWizard != value) InitWizard(value, rds); }
		}

		public GarteTo.Reporting.Designer.IReportDesignerService Rds
		{
			get { return rds; }
			set { rds = value; }
		}

		#endregion IPivotTableWizardForm methods

		#endregion interfaces implementation

		#region methods

		/// <summary>
		/// The layout and nested-field buttons stay disabled until dataSourceButton_Click sees a
		/// non-empty data source. Index 2 selects the third value in the converter's order and
		/// throws if the enum has fewer than three values.
		/// </summary>
		private void InitWizard(PivotTableWizard pivotTableWizard, IReportDesignerService rds)
		{
			this.pivotTableWizard = pivotTableWizard;
			this.rds = rds;
			commonWizardControl.Wizard = pivotTableWizard;
			configLayoutButton.Enabled = false;
			addNestedFieldButton.Enabled = false;
			removeNestedFieldButton.Enabled = false;
			FillEnum(typeof(PivotTable.AutoRowHeightMode), autoRowHeightModeComboBox);
			autoRowHeightModeComboBox.SelectedIndex = 2;
		}

		/// <summary>
		/// Each item keeps the raw enum name, which UpdateWizard parses back, and a localized
		/// description for display; the name is also passed as the fallback text.
		/// </summary>
		private void FillEnum(Type enumType, ComponentFactory.Krypton.Toolkit.KryptonComboBox comboBox)
		{
			comboBox.Items.Clear();
			TypeConverter converter = TypeDescriptor.GetConverter(enumType);
			foreach (object value in converter.GetStandardValues())
			{
				comboBox.Items.Add(
					new EnumValue(
						value.ToString(),
						Language.CurrentLanguage.GetString("Reporting.Enums", value.ToString(), value.ToString())
					)
				);
			}
		}

		/// <summary>
		/// The wizard is updated before the file dialog opens, so it holds the form values even if
		/// the user cancels. Write failures are shown in a message box instead of propagating.
		/// </summary>
		private void SaveWizard()
		{
			UpdateWizard();
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					XSerializationManager.Write(Wizard, saveFileDialog.FileName);
				}
				catch (Exception ex)
				{
					FrameworkFormFactory.Factory.ShowMessage(ex.Message, "SharpShooter Reports", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// With the first filter selected, ".rsw" is appended unless the name already ends with it,
		/// e.g. "Report" becomes "Report.rsw". The comparison is case-sensitive, so "A.RSW" becomes
		/// "A.RSW.rsw".
		/// </summary>
		private void saveFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SaveFileDialog dialog = (sender as SaveFileDialog);
			string name = dialog.FileName;
			if (dialog.FilterIndex == 1)
			{
				string extension = ".rsw";
				if (name.Length < 4 || name.Substring(name.Length - 4, 4) != extension)
				{
					name += extension;
				}
			}
			dialog.FileName = name;

		}

		/// <summary>
		/// The designer form uses the same data source manager as rds and is disposed when its
		/// modal dialog closes.
		/// </summary>
		private void PreviewTemplate()
		{
			using (RibbonDesignerForm designerForm = RibbonDesignerForm.CreateUnlicenseDesignerForm())
			{
				UpdateWizard();

				Document document = Wizard.BuildTemplate();
				designerForm.Designer.DataSourceManager = rds.DataSourceManager;
				designerForm.Designer.AttachDocument(string.Empty, document);
				designerForm.WindowState = FormWindowState.Maximized;
				designerForm.ShowDialog(this);
			}
		}

		/// <summary>
		/// The preview is not shown here; slot_RenderCompleted opens it when rendering completes.
		/// </summary>
		private void PreviewDocument()
		{
			UpdateWizard();

			Document document = Wizard.BuildTemplate();

			ReportManager reportManager = new ReportManager();
			InlineReportSlot slot = new InlineReportSlot();
			reportManager.Reports.Add(slot);
			slot.SaveReport(document);
			// Known data source names are paired with the data source objects from the designer
			// service.
			reportManager.DataSources = new ObjectPointerCollection(rds.DataSourceManager.GetKnownDataSourceNames(), rds.DataSourceManager.GetDataSources());
			reportManager.OwnerForm = this;
			slot.RenderCompleted += new EventHandler(slot_RenderCompleted);
			slot.Prepare();
		}

		private void Finish()
		{
			UpdateWizard();
		}

		/// <summary>
		/// The cast of SelectedItem assumes a selection, which InitWizard provides by setting index
		/// 2 on a drop-down-list combo.
		/// </summary>
		private void UpdateWizard()
		{
			commonWizardControl.UpdateWizard();
			Wizard.PivotTableDataSource = dataSourceTextBox.Text;
			Wizard.ShowSingleFact = showSingleFactCheckBox.Checked;
			Wizard.ShowTableCaption = showTableCaptionCheckBox.Checked;
			Wizard.ShowRepeatText = showRepeatTextCheckBox.Checked;
			Wizard.DimensionOnEveryPage = dimensionOnEveryPageCheckBox.Checked;
			Wizard.AutoColumnWidth = autoColumnWidthcheckBox.Checked;
			Wizard.RowHeight = (int)rowHeightNumericUpDown.Value;
			Wizard.AutoRowHeight = (PivotTable.AutoRowHeightMode)Enum.Parse(typeof(PivotTable.AutoRowHeightMode), ((EnumValue)autoRowHeightModeComboBox.SelectedItem).Name);
			Wizard.TableCaption = tableCaptionTextBox.Text;
			// The old snapshot is assigned first and then replaced, so the wizard ends with the
			// current list box contents.
			Wizard.NestedFields = nestedFields;
			nestedFields = GetNestedFields();
			Wizard.NestedFields = nestedFields;
		}

		private void finishButton_Click(object sender, EventArgs e)
		{
			Finish();
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			SaveWizard();
		}

		private void previewButton_Click(object sender, EventArgs e)
		{
			PreviewTemplate();
		}

		private void previewDocumentButton_Click(object sender, EventArgs e)
		{
			PreviewDocument();
		}
		#endregion methods

		/// <summary>
		/// These two labels have no binding in lp, so their text is set directly from the current
		/// language.
		/// </summary>
		public void Localize()
		{
			// 
			// tableCaptionLabel
			// 
			tableCaptionLabel.Values.Text = Language.CurrentLanguage.GetString("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "TableCaption", "Table caption");
			// 
			// rowHeightLabel
			// 
			rowHeightLabel.Values.Text = Language.CurrentLanguage.GetString("Reporting.Wizards.PivotTableWizard.PivotTableWizardForm", "RowHeight", "Row height");
		}

		private void LocalizeTexts()
		{
		}

		private void cl_Localize(object sender, EventArgs e)
		{
			LocalizeTexts();
		}

		/// <summary>
		/// Opens a field picker just below the data source text box.
		/// </summary>
		private void dataSourceButton_Click(object sender, EventArgs e)
		{
			if (Rds != null && Rds.DataSourceManager != null)
			{
				using (IDataFieldTreeViewForm form = ReportingFormFactory.Factory.CreateDataFieldTreeViewForm())
				{
					form.Location = layoutGroupBox.PointToScreen(new Point(dataSourceTextBox.Left, dataSourceTextBox.Top + dataSourceTextBox.Height));
					form.Width = dataSourceTextBox.Width + dataSourceButton.Width;
					form.DataSourceTreeView.Manager = Rds.DataSourceManager;
					form.DataSourceTreeView.BuildTree(dataSourceTextBox.Text, true, false);
					if (form.ShowDialog(ParentForm) == DialogResult.OK)
					{
						string path = form.DataSourceTreeView.CurrentPath;
						// Choosing a different path clears the nested fields, since they are
						// stored relative to the data source; choosing "(none)" empties the text
						// box.
						if (path != "(none)")
						{
							if (dataSourceTextBox.Text != path)
								nestedFieldsListBox.Items.Clear();
							dataSourceTextBox.Text = path;
						}
						else
						{
							dataSourceTextBox.Text = string.Empty;
						}
					}
				}
			}
			// Runs even when the picker was cancelled or no service exists, so the buttons always
			// match whether the text box is empty.
			configLayoutButton.Enabled = dataSourceTextBox.Text.Length != 0;
			addNestedFieldButton.Enabled = dataSourceTextBox.Text.Length != 0;
			removeNestedFieldButton.Enabled = dataSourceTextBox.Text.Length != 0;
		}

		private void configLayoutButton_Click(object sender, EventArgs e)
		{
			this.nestedFields = GetNestedFields();
			// The current layout is serialized to a string for the editor and, on OK, deserialized
			// back into Wizard.Layout; on cancel the layout is left unchanged.
			using (ILayoutEditorForm form = ReportingFormFactory.Factory.CreateLayoutEditorForm(this.Rds))
			{
				StringBuilder stringBuilder = new StringBuilder();
				XSerializationManager.Write(this.Wizard.Layout, new StringWriter(stringBuilder));
				PivotTable pt = new PivotTable();

				if (this.Rds != null && pt != null)
				{
					DataNavigator nav = null;
					// Walks the dot-separated path: the first segment names a data source and each
					// later one a field, e.g. "Sales.Orders.Lines" gives source Sales, then
					// Orders, then Lines.
					foreach (string fieldName in dataSourceTextBox.Text.Split(new char[] { '.' }))
					{
						if (nav == null)
							nav = DataNavigator.CreateNavigator(Rds.DataSourceManager.GetDataSource(fieldName));
						else
							nav = nav.GetFieldNavigator(fieldName);
					}
					form.DataNavigator = nav;
					form.DataSource = dataSourceTextBox.Text;
				}
				form.NestedFields = this.nestedFields;
				form.DataCubeSettings = stringBuilder.ToString();
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					Wizard.Layout = (DataCubeLayout)XSerializationManager.Read(new StringReader(form.DataCubeSettings));
				}
			}
		}

		/// <summary>
		/// Returns a new collection each call, in list box order.
		/// </summary>
		private NestedFieldCollection GetNestedFields()
		{
			NestedFieldCollection result = new NestedFieldCollection();
			foreach (string field in nestedFieldsListBox.Items)
				result.Add(new NestedField(field));
			return result;
		}

		private void addNestedFieldButton_Click(object sender, EventArgs e)
		{
			using (IDataFieldTreeViewForm form = ReportingFormFactory.Factory.CreateDataFieldTreeViewForm())
			{
				// Positions the picker below the list box and sizes it to the list box width.
				form.Location = layoutGroupBox.PointToScreen(new Point(nestedFieldsListBox.Left, nestedFieldsListBox.Top + 30 + addNestedFieldButton.Size.Height));
				form.Width = nestedFieldsListBox.Width;
				form.DataSourceTreeView.Manager = Rds.DataSourceManager;
				form.DataSourceTreeView.DataSource = dataSourceTextBox.Text;
				form.DataSourceTreeView.DataSourceTreeType = DataSourceTreeType.ByDataSource;
				form.DataSourceTreeView.BuildTree(dataSourceTextBox.Text, true, false);
				if (form.ShowDialog(ParentForm) == DialogResult.OK)
				{
					string path = form.DataSourceTreeView.CurrentPath;
					// Strips the "datasource." prefix so stored paths are relative, e.g. data
					// source "Sales" and path "Sales.Orders.Qty" give "Orders.Qty".
					int index = path.IndexOf(dataSourceTextBox.Text + "." , 0);
					if (index >= 0)
						path = path.Substring(index + dataSourceTextBox.Text.Length + 1);
					// Rejects duplicates, the data source itself and empty paths.
					if (!nestedFieldsListBox.Items.Contains(path) && path != dataSourceTextBox.Text && path.Length != 0)
				{
					nestedFieldsListBox.Items.Add(path);
				}
			}
		}
		}

		private void removeNestedFieldButton_Click(object sender, EventArgs e)
		{
			// Does nothing when no item is selected.
			if (nestedFieldsListBox.SelectedIndex != -1)
			{
				nestedFieldsListBox.Items.RemoveAt(nestedFieldsListBox.SelectedIndex);
			}
		}

		private void slot_RenderCompleted(object sender, EventArgs e)
		{
			// The sender is the report slot prepared in PreviewDocument, passed on as the report
			// source.
			using (IPreviewForm previewForm = ReportingFormFactory.Factory.CreateUnlicensePreviewForm(sender as IReportSource))
			{
				previewForm.WindowState = FormWindowState.Maximized;
				previewForm.ShowDialog(this);
			}
		}

		private void saveToolStripButton_Click(object sender, EventArgs e)
		{
			SaveWizard();
		}

		private void previewTemplateToolStripButton_Click(object sender, EventArgs e)
		{
			PreviewTemplate();
		}

		private void previewDocumentToolStripButton_Click(object sender, EventArgs e)
		{
			PreviewDocument();
		}

		/// <summary>
		/// Restores saved window settings and then applies the lp text bindings.
		/// </summary>
		private void PivotTableWizardForm_Load(object sender, EventArgs e)
		{
			UserSettingsManager.LoadSettings(this);
			lp.Localize();
			FormsHelper.TrySetDesignerIcon(this);
		}

		/// <summary>
		/// Saves window settings before the base close handling runs.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			UserSettingsManager.SaveSettings(this);
			base.OnFormClosed(e);
		}
		/// <summary>
		/// Pairs an enum name with its display text; ToString returns the description, so the combo
		/// box shows the localized text while Name remains available for parsing.
		/// </summary>
		struct EnumValue
		{
			#region ctor
			public EnumValue(string name, string description)
			{
				Name = name;
				Description = description;
			}
			#endregion ctor

			#region methods
			public override string ToString()
			{
				return Description;
			}
			#endregion methods

			#region fields
			public string Name;
			public string Description;
			#endregion fields
		}
	}
}
