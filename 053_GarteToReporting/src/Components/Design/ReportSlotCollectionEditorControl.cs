/*
 * A WinForms user control edits a working copy of a report manager's slots. The copy is shown in
 * an owner-drawn list box, and the selected slot appears in a property grid, with buttons to add a
 * slot, delete one or open the visual designer. Assigning Manager copies manager.Reports into
 * reportCollection and redraws the list. Adds and deletes change the copy; adds set
 * IsReportSlotCollectionChange and deleted slots are kept in DeleteReports. ChangeReportSlot
 * writes the copy back to manager.Reports before RunDesigner opens a modal designer form behind a
 * static splash, which the form's Shown handler hides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Designer;
using GarteTo.Reporting.Rendering;
using GarteTo.Reporting.Designer.RibbonUI;
using GarteTo.Framework.Utilities;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Properties;

namespace GarteTo.Reporting.Components.Design
{
	/// <summary>
	/// Summary description for ReportSlotCollectionEditorControl.
	/// </summary>
	internal class ReportSlotCollectionEditorControl : UserControl
	{
		/// <summary>
		/// AddReportSlot uses the host to create new slots as design-time components; it stays null
		/// unless Host is set.
		/// </summary>
		private IDesignerHost host = null;

		private ReportManager manager = null;

		/// <summary>
		/// Static because form_Shown is a static handler; RunDesigner creates a new splash each
		/// time it runs.
		/// </summary>
		private static SplashFormHelper splash;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ListBox reportListBox;
		private System.Windows.Forms.PropertyGrid reportSlotPropertyGrid;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem inlineReportSlotMenuItem;
		private System.Windows.Forms.MenuItem fileReportSlotMenuItem;
		private System.Windows.Forms.MenuItem urlReportSlotMenuItem;
		private System.Windows.Forms.Button editReportDocumentButton;
		private GarteTo.Framework.Localization.LocalizationProvider lp;
		
		/// <summary>
		/// Set the host of designer
		/// </summary>
		public IDesignerHost Host
		{
			set
			{
				if (host != value)
				{
					host = value;
				}
			}
		}

		/// <summary>
		/// List box items are rebuilt from this collection in order, so a list index is also an
		/// index into it.
		/// </summary>
		private ReportSlotCollection reportCollection = new ReportSlotCollection();

		/// <summary>
		/// The collection that containing the slot reports
		/// </summary>
		public ReportSlotCollection ReportCollection
		{
			get { return reportCollection; }
		}

		public ReportManager Manager
		{
			get { return manager; }
			set
			{
				if (manager != value)
				{
					manager = value;
					// Reloads the copy only when a different manager is assigned, so assigning the
					// same manager again keeps pending edits.
					UpdateManager();
				}
			}
		}

		private ObjectPointerCollection objects = null;

		public ObjectPointerCollection Objects
		{
			get { return objects; }
			set { objects = value; }
		}

		private List<ReportSlot> deleteReports = new List<ReportSlot>();

		public List<ReportSlot> DeleteReports
		{
			get{return deleteReports;}
		}

		private bool isReportSlotCollectionChange;

		public bool IsReportSlotCollectionChange
		{
			get { return isReportSlotCollectionChange; }
		}

		public ReportSlotCollectionEditorControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <param name="manager"></param>
		public ReportSlotCollectionEditorControl(ReportManager manager)
			: this()
		{
			Manager = manager;
			// The manager must be non-null here, because DataSources is read from it directly.
			Objects = manager.DataSources;
		}

		private void UpdateManager()
		{
			// Clearing first keeps a reload from duplicating slots already in the copy.
			reportCollection.Clear();
			foreach (ReportSlot slot in manager.Reports)
			{
				reportCollection.Add(slot);
			}
			RenderList();
		}

		private void RenderList()
		{
			// Keeps the old selection where it still fits. With 3 items and index 2 selected,
			// deleting one gives count 2; 2 < 1 fails, so the last item (1) is selected. With
			// nothing selected (-1) and at least one item, -1 stays -1.
			int index = reportListBox.SelectedIndex;
			reportListBox.Items.Clear();
			foreach (ReportSlot rep in reportCollection)
			{
				// A sited slot is listed by its designer name, otherwise by its ToString text.
				reportListBox.Items.Add(rep.Site != null ? rep.Site.Name : rep.ToString());
			}
			if (index < this.reportCollection.Count - 1)
				this.reportListBox.SelectedIndex = index;
			else
				this.reportListBox.SelectedIndex = this.reportCollection.Count - 1;

		}

		private void UpdateManagerReports()
		{
			manager.Reports.Clear();
			foreach (ReportSlot slot in reportCollection)
			{
				manager.Reports.Add(slot);
			}
		}

		private void AddReportSlot(Type typeReport)
		{
			// Set before creation and never reset, so ChangeReportSlot later pushes the copy to
			// the manager.
			isReportSlotCollectionChange = true;
			IComponent reportSlotInstance = null;
			// In design mode the host creates the slot, so it is sited and gets its designer's
			// new-component initialization. Otherwise it is built through its parameterless
			// constructor.
			if (this.manager != null &&
				 this.manager.Site != null &&
				 this.manager.Site.DesignMode)
			{
				if (host != null)
				{
					reportSlotInstance = host.CreateComponent(typeReport, null);
					IComponentInitializer initializer = host.GetDesigner(reportSlotInstance) as IComponentInitializer;
					initializer.InitializeNewComponent(null);
				}
			}
			else
				reportSlotInstance = (Component)Activator.CreateInstance(typeReport);

			reportCollection.Add((ReportSlot)reportSlotInstance);
			RenderList();
			// Selecting the new last item raises SelectedIndexChanged, which shows the slot in the
			// property grid.
			reportListBox.SelectedIndex = reportListBox.Items.Count - 1;
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			// Opens the slot-type menu just under the button's bottom edge.
			Point p = new Point(0, this.addButton.Bounds.Height);
			this.contextMenu1.Show(this.addButton, p);
		}

		private void reportListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void UpdateControls()
		{
			this.deleteButton.Enabled = false;
			
			// Delete and Run Designer are enabled only while a list item is selected.
			if (reportListBox.SelectedIndex != -1)
			{
				reportSlotPropertyGrid.SelectedObject = reportCollection[reportListBox.SelectedIndex];
				this.deleteButton.Enabled = true;
				this.editReportDocumentButton.Enabled = true;
			}
			else
			{
				reportSlotPropertyGrid.SelectedObject = null;
				this.editReportDocumentButton.Enabled = false;
				deleteButton.Enabled = false;
			}
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			DeleteReport();
		}

		private void DeleteReport()
		{
			// After the user confirms, the slot leaves the copy and is recorded in deleteReports,
			// so callers can see which slots were removed.
			if (reportListBox.SelectedIndex != -1)
			{
				string question = Language.CurrentLanguage.GetString("Reporting.Components.Design.ReportManagerEditor", "QuestionDeleteReport", "Do you really want to delete this report?");
				if (FrameworkFormFactory.Factory.ShowMessage(question, this.Name, MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					ReportSlot slot = reportCollection[reportListBox.SelectedIndex];
					reportCollection.Remove(slot);
					deleteReports.Add(slot);
					RenderList();
					// RenderList may move the selection, so the grid and buttons are refreshed
					// afterwards.
					UpdateControls();
				}
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Applies the localized texts bound in InitializeComponent; both buttons start
			// disabled until an item is selected.
			lp.Localize();
			editReportDocumentButton.Enabled = false;
			deleteButton.Enabled = false;
		}

		private void reportSlotPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Redraws the list so edits such as a changed site name or ReportName appear at once.
			RenderList();
		}

		private void reportListBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			// The index is -1 when the list box has no items, so there is nothing to draw.
			if (e.Index == -1)
				return;

			Graphics g = e.Graphics;
			Color backColor = Color.White;
			Color foreColor = Color.Black;
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				backColor = SystemColors.Highlight;
				foreColor = SystemColors.HighlightText;
			}
			g.FillRectangle(new SolidBrush(backColor), e.Bounds);
			Image image = Resources.rss_template;
			// Text starts 32 px right of the icon, matching the list's ItemHeight of 32. The item
			// is split into two halves: with a 32 px height, the bold name takes the top 16 px and
			// the italic report name the bottom 16 px.
			int imageWidth = 32;
			g.DrawImage(image, e.Bounds.Location);

			Rectangle nameRect = new Rectangle(e.Bounds.Location.X + imageWidth, e.Bounds.Location.Y, e.Bounds.Width - imageWidth, e.Bounds.Height / 2);
			Rectangle reportNameRect = new Rectangle(e.Bounds.Location.X + imageWidth, e.Bounds.Location.Y + e.Bounds.Height / 2, e.Bounds.Width - imageWidth, e.Bounds.Height / 2);

			ReportSlot slot = reportCollection[e.Index];
			string name = slot.ToString();
			string reportName = "Report name =  " + slot.ReportName;
			if (slot.Site != null)
				name = slot.Site.Name;

			Font boldFont = new Font(this.Font, FontStyle.Bold);
			g.DrawString(name, boldFont, new SolidBrush(foreColor), nameRect);
			Font italicFont = new Font(this.Font, FontStyle.Italic);
			g.DrawString(reportName, italicFont, new SolidBrush(foreColor), reportNameRect);
		}

		private void inlineReportSlotMenuItem_Click(object sender, EventArgs e)
		{
			AddReportSlot(typeof(InlineReportSlot));
		}

		private void urlReportSlotMenuItem_Click(object sender, EventArgs e)
		{
			AddReportSlot(typeof(UrlReportSlot));
		}

		private void fileReportSlotMenuItem_Click(object sender, EventArgs e)
		{
			AddReportSlot(typeof(FileReportSlot));
		}

		private void editReportDocumentButton_Click(object sender, EventArgs e)
		{
			// The manager is synchronized first because the designer resolves subreports and data
			// sources through Manager.
			ChangeReportSlot();
			RunDesigner();
		}

		private void RunDesigner()
		{
			if (reportListBox.SelectedIndex == -1)
				return;

			ReportSlot slot = reportCollection[reportListBox.SelectedIndex];
			FileReportSlot fileSlot = slot as FileReportSlot;
			// A file slot with a blank path asks for a template file first; cancelling the dialog
			// returns before anything is loaded.
			if (fileSlot != null && fileSlot.FilePath.Trim() == "")
			{
				using (OpenFileDialog dialog = new OpenFileDialog())
				{
					dialog.CheckFileExists = false;
					dialog.DefaultExt = "rst";
					dialog.FileName = "";
					dialog.Filter = "SharpShooter Reports templates(*.rst)|*.rst|All files(*.*)|*.*";
					dialog.Title = "Open Template";
					if (dialog.ShowDialog() != DialogResult.OK)
						return;
					fileSlot.FilePath = dialog.FileName;
					reportSlotPropertyGrid.Refresh();
				}
			}

			// The report is loaded before the try block, so an error from LoadReport is not caught
			// here.
			Document document = slot.LoadReport();
			splash = new SplashFormHelper(new Splash());
			splash.ShowForm();
			try
			{
				DesignerUtils.LoadPrerequiered();
				using (RibbonDesignerForm form = RibbonDesignerForm.CreateUnlicenseDesignerForm())
				{
					form.ShowDeveloperHelp = true;
					form.Shown += new EventHandler(form_Shown);
					// The new document is written back through the property descriptor rather than
					// directly, so the component model can see the change on a sited slot.
					PropertyDescriptor documentProperty = TypeDescriptor.GetProperties(slot)["Document"];
					form.Designer.DataSourceManager = new CompositeDataSourceManager(Objects, document);
					form.Designer.SubReportsResolver = Manager;
					form.Designer.DataSourceResolver = Manager;
					form.Designer.AttachDocument(slot, document);
					form.WindowState = FormWindowState.Maximized;
					form.ShowDialog();
					// Runs after the modal designer closes and stores whatever document the
					// designer ended up holding.
					documentProperty.SetValue(slot, form.Designer.Document);
				}
			}
			catch (Exception ex)
			{
				// The splash is hidden here too, because the form's Shown event may never have
				// fired.
				FormsHelper.ActivateApplication();
				splash.HideForm();
				FrameworkFormFactory.Factory.ShowMessage(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private static void form_Shown(object sender, EventArgs e)
		{
			FormsHelper.ActivateApplication();
			splash.HideForm();
		}

		private void ChangeReportSlot()
		{
			// Only adds and deletes change membership; property edits act on the same slot
			// objects, so they need no copy.
			if (IsReportSlotCollectionChange || (DeleteReports != null && DeleteReports.Count > 0))
			{
				manager.Reports.Clear();
				foreach (ReportSlot slot in ReportCollection)
				{
					manager.Reports.Add(slot);
				}
			}
		}

		private void reportListBox_DoubleClick(object sender, EventArgs e)
		{
			// A double-click does the same as the Run Designer button.
			ChangeReportSlot();
			RunDesigner();
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposing components also disposes the localization provider created with it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.reportListBox = new System.Windows.Forms.ListBox();
			this.reportSlotPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.addButton = new System.Windows.Forms.Button();
			this.deleteButton = new System.Windows.Forms.Button();
			this.editReportDocumentButton = new System.Windows.Forms.Button();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.fileReportSlotMenuItem = new System.Windows.Forms.MenuItem();
			this.inlineReportSlotMenuItem = new System.Windows.Forms.MenuItem();
			this.urlReportSlotMenuItem = new System.Windows.Forms.MenuItem();
			this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.addButton, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.deleteButton, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.editReportDocumentButton, 2, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(548, 419);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// splitContainer1
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.splitContainer1, 4);
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.splitContainer1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.splitContainer1.Location = new System.Drawing.Point(3, 3);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.reportListBox);
			this.lp.SetLocalization(this.splitContainer1.Panel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.reportSlotPropertyGrid);
			this.lp.SetLocalization(this.splitContainer1.Panel2, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.splitContainer1.Size = new System.Drawing.Size(542, 384);
			this.splitContainer1.SplitterDistance = 219;
			this.splitContainer1.TabIndex = 0;
			// 
			// reportListBox
			// 
			this.reportListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.reportListBox.FormattingEnabled = true;
			this.reportListBox.ItemHeight = 32;
			this.lp.SetLocalization(this.reportListBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.reportListBox.Location = new System.Drawing.Point(0, 0);
			this.reportListBox.Name = "reportListBox";
			this.reportListBox.Size = new System.Drawing.Size(219, 384);
			this.reportListBox.TabIndex = 0;
			this.reportListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.reportListBox_DrawItem);
			this.reportListBox.DoubleClick += new System.EventHandler(this.reportListBox_DoubleClick);
			this.reportListBox.SelectedIndexChanged += new System.EventHandler(this.reportListBox_SelectedIndexChanged);
			// 
			// reportSlotPropertyGrid
			// 
			this.reportSlotPropertyGrid.CommandsVisibleIfAvailable = false;
			this.reportSlotPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.reportSlotPropertyGrid, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.reportSlotPropertyGrid.Location = new System.Drawing.Point(0, 0);
			this.reportSlotPropertyGrid.Name = "reportSlotPropertyGrid";
			this.reportSlotPropertyGrid.Size = new System.Drawing.Size(319, 384);
			this.reportSlotPropertyGrid.TabIndex = 0;
			this.reportSlotPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.reportSlotPropertyGrid_PropertyValueChanged);
			// 
			// addButton
			// 
			this.lp.SetLocalization(this.addButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
				new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Add", "Text", "&Add")}));
			this.addButton.Location = new System.Drawing.Point(3, 393);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(75, 23);
			this.addButton.TabIndex = 1;
			this.addButton.Text = "&Add";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// deleteButton
			// 
			this.lp.SetLocalization(this.deleteButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
				new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Delete", "Text", "&Delete")}));
			this.deleteButton.Location = new System.Drawing.Point(84, 393);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(75, 23);
			this.deleteButton.TabIndex = 2;
			this.deleteButton.Text = "&Delete";
			this.deleteButton.UseVisualStyleBackColor = true;
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// editReportDocumentButton
			// 
			this.editReportDocumentButton.AutoSize = true;
			this.editReportDocumentButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.lp.SetLocalization(this.editReportDocumentButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
				new GarteTo.Framework.Localization.LocalizationBind("Reporting.Components.Design.ReportManagerEditor", "RunDesigner", "Text", "Run Designer")}));
			this.editReportDocumentButton.Location = new System.Drawing.Point(165, 393);
			this.editReportDocumentButton.MinimumSize = new System.Drawing.Size(75, 23);
			this.editReportDocumentButton.Name = "editReportDocumentButton";
			this.editReportDocumentButton.Size = new System.Drawing.Size(82, 23);
			this.editReportDocumentButton.TabIndex = 3;
			this.editReportDocumentButton.Text = "Run Designer";
			this.editReportDocumentButton.UseVisualStyleBackColor = true;
			this.editReportDocumentButton.Click += new System.EventHandler(this.editReportDocumentButton_Click);
			// 
			// contextMenu1
			// 
			this.lp.SetLocalization(this.contextMenu1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.fileReportSlotMenuItem,
				this.inlineReportSlotMenuItem,
				this.urlReportSlotMenuItem});
			// 
			// fileReportSlotMenuItem
			// 
			this.fileReportSlotMenuItem.Index = 0;
			this.lp.SetLocalization(this.fileReportSlotMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.fileReportSlotMenuItem.Text = "FileReportSlot";
			this.fileReportSlotMenuItem.Click += new System.EventHandler(this.fileReportSlotMenuItem_Click);
			// 
			// inlineReportSlotMenuItem
			// 
			this.inlineReportSlotMenuItem.Index = 1;
			this.lp.SetLocalization(this.inlineReportSlotMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.inlineReportSlotMenuItem.Text = "InlineReportSlot";
			this.inlineReportSlotMenuItem.Click += new System.EventHandler(this.inlineReportSlotMenuItem_Click);
			// 
			// urlReportSlotMenuItem
			// 
			this.urlReportSlotMenuItem.Index = 2;
			this.lp.SetLocalization(this.urlReportSlotMenuItem, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.urlReportSlotMenuItem.Text = "UrlReportSlot";
			this.urlReportSlotMenuItem.Click += new System.EventHandler(this.urlReportSlotMenuItem_Click);
			// 
			// ReportSlotCollectionEditorControl
			// 
			this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.Name = "ReportSlotCollectionEditorControl";
			this.Size = new System.Drawing.Size(548, 419);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
