using System;
using System.Collections.Generic;

// Disable warnings so that StyleCop will shut up about variable constructor
// more trouble than its worth to put every variable on its own line
#pragma warning disable 610
#pragma warning disable 169

namespace SecurityInterfacer
{
	public partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Panel panel6;
			System.Windows.Forms.Panel panel3;
			System.Windows.Forms.GroupBox gbxFileType;
			System.Windows.Forms.Label label20;
			System.Windows.Forms.Label label21;
			System.Windows.Forms.Label label22;
			System.Windows.Forms.Label label23;
			System.Windows.Forms.Label label24;
			System.Windows.Forms.Label label25;
			System.Windows.Forms.Label label26;
			System.Windows.Forms.Label label27;
			System.Windows.Forms.Label label28;
			System.Windows.Forms.Label label29;
			System.Windows.Forms.Label label30;
			System.Windows.Forms.Label label31;
			System.Windows.Forms.Label label32;
			System.Windows.Forms.Label label33;
			System.Windows.Forms.Label label34;
			System.Windows.Forms.Label label35;
			System.Windows.Forms.Label label1;
			System.Windows.Forms.Label label16;
			System.Windows.Forms.Label label15;
			System.Windows.Forms.Label label14;
			System.Windows.Forms.Label label13;
			System.Windows.Forms.Label label12;
			System.Windows.Forms.Label label11;
			System.Windows.Forms.Label label10;
			System.Windows.Forms.Label label9;
			System.Windows.Forms.Label label8;
			System.Windows.Forms.Label label7;
			System.Windows.Forms.Label label6;
			System.Windows.Forms.Label label5;
			System.Windows.Forms.Label label4;
			System.Windows.Forms.Label label3;
			System.Windows.Forms.Label label2;
			System.Windows.Forms.ToolStripButton newToolStripButton;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			System.Windows.Forms.ToolStripButton openToolStripButton;
			System.Windows.Forms.ToolStripButton saveToolStripButton;
			System.Windows.Forms.ToolStripButton saveAsToolStripButton;
			System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
			System.Windows.Forms.ToolStripButton previewReportToolStripButton;
			System.Windows.Forms.ToolStripButton printToolStripButton;
			System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
			System.Windows.Forms.ToolStripButton aboutToolStripButton;
			System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
			System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
			System.Windows.Forms.ToolStripMenuItem importCardsIntoJobFileToolStripMenuItem;
			System.Windows.Forms.ToolStripSeparator toolStripSeparator;
			System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
			System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
			System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
			System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
			System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
			System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
			System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
			System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
			System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
			System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
			System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
			System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
			this.ElevatorFileGridView = new System.Windows.Forms.DataGridView();
			this.UserCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BatchNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CardNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FloorAccess = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CodeType = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.JobFileGridView = new System.Windows.Forms.DataGridView();
			this.JUserCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.JBatchNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.JCardNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.JFloorAccess = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.JCodeType = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.JUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.InEFile = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.rdbElevatorFile = new System.Windows.Forms.RadioButton();
			this.rdbJobFile = new System.Windows.Forms.RadioButton();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnInsertNew = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.gbxNumberOfBoards = new System.Windows.Forms.GroupBox();
			this.rdbOne = new System.Windows.Forms.RadioButton();
			this.rdbTwo = new System.Windows.Forms.RadioButton();
			this.lblError = new System.Windows.Forms.Label();
			this.cbxAddress = new System.Windows.Forms.ComboBox();
			this.btnChangeMaster = new System.Windows.Forms.Button();
			this.lblAddress = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.txtMasterCode = new System.Windows.Forms.TextBox();
			this.lblMCode = new System.Windows.Forms.Label();
			this.btnRead = new System.Windows.Forms.Button();
			this.btnWrite = new System.Windows.Forms.Button();
			this.cbxPort = new System.Windows.Forms.ComboBox();
			this.printCardInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printCardInformationNoFloorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printNoCardNumbersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.previewCardInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.previewCardInformationNoFloorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.previewNoCardNumbersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.advancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.firstBoardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.secondBoardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.simulateHandheldDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editJobFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteSelectedCodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabMAndC = new System.Windows.Forms.TabPage();
			this.tabRFMapping = new System.Windows.Forms.TabPage();
			this.gbxRelayToFloors2 = new System.Windows.Forms.GroupBox();
			this.txtRelay20 = new System.Windows.Forms.TextBox();
			this.txtRelay21 = new System.Windows.Forms.TextBox();
			this.txtRelay22 = new System.Windows.Forms.TextBox();
			this.txtRelay23 = new System.Windows.Forms.TextBox();
			this.txtRelay24 = new System.Windows.Forms.TextBox();
			this.txtRelay27 = new System.Windows.Forms.TextBox();
			this.txtRelay28 = new System.Windows.Forms.TextBox();
			this.txtRelay29 = new System.Windows.Forms.TextBox();
			this.txtRelay31 = new System.Windows.Forms.TextBox();
			this.txtRelay32 = new System.Windows.Forms.TextBox();
			this.txtRelay30 = new System.Windows.Forms.TextBox();
			this.txtRelay26 = new System.Windows.Forms.TextBox();
			this.txtRelay25 = new System.Windows.Forms.TextBox();
			this.txtRelay19 = new System.Windows.Forms.TextBox();
			this.txtRelay18 = new System.Windows.Forms.TextBox();
			this.txtRelay17 = new System.Windows.Forms.TextBox();
			this.gbxRelayToFloors = new System.Windows.Forms.GroupBox();
			this.txtRelay1 = new System.Windows.Forms.TextBox();
			this.txtRelay4 = new System.Windows.Forms.TextBox();
			this.txtRelay5 = new System.Windows.Forms.TextBox();
			this.txtRelay6 = new System.Windows.Forms.TextBox();
			this.txtRelay7 = new System.Windows.Forms.TextBox();
			this.txtRelay8 = new System.Windows.Forms.TextBox();
			this.txtRelay11 = new System.Windows.Forms.TextBox();
			this.txtRelay12 = new System.Windows.Forms.TextBox();
			this.txtRelay13 = new System.Windows.Forms.TextBox();
			this.txtRelay15 = new System.Windows.Forms.TextBox();
			this.txtRelay16 = new System.Windows.Forms.TextBox();
			this.txtRelay14 = new System.Windows.Forms.TextBox();
			this.txtRelay10 = new System.Windows.Forms.TextBox();
			this.txtRelay9 = new System.Windows.Forms.TextBox();
			this.txtRelay3 = new System.Windows.Forms.TextBox();
			this.txtRelay2 = new System.Windows.Forms.TextBox();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.cbxReportType = new System.Windows.Forms.ToolStripComboBox();
			this.reportManager = new GarteTo.Reporting.Components.ReportManager(this.components);
			this.CardInfo = new GarteTo.Reporting.Components.InlineReportSlot(this.components);
			this.CardInfoNoFloors = new GarteTo.Reporting.Components.InlineReportSlot(this.components);
			this.UserCodeandFloorAccess = new GarteTo.Reporting.Components.InlineReportSlot(this.components);
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			panel6 = new System.Windows.Forms.Panel();
			panel3 = new System.Windows.Forms.Panel();
			gbxFileType = new System.Windows.Forms.GroupBox();
			label20 = new System.Windows.Forms.Label();
			label21 = new System.Windows.Forms.Label();
			label22 = new System.Windows.Forms.Label();
			label23 = new System.Windows.Forms.Label();
			label24 = new System.Windows.Forms.Label();
			label25 = new System.Windows.Forms.Label();
			label26 = new System.Windows.Forms.Label();
			label27 = new System.Windows.Forms.Label();
			label28 = new System.Windows.Forms.Label();
			label29 = new System.Windows.Forms.Label();
			label30 = new System.Windows.Forms.Label();
			label31 = new System.Windows.Forms.Label();
			label32 = new System.Windows.Forms.Label();
			label33 = new System.Windows.Forms.Label();
			label34 = new System.Windows.Forms.Label();
			label35 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			label16 = new System.Windows.Forms.Label();
			label15 = new System.Windows.Forms.Label();
			label14 = new System.Windows.Forms.Label();
			label13 = new System.Windows.Forms.Label();
			label12 = new System.Windows.Forms.Label();
			label11 = new System.Windows.Forms.Label();
			label10 = new System.Windows.Forms.Label();
			label9 = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			newToolStripButton = new System.Windows.Forms.ToolStripButton();
			openToolStripButton = new System.Windows.Forms.ToolStripButton();
			saveToolStripButton = new System.Windows.Forms.ToolStripButton();
			saveAsToolStripButton = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			previewReportToolStripButton = new System.Windows.Forms.ToolStripButton();
			printToolStripButton = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			aboutToolStripButton = new System.Windows.Forms.ToolStripButton();
			newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			importCardsIntoJobFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			panel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ElevatorFileGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.JobFileGridView)).BeginInit();
			panel3.SuspendLayout();
			gbxFileType.SuspendLayout();
			this.gbxNumberOfBoards.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabMAndC.SuspendLayout();
			this.tabRFMapping.SuspendLayout();
			this.gbxRelayToFloors2.SuspendLayout();
			this.gbxRelayToFloors.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			#region Files
			#region panel6
			panel6.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			panel6.Controls.Add(this.ElevatorFileGridView);
			panel6.Controls.Add(this.JobFileGridView);
			panel6.Location = new System.Drawing.Point(0, 118);
			panel6.Name = "panel6";
			panel6.Size = new System.Drawing.Size(563, 280);
			panel6.TabIndex = 3;
			#endregion

			#region ElevatorFileGridView
			this.ElevatorFileGridView.AllowUserToAddRows = false;
			this.ElevatorFileGridView.AllowUserToDeleteRows = false;
			this.ElevatorFileGridView.AllowUserToResizeColumns = false;
			this.ElevatorFileGridView.AllowUserToResizeRows = false;
			this.ElevatorFileGridView.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.ElevatorFileGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.ElevatorFileGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.ElevatorFileGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.ElevatorFileGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.UserCode,
			this.BatchNumber,
			this.CardNumber,
			this.FloorAccess,
			this.CodeType,
			this.UserName});
			this.ElevatorFileGridView.Location = new System.Drawing.Point(2, 1);
			this.ElevatorFileGridView.Name = "ElevatorFileGridView";
			this.ElevatorFileGridView.RowHeadersVisible = false;
			this.ElevatorFileGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.ElevatorFileGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.ElevatorFileGridView.Size = new System.Drawing.Size(561, 277);
			this.ElevatorFileGridView.TabIndex = 0;
			this.ElevatorFileGridView.TabStop = false;
			this.ElevatorFileGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_CellBeginEdit);
			this.ElevatorFileGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseClick);
			this.ElevatorFileGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
			this.ElevatorFileGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView_EditingControlShowing);
			this.ElevatorFileGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
			// 
			// UserCode
			// 
			this.UserCode.HeaderText = "Code";
			this.UserCode.MaxInputLength = 6;
			this.UserCode.Name = "UserCode";
			this.UserCode.Width = 57;
			// 
			// BatchNumber
			// 
			this.BatchNumber.HeaderText = "Batch Number";
			this.BatchNumber.MaxInputLength = 20;
			this.BatchNumber.Name = "BatchNumber";
			this.BatchNumber.Visible = false;
			// 
			// CardNumber
			// 
			this.CardNumber.HeaderText = "Card Number";
			this.CardNumber.MaxInputLength = 6;
			this.CardNumber.Name = "CardNumber";
			this.CardNumber.Width = 94;
			// 
			// FloorAccess
			// 
			this.FloorAccess.HeaderText = "Floor Access";
			this.FloorAccess.MaxInputLength = 200;
			this.FloorAccess.Name = "FloorAccess";
			this.FloorAccess.Width = 93;
			// 
			// CodeType
			// 
			this.CodeType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
			this.CodeType.HeaderText = "Code Type";
			this.CodeType.Items.AddRange(new object[] {
			"Supervisor",
			"User"});
			this.CodeType.MaxDropDownItems = 2;
			this.CodeType.Name = "CodeType";
			this.CodeType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.CodeType.Width = 84;
			// 
			// UserName
			// 
			this.UserName.HeaderText = "User Name";
			this.UserName.MaxInputLength = 35;
			this.UserName.Name = "UserName";
			this.UserName.Width = 85;
			#endregion

			#region JobFileGridView
			this.JobFileGridView.AllowUserToAddRows = false;
			this.JobFileGridView.AllowUserToDeleteRows = false;
			this.JobFileGridView.AllowUserToResizeColumns = false;
			this.JobFileGridView.AllowUserToResizeRows = false;
			this.JobFileGridView.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.JobFileGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.JobFileGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.JobFileGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.JobFileGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.JUserCode,
			this.JBatchNumber,
			this.JCardNumber,
			this.JFloorAccess,
			this.JCodeType,
			this.JUserName,
			this.InEFile});
			this.JobFileGridView.Location = new System.Drawing.Point(2, 1);
			this.JobFileGridView.Name = "JobFileGridView";
			this.JobFileGridView.RowHeadersVisible = false;
			this.JobFileGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.JobFileGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.JobFileGridView.Size = new System.Drawing.Size(561, 277);
			this.JobFileGridView.TabIndex = 2;
			this.JobFileGridView.TabStop = false;
			this.JobFileGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.JobFileGridView_ColumnHeaderMouseClick);
			// 
			// JUserCode
			// 
			this.JUserCode.HeaderText = "Code";
			this.JUserCode.MaxInputLength = 6;
			this.JUserCode.Name = "JUserCode";
			this.JUserCode.ReadOnly = true;
			this.JUserCode.Width = 57;
			// 
			// JBatchNumber
			// 
			this.JBatchNumber.HeaderText = "Batch Number";
			this.JBatchNumber.MaxInputLength = 20;
			this.JBatchNumber.Name = "JBatchNumber";
			this.JBatchNumber.ReadOnly = true;
			this.JBatchNumber.Visible = false;
			// 
			// JCardNumber
			// 
			this.JCardNumber.HeaderText = "Card Number";
			this.JCardNumber.MaxInputLength = 6;
			this.JCardNumber.Name = "JCardNumber";
			this.JCardNumber.ReadOnly = true;
			this.JCardNumber.Width = 94;
			// 
			// JFloorAccess
			// 
			this.JFloorAccess.HeaderText = "Floor Access";
			this.JFloorAccess.MaxInputLength = 200;
			this.JFloorAccess.Name = "JFloorAccess";
			this.JFloorAccess.ReadOnly = true;
			this.JFloorAccess.Width = 93;
			// 
			// JCodeType
			// 
			this.JCodeType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
			this.JCodeType.HeaderText = "Code Type";
			this.JCodeType.Items.AddRange(new object[] {
			"Supervisor",
			"User"});
			this.JCodeType.MaxDropDownItems = 2;
			this.JCodeType.Name = "JCodeType";
			this.JCodeType.ReadOnly = true;
			this.JCodeType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.JCodeType.Width = 84;
			// 
			// JUserName
			// 
			this.JUserName.HeaderText = "User Name";
			this.JUserName.MaxInputLength = 35;
			this.JUserName.Name = "JUserName";
			this.JUserName.ReadOnly = true;
			this.JUserName.Width = 85;
			// 
			// InEFile
			// 
			this.InEFile.HeaderText = "In Elevator File";
			this.InEFile.Name = "InEFile";
			this.InEFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.InEFile.Width = 102;
			#endregion
			#endregion
			#region Panel One
			#region panel3
			panel3.Controls.Add(gbxFileType);
			panel3.Controls.Add(this.btnDelete);
			panel3.Controls.Add(this.btnInsertNew);
			panel3.Controls.Add(this.progressBar);
			panel3.Controls.Add(this.gbxNumberOfBoards);
			panel3.Controls.Add(this.lblError);
			panel3.Controls.Add(this.cbxAddress);
			panel3.Controls.Add(this.btnChangeMaster);
			panel3.Controls.Add(this.lblAddress);
			panel3.Controls.Add(this.btnCancel);
			panel3.Controls.Add(this.txtMasterCode);
			panel3.Controls.Add(this.lblMCode);
			panel3.Controls.Add(this.btnRead);
			panel3.Controls.Add(this.btnWrite);
			panel3.Controls.Add(this.cbxPort);
			panel3.Location = new System.Drawing.Point(0, 0);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(564, 118);
			panel3.TabIndex = 0;
			#endregion
			#region gbxFileType
			gbxFileType.Controls.Add(this.rdbElevatorFile);
			gbxFileType.Controls.Add(this.rdbJobFile);
			gbxFileType.Location = new System.Drawing.Point(401, 71);
			gbxFileType.Name = "gbxFileType";
			gbxFileType.Size = new System.Drawing.Size(160, 42);
			gbxFileType.TabIndex = 23;
			gbxFileType.TabStop = false;
			gbxFileType.Text = "Choose File Type to View";
			// 
			// rdbElevatorFile
			// 
			this.rdbElevatorFile.AutoSize = true;
			this.rdbElevatorFile.Location = new System.Drawing.Point(6, 19);
			this.rdbElevatorFile.Name = "rdbElevatorFile";
			this.rdbElevatorFile.Size = new System.Drawing.Size(83, 17);
			this.rdbElevatorFile.TabIndex = 21;
			this.rdbElevatorFile.TabStop = true;
			this.rdbElevatorFile.Text = "Elevator File";
			this.rdbElevatorFile.UseVisualStyleBackColor = true;
			this.rdbElevatorFile.CheckedChanged += new System.EventHandler(this.rdbElevatorFile_CheckedChanged);
			// 
			// rdbJobFile
			// 
			this.rdbJobFile.AutoSize = true;
			this.rdbJobFile.Location = new System.Drawing.Point(95, 19);
			this.rdbJobFile.Name = "rdbJobFile";
			this.rdbJobFile.Size = new System.Drawing.Size(61, 17);
			this.rdbJobFile.TabIndex = 22;
			this.rdbJobFile.TabStop = true;
			this.rdbJobFile.Text = "Job File";
			this.rdbJobFile.UseVisualStyleBackColor = true;
			#endregion
			#region btnDelete
			this.btnDelete.Location = new System.Drawing.Point(418, 43);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(127, 23);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Text = "Delete Selected Row";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			#endregion
			#region btnInsertNew
			this.btnInsertNew.Location = new System.Drawing.Point(418, 15);
			this.btnInsertNew.Name = "btnInsertNew";
			this.btnInsertNew.Size = new System.Drawing.Size(127, 23);
			this.btnInsertNew.TabIndex = 0;
			this.btnInsertNew.Text = "Insert New Row";
			this.btnInsertNew.UseVisualStyleBackColor = true;
			this.btnInsertNew.Click += new System.EventHandler(this.btnInsertNew_Click);
			#endregion
			#region progressBar
			this.progressBar.Location = new System.Drawing.Point(6, 83);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(124, 21);
			this.progressBar.TabIndex = 2;
			this.progressBar.Visible = false;
			#endregion
			#region gbxNumberOfBoards
			this.gbxNumberOfBoards.Controls.Add(this.rdbOne);
			this.gbxNumberOfBoards.Controls.Add(this.rdbTwo);
			this.gbxNumberOfBoards.Location = new System.Drawing.Point(6, 6);
			this.gbxNumberOfBoards.Name = "gbxNumberOfBoards";
			this.gbxNumberOfBoards.Size = new System.Drawing.Size(106, 52);
			this.gbxNumberOfBoards.TabIndex = 0;
			this.gbxNumberOfBoards.TabStop = false;
			this.gbxNumberOfBoards.Text = "Mode Type";
			// 
			// rdbOne
			// 
			this.rdbOne.AutoSize = true;
			this.rdbOne.Location = new System.Drawing.Point(7, 12);
			this.rdbOne.Name = "rdbOne";
			this.rdbOne.Size = new System.Drawing.Size(84, 17);
			this.rdbOne.TabIndex = 17;
			this.rdbOne.TabStop = true;
			this.rdbOne.Text = "Single Mode";
			this.rdbOne.UseVisualStyleBackColor = true;
			this.rdbOne.CheckedChanged += new System.EventHandler(this.rdbOne_CheckedChanged);
			// 
			// rdbTwo
			// 
			this.rdbTwo.AutoSize = true;
			this.rdbTwo.Location = new System.Drawing.Point(7, 32);
			this.rdbTwo.Name = "rdbTwo";
			this.rdbTwo.Size = new System.Drawing.Size(77, 17);
			this.rdbTwo.TabIndex = 16;
			this.rdbTwo.TabStop = true;
			this.rdbTwo.Text = "Dual Mode";
			this.rdbTwo.UseVisualStyleBackColor = true;
			#endregion
			#region lblError
			this.lblError.Location = new System.Drawing.Point(6, 61);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(179, 51);
			this.lblError.TabIndex = 5;
			this.lblError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			#endregion
			#region cbxAddress
			this.cbxAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxAddress.FormattingEnabled = true;
			this.cbxAddress.Items.AddRange(new object[] {
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9",
			"10",
			"11",
			"12",
			"13",
			"14",
			"15",
			"16"});
			this.cbxAddress.Location = new System.Drawing.Point(118, 37);
			this.cbxAddress.Name = "cbxAddress";
			this.cbxAddress.Size = new System.Drawing.Size(67, 21);
			this.cbxAddress.TabIndex = 1;
			this.cbxAddress.SelectedIndexChanged += new System.EventHandler(this.cbxAddress_SelectedIndexChanged);
			#endregion
			#region btnChangeMaster
			this.btnChangeMaster.Location = new System.Drawing.Point(191, 70);
			this.btnChangeMaster.Name = "btnChangeMaster";
			this.btnChangeMaster.Size = new System.Drawing.Size(106, 42);
			this.btnChangeMaster.TabIndex = 16;
			this.btnChangeMaster.Text = "Change Master Code";
			this.btnChangeMaster.UseVisualStyleBackColor = true;
			this.btnChangeMaster.Click += new System.EventHandler(this.btnChangeMaster_Click);
			#endregion
			#region lblAddress
			this.lblAddress.AutoSize = true;
			this.lblAddress.Location = new System.Drawing.Point(129, 18);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(45, 13);
			this.lblAddress.TabIndex = 20;
			this.lblAddress.Text = "Address";
			#endregion
			#region btnCancel
			this.btnCancel.Location = new System.Drawing.Point(313, 32);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(82, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Visible = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			#endregion
			#region txtMasterCode
			this.txtMasterCode.Location = new System.Drawing.Point(212, 37);
			this.txtMasterCode.MaxLength = 6;
			this.txtMasterCode.Name = "txtMasterCode";
			this.txtMasterCode.Size = new System.Drawing.Size(67, 20);
			this.txtMasterCode.TabIndex = 3;
			this.txtMasterCode.Validating += new System.ComponentModel.CancelEventHandler(this.txtMasterCode_Validating);
			#endregion
			#region lblMCode
			this.lblMCode.AutoSize = true;
			this.lblMCode.Location = new System.Drawing.Point(212, 18);
			this.lblMCode.Name = "lblMCode";
			this.lblMCode.Size = new System.Drawing.Size(67, 13);
			this.lblMCode.TabIndex = 4;
			this.lblMCode.Text = "Master Code";
			#endregion
			#region btnRead
			this.btnRead.Location = new System.Drawing.Point(313, 21);
			this.btnRead.Name = "btnRead";
			this.btnRead.Size = new System.Drawing.Size(82, 23);
			this.btnRead.TabIndex = 5;
			this.btnRead.Text = "Read";
			this.btnRead.UseVisualStyleBackColor = true;
			this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
			#endregion
			#region btnWrite
			this.btnWrite.Location = new System.Drawing.Point(313, 51);
			this.btnWrite.Name = "btnWrite";
			this.btnWrite.Size = new System.Drawing.Size(82, 23);
			this.btnWrite.TabIndex = 6;
			this.btnWrite.Text = "Write";
			this.btnWrite.UseVisualStyleBackColor = true;
			this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
			#endregion
			#region cbxPort
			this.cbxPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxPort.FormattingEnabled = true;
			this.cbxPort.Location = new System.Drawing.Point(303, 83);
			this.cbxPort.Name = "cbxPort";
			this.cbxPort.Size = new System.Drawing.Size(92, 21);
			this.cbxPort.TabIndex = 7;
			this.cbxPort.SelectedIndexChanged += new System.EventHandler(this.cbxPort_SelectedIndexChanged);
			#endregion
			#endregion
			#region Panel Two
			#region label20
			label20.AutoSize = true;
			label20.Location = new System.Drawing.Point(134, 353);
			label20.Name = "label20";
			label20.Size = new System.Drawing.Size(52, 13);
			label20.TabIndex = 30;
			label20.Text = "Relay 16:";
			#endregion
			#region label21
			label21.AutoSize = true;
			label21.Location = new System.Drawing.Point(134, 307);
			label21.Name = "label21";
			label21.Size = new System.Drawing.Size(52, 13);
			label21.TabIndex = 30;
			label21.Text = "Relay 15:";
			#endregion
			#region label22
			label22.AutoSize = true;
			label22.Location = new System.Drawing.Point(134, 261);
			label22.Name = "label22";
			label22.Size = new System.Drawing.Size(52, 13);
			label22.TabIndex = 29;
			label22.Text = "Relay 14:";
			#endregion
			#region label23
			label23.AutoSize = true;
			label23.Location = new System.Drawing.Point(134, 215);
			label23.Name = "label23";
			label23.Size = new System.Drawing.Size(52, 13);
			label23.TabIndex = 28;
			label23.Text = "Relay 13:";
			#endregion
			#region label24
			label24.AutoSize = true;
			label24.Location = new System.Drawing.Point(134, 169);
			label24.Name = "label24";
			label24.Size = new System.Drawing.Size(52, 13);
			label24.TabIndex = 27;
			label24.Text = "Relay 12:";
			#endregion
			#region label25
			label25.AutoSize = true;
			label25.Location = new System.Drawing.Point(134, 123);
			label25.Name = "label25";
			label25.Size = new System.Drawing.Size(52, 13);
			label25.TabIndex = 26;
			label25.Text = "Relay 11:";
			#endregion
			#region label26
			label26.AutoSize = true;
			label26.Location = new System.Drawing.Point(134, 77);
			label26.Name = "label26";
			label26.Size = new System.Drawing.Size(52, 13);
			label26.TabIndex = 25;
			label26.Text = "Relay 10:";
			#endregion
			#region label27
			label27.AutoSize = true;
			label27.Location = new System.Drawing.Point(134, 31);
			label27.Name = "label27";
			label27.Size = new System.Drawing.Size(46, 13);
			label27.TabIndex = 24;
			label27.Text = "Relay 9:";
			#endregion
			#region label28
			label28.AutoSize = true;
			label28.Location = new System.Drawing.Point(6, 353);
			label28.Name = "label28";
			label28.Size = new System.Drawing.Size(46, 13);
			label28.TabIndex = 23;
			label28.Text = "Relay 8:";
			#endregion
			#region label29
			label29.AutoSize = true;
			label29.Location = new System.Drawing.Point(6, 307);
			label29.Name = "label29";
			label29.Size = new System.Drawing.Size(46, 13);
			label29.TabIndex = 22;
			label29.Text = "Relay 7:";
			#endregion
			#region label30
			label30.AutoSize = true;
			label30.Location = new System.Drawing.Point(6, 261);
			label30.Name = "label30";
			label30.Size = new System.Drawing.Size(46, 13);
			label30.TabIndex = 21;
			label30.Text = "Relay 6:";
			#endregion
			#region label31
			label31.AutoSize = true;
			label31.Location = new System.Drawing.Point(6, 215);
			label31.Name = "label31";
			label31.Size = new System.Drawing.Size(46, 13);
			label31.TabIndex = 20;
			label31.Text = "Relay 5:";
			#endregion
			#region label32
			label32.AutoSize = true;
			label32.Location = new System.Drawing.Point(6, 169);
			label32.Name = "label32";
			label32.Size = new System.Drawing.Size(46, 13);
			label32.TabIndex = 19;
			label32.Text = "Relay 4:";
			#endregion
			#region label33
			label33.AutoSize = true;
			label33.Location = new System.Drawing.Point(6, 123);
			label33.Name = "label33";
			label33.Size = new System.Drawing.Size(46, 13);
			label33.TabIndex = 18;
			label33.Text = "Relay 3:";
			#endregion
			#region label34
			label34.AutoSize = true;
			label34.Location = new System.Drawing.Point(6, 77);
			label34.Name = "label34";
			label34.Size = new System.Drawing.Size(46, 13);
			label34.TabIndex = 17;
			label34.Text = "Relay 2:";
			#endregion
			#region label35
			label35.AutoSize = true;
			label35.Location = new System.Drawing.Point(6, 31);
			label35.Name = "label35";
			label35.Size = new System.Drawing.Size(46, 13);
			label35.TabIndex = 16;
			label35.Text = "Relay 1:";
			#endregion
			#region label1
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(6, 31);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(46, 13);
			label1.TabIndex = 16;
			label1.Text = "Relay 1:";
			#endregion
			#region label16
			label16.AutoSize = true;
			label16.Location = new System.Drawing.Point(134, 353);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(52, 13);
			label16.TabIndex = 31;
			label16.Text = "Relay 16:";
			#endregion
			#region label15
			label15.AutoSize = true;
			label15.Location = new System.Drawing.Point(134, 307);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(52, 13);
			label15.TabIndex = 30;
			label15.Text = "Relay 15:";
			#endregion
			#region label14
			label14.AutoSize = true;
			label14.Location = new System.Drawing.Point(134, 261);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(52, 13);
			label14.TabIndex = 29;
			label14.Text = "Relay 14:";
			#endregion
			#region label13
			label13.AutoSize = true;
			label13.Location = new System.Drawing.Point(134, 215);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(52, 13);
			label13.TabIndex = 28;
			label13.Text = "Relay 13:";
			#endregion
			#region label12
			label12.AutoSize = true;
			label12.Location = new System.Drawing.Point(134, 169);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(52, 13);
			label12.TabIndex = 27;
			label12.Text = "Relay 12:";
			#endregion
			#region label11
			label11.AutoSize = true;
			label11.Location = new System.Drawing.Point(134, 123);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(52, 13);
			label11.TabIndex = 26;
			label11.Text = "Relay 11:";
			#endregion
			#region label10
			label10.AutoSize = true;
			label10.Location = new System.Drawing.Point(134, 77);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(52, 13);
			label10.TabIndex = 25;
			label10.Text = "Relay 10:";
			#endregion
			#region label9
			label9.AutoSize = true;
			label9.Location = new System.Drawing.Point(134, 30);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(46, 13);
			label9.TabIndex = 24;
			label9.Text = "Relay 9:";
			#endregion
			#region label8
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(6, 353);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(46, 13);
			label8.TabIndex = 23;
			label8.Text = "Relay 8:";
			#endregion
			#region label7
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(6, 307);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(46, 13);
			label7.TabIndex = 22;
			label7.Text = "Relay 7:";
			#endregion
			#region label6
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(6, 261);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(46, 13);
			label6.TabIndex = 21;
			label6.Text = "Relay 6:";
			#endregion
			#region label5
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(6, 215);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(46, 13);
			label5.TabIndex = 20;
			label5.Text = "Relay 5:";
			#endregion
			#region label4
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(6, 169);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(46, 13);
			label4.TabIndex = 19;
			label4.Text = "Relay 4:";
			#endregion
			#region label3
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(6, 123);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(46, 13);
			label3.TabIndex = 18;
			label3.Text = "Relay 3:";
			#endregion
			#region label2
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(6, 77);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(46, 13);
			label2.TabIndex = 17;
			label2.Text = "Relay 2:";
			#endregion
			#region newToolStripButton
			newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			newToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripButton.Image")));
			newToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			newToolStripButton.Name = "newToolStripButton";
			newToolStripButton.Size = new System.Drawing.Size(23, 22);
			newToolStripButton.Text = "&New";
			newToolStripButton.Click += new System.EventHandler(this.newToolStripButton_Click);
			#endregion
			#region openToolStripButton
			openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
			openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			openToolStripButton.Name = "openToolStripButton";
			openToolStripButton.Size = new System.Drawing.Size(23, 22);
			openToolStripButton.Text = "&Open";
			openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
			#endregion
			#region saveToolStripButton
			saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
			saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			saveToolStripButton.Name = "saveToolStripButton";
			saveToolStripButton.Size = new System.Drawing.Size(23, 22);
			saveToolStripButton.Text = "&Save";
			saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
			#endregion
			#region saveAsToolStripButton
			saveAsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			saveAsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveAsToolStripButton.Image")));
			saveAsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			saveAsToolStripButton.Name = "saveAsToolStripButton";
			saveAsToolStripButton.Size = new System.Drawing.Size(23, 22);
			saveAsToolStripButton.Text = "Save As";
			saveAsToolStripButton.ToolTipText = "Save As";
			saveAsToolStripButton.Click += new System.EventHandler(this.saveAsToolStripButton_Click);
			#endregion
			#region toolStripSeparator1
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			#endregion
			#region previewReportToolStripButton
			previewReportToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			previewReportToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("previewReportToolStripButton.Image")));
			previewReportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			previewReportToolStripButton.Name = "previewReportToolStripButton";
			previewReportToolStripButton.Size = new System.Drawing.Size(23, 22);
			previewReportToolStripButton.Text = "Preview Report";
			previewReportToolStripButton.ToolTipText = "Preview Report";
			previewReportToolStripButton.Click += new System.EventHandler(this.previewReportToolStripButton_Click);
			#endregion
			#region printToolStripButton
			printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			printToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripButton.Image")));
			printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			printToolStripButton.Name = "printToolStripButton";
			printToolStripButton.Size = new System.Drawing.Size(23, 22);
			printToolStripButton.Text = "&Print Report";
			printToolStripButton.ToolTipText = "Print Report";
			printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
			#endregion
			#region toolStripSeparator2
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			#endregion
			#region aboutToolStripButton
			aboutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			aboutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripButton.Image")));
			aboutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			aboutToolStripButton.Name = "aboutToolStripButton";
			aboutToolStripButton.Size = new System.Drawing.Size(23, 22);
			aboutToolStripButton.Text = "About";
			aboutToolStripButton.Click += new System.EventHandler(this.aboutToolStripButton_Click);
			#endregion
			#region newToolStripMenuItem
			newToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripMenuItem.Image")));
			newToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			newToolStripMenuItem.Name = "newToolStripMenuItem";
			newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			newToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			newToolStripMenuItem.Text = "&New";
			newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripButton_Click);
			#endregion
			#region openToolStripMenuItem
			openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
			openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			openToolStripMenuItem.Name = "openToolStripMenuItem";
			openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			openToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			openToolStripMenuItem.Text = "&Open";
			openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripButton_Click);
			#endregion
			#region importCardsIntoJobFileToolStripMenuItem
			importCardsIntoJobFileToolStripMenuItem.Name = "importCardsIntoJobFileToolStripMenuItem";
			importCardsIntoJobFileToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			importCardsIntoJobFileToolStripMenuItem.Text = "&Import Cards into Job File...";
			importCardsIntoJobFileToolStripMenuItem.Click += new System.EventHandler(this.importCardsIntoJobFileToolStripMenuItem_Click);
			#endregion
			#region toolStripSeparator
			toolStripSeparator.Name = "toolStripSeparator";
			toolStripSeparator.Size = new System.Drawing.Size(215, 6);
			#endregion
			#region saveToolStripMenuItem
			saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
			saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			saveToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			saveToolStripMenuItem.Text = "&Save";
			saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripButton_Click);
			#endregion
			#region saveAsToolStripMenuItem
			saveAsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveAsToolStripMenuItem.Image")));
			saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			saveAsToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			saveAsToolStripMenuItem.Text = "Save &As";
			saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripButton_Click);
			#endregion
			#region toolStripSeparator3
			toolStripSeparator3.Name = "toolStripSeparator3";
			toolStripSeparator3.Size = new System.Drawing.Size(215, 6);
			#endregion
			#region printToolStripMenuItem
			printToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			printCardInformationToolStripMenuItem,
			printCardInformationNoFloorsToolStripMenuItem,
			printNoCardNumbersToolStripMenuItem});
			printToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripMenuItem.Image")));
			printToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			printToolStripMenuItem.Name = "printToolStripMenuItem";
			printToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
			printToolStripMenuItem.ShowShortcutKeys = false;
			printToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			printToolStripMenuItem.Text = "&Print Report";
			printToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.printToolStripMenuItem_DropDownItemClicked);
			// 
			// printCardInformationToolStripMenuItem
			// 
			this.printCardInformationToolStripMenuItem.Name = "printCardInformationToolStripMenuItem";
			this.printCardInformationToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
			this.printCardInformationToolStripMenuItem.Text = "Card Information";
			// 
			// printCardInformationNoFloorsToolStripMenuItem
			// 
			this.printCardInformationNoFloorsToolStripMenuItem.Name = "printCardInformationNoFloorsToolStripMenuItem";
			this.printCardInformationNoFloorsToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
			this.printCardInformationNoFloorsToolStripMenuItem.Text = "Card Information - No Floors";
			// 
			// printNoCardNumbersToolStripMenuItem
			// 
			this.printNoCardNumbersToolStripMenuItem.Name = "printNoCardNumbersToolStripMenuItem";
			this.printNoCardNumbersToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
			this.printNoCardNumbersToolStripMenuItem.Text = "User Code and Floor Access";
			#endregion
			#region printPreviewToolStripMenuItem
			printPreviewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			previewCardInformationToolStripMenuItem,
			previewCardInformationNoFloorsToolStripMenuItem,
			previewNoCardNumbersToolStripMenuItem});
			printPreviewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printPreviewToolStripMenuItem.Image")));
			printPreviewToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
			printPreviewToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			printPreviewToolStripMenuItem.Text = "Pre&view Report";
			printPreviewToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.printPreviewToolStripMenuItem_DropDownItemClicked);
			// 
			// previewCardInformationToolStripMenuItem
			// 
			this.previewCardInformationToolStripMenuItem.Name = "previewCardInformationToolStripMenuItem";
			this.previewCardInformationToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
			this.previewCardInformationToolStripMenuItem.Text = "Card Information";
			// 
			// previewCardInformationNoFloorsToolStripMenuItem
			// 
			this.previewCardInformationNoFloorsToolStripMenuItem.Name = "previewCardInformationNoFloorsToolStripMenuItem";
			this.previewCardInformationNoFloorsToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
			this.previewCardInformationNoFloorsToolStripMenuItem.Text = "Card Information - No Floors";
			// 
			// previewNoCardNumbersToolStripMenuItem
			// 
			this.previewNoCardNumbersToolStripMenuItem.Name = "previewNoCardNumbersToolStripMenuItem";
			this.previewNoCardNumbersToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
			this.previewNoCardNumbersToolStripMenuItem.Text = "User Code and Floor Access";
			#endregion
			#region toolStripSeparator4
			toolStripSeparator4.Name = "toolStripSeparator4";
			toolStripSeparator4.Size = new System.Drawing.Size(215, 6);
			#endregion
			#region toolStripSeparator5
			toolStripSeparator5.Name = "toolStripSeparator5";
			toolStripSeparator5.Size = new System.Drawing.Size(215, 6);
			#endregion
			#region exitToolStripMenuItem
			exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			exitToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			exitToolStripMenuItem.Text = "E&xit";
			exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			#endregion
			#region settingsToolStripMenuItem
			settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.advancedToolStripMenuItem,
			optionsToolStripMenuItem,
			this.simulateHandheldDeviceToolStripMenuItem,
			this.editJobFileToolStripMenuItem});
			settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
			settingsToolStripMenuItem.Text = "&Options";
			// 
			// advancedToolStripMenuItem
			// 
			this.advancedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.firstBoardToolStripMenuItem,
			this.secondBoardToolStripMenuItem});
			this.advancedToolStripMenuItem.Name = "advancedToolStripMenuItem";
			this.advancedToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
			this.advancedToolStripMenuItem.Text = "&Advanced...";
			this.advancedToolStripMenuItem.Click += new System.EventHandler(this.advancedToolStripMenuItem_Click);
			// 
			// firstBoardToolStripMenuItem
			// 
			this.firstBoardToolStripMenuItem.Name = "firstBoardToolStripMenuItem";
			this.firstBoardToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.firstBoardToolStripMenuItem.Text = "First Board";
			this.firstBoardToolStripMenuItem.Click += new System.EventHandler(this.firstBoardToolStripMenuItem_Click);
			// 
			// secondBoardToolStripMenuItem
			// 
			this.secondBoardToolStripMenuItem.Name = "secondBoardToolStripMenuItem";
			this.secondBoardToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.secondBoardToolStripMenuItem.Text = "Second Board";
			this.secondBoardToolStripMenuItem.Click += new System.EventHandler(this.secondBoardToolStripMenuItem_Click);
			// 
			// optionsToolStripMenuItem
			// 
			optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			optionsToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
			optionsToolStripMenuItem.Text = "&Choose Job File...";
			optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// simulateHandheldDeviceToolStripMenuItem
			// 
			this.simulateHandheldDeviceToolStripMenuItem.Name = "simulateHandheldDeviceToolStripMenuItem";
			this.simulateHandheldDeviceToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
			this.simulateHandheldDeviceToolStripMenuItem.Text = "Simulate Handheld Device...";
			this.simulateHandheldDeviceToolStripMenuItem.Click += new System.EventHandler(this.simulateHandheldDeviceToolStripMenuItem_Click);
			// 
			// editJobFileToolStripMenuItem
			// 
			this.editJobFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.deleteSelectedCodesToolStripMenuItem});
			this.editJobFileToolStripMenuItem.Name = "editJobFileToolStripMenuItem";
			this.editJobFileToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
			this.editJobFileToolStripMenuItem.Text = "Edit Job File";
			// 
			// deleteSelectedCodesToolStripMenuItem
			// 
			this.deleteSelectedCodesToolStripMenuItem.Name = "deleteSelectedCodesToolStripMenuItem";
			this.deleteSelectedCodesToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
			this.deleteSelectedCodesToolStripMenuItem.Text = "Delete Selected Code(s)";
			this.deleteSelectedCodesToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedCodesToolStripMenuItem_Click);
			#endregion
			#region helpToolStripMenuItem
			helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			aboutToolStripMenuItem});
			helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			helpToolStripMenuItem.Text = "&Help";
			// 
			// aboutToolStripMenuItem
			// 
			aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			aboutToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			aboutToolStripMenuItem.Text = "&About...";
			aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripButton_Click);
			#endregion
			#region tabRFMapping
			#region tabControl1
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.tabControl1.Controls.Add(this.tabMAndC);
			this.tabControl1.Controls.Add(this.tabRFMapping);
			this.tabControl1.Location = new System.Drawing.Point(3, 52);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(571, 424);
			this.tabControl1.TabIndex = 2;
			#endregion

			#region tabMAndC
			this.tabMAndC.Controls.Add(panel6);
			this.tabMAndC.Controls.Add(panel3);
			this.tabMAndC.Location = new System.Drawing.Point(4, 22);
			this.tabMAndC.Name = "tabMAndC";
			this.tabMAndC.Padding = new System.Windows.Forms.Padding(3);
			this.tabMAndC.Size = new System.Drawing.Size(563, 398);
			this.tabMAndC.TabIndex = 0;
			this.tabMAndC.Text = "Codes";
			this.tabMAndC.UseVisualStyleBackColor = true;
			#endregion

			#region tabRFMapping
			this.tabRFMapping.Controls.Add(this.gbxRelayToFloors2);
			this.tabRFMapping.Controls.Add(this.gbxRelayToFloors);
			this.tabRFMapping.Location = new System.Drawing.Point(4, 22);
			this.tabRFMapping.Name = "tabRFMapping";
			this.tabRFMapping.Padding = new System.Windows.Forms.Padding(3);
			this.tabRFMapping.Size = new System.Drawing.Size(563, 398);
			this.tabRFMapping.TabIndex = 1;
			this.tabRFMapping.Text = "Relay To Floor Mapping";
			this.tabRFMapping.UseVisualStyleBackColor = true;
			#endregion

			#region gbxRelayToFloors2
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay20);
			this.gbxRelayToFloors2.Controls.Add(label20);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay21);
			this.gbxRelayToFloors2.Controls.Add(label21);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay22);
			this.gbxRelayToFloors2.Controls.Add(label22);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay23);
			this.gbxRelayToFloors2.Controls.Add(label23);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay24);
			this.gbxRelayToFloors2.Controls.Add(label24);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay27);
			this.gbxRelayToFloors2.Controls.Add(label25);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay28);
			this.gbxRelayToFloors2.Controls.Add(label26);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay29);
			this.gbxRelayToFloors2.Controls.Add(label27);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay31);
			this.gbxRelayToFloors2.Controls.Add(label28);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay32);
			this.gbxRelayToFloors2.Controls.Add(label29);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay30);
			this.gbxRelayToFloors2.Controls.Add(label30);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay26);
			this.gbxRelayToFloors2.Controls.Add(label31);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay25);
			this.gbxRelayToFloors2.Controls.Add(label32);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay19);
			this.gbxRelayToFloors2.Controls.Add(label33);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay18);
			this.gbxRelayToFloors2.Controls.Add(label34);
			this.gbxRelayToFloors2.Controls.Add(this.txtRelay17);
			this.gbxRelayToFloors2.Controls.Add(label35);
			this.gbxRelayToFloors2.Location = new System.Drawing.Point(290, 5);
			this.gbxRelayToFloors2.Name = "gbxRelayToFloors2";
			this.gbxRelayToFloors2.Size = new System.Drawing.Size(264, 388);
			this.gbxRelayToFloors2.TabIndex = 1;
			this.gbxRelayToFloors2.TabStop = false;
			this.gbxRelayToFloors2.Text = "Second Board Relays To Floors Chart";
			this.gbxRelayToFloors2.Visible = false;
			#endregion

			#region txtRelay20
			this.txtRelay20.Location = new System.Drawing.Point(58, 165);
			this.txtRelay20.MaxLength = 3;
			this.txtRelay20.Name = "txtRelay20";
			this.txtRelay20.Size = new System.Drawing.Size(57, 20);
			this.txtRelay20.TabIndex = 3;
			this.txtRelay20.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay20.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay21
			this.txtRelay21.Location = new System.Drawing.Point(58, 211);
			this.txtRelay21.MaxLength = 3;
			this.txtRelay21.Name = "txtRelay21";
			this.txtRelay21.Size = new System.Drawing.Size(57, 20);
			this.txtRelay21.TabIndex = 4;
			this.txtRelay21.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay21.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay22
			this.txtRelay22.Location = new System.Drawing.Point(58, 257);
			this.txtRelay22.MaxLength = 3;
			this.txtRelay22.Name = "txtRelay22";
			this.txtRelay22.Size = new System.Drawing.Size(57, 20);
			this.txtRelay22.TabIndex = 5;
			this.txtRelay22.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay22.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay23
			this.txtRelay23.Location = new System.Drawing.Point(58, 303);
			this.txtRelay23.MaxLength = 3;
			this.txtRelay23.Name = "txtRelay23";
			this.txtRelay23.Size = new System.Drawing.Size(57, 20);
			this.txtRelay23.TabIndex = 6;
			this.txtRelay23.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay23.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay24
			this.txtRelay24.Location = new System.Drawing.Point(58, 349);
			this.txtRelay24.MaxLength = 3;
			this.txtRelay24.Name = "txtRelay24";
			this.txtRelay24.Size = new System.Drawing.Size(57, 20);
			this.txtRelay24.TabIndex = 7;
			this.txtRelay24.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay24.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay27
			this.txtRelay27.Location = new System.Drawing.Point(192, 119);
			this.txtRelay27.MaxLength = 3;
			this.txtRelay27.Name = "txtRelay27";
			this.txtRelay27.Size = new System.Drawing.Size(57, 20);
			this.txtRelay27.TabIndex = 10;
			this.txtRelay27.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay27.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay28
			this.txtRelay28.Location = new System.Drawing.Point(192, 165);
			this.txtRelay28.MaxLength = 3;
			this.txtRelay28.Name = "txtRelay28";
			this.txtRelay28.Size = new System.Drawing.Size(57, 20);
			this.txtRelay28.TabIndex = 11;
			this.txtRelay28.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay28.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay29
			this.txtRelay29.Location = new System.Drawing.Point(192, 211);
			this.txtRelay29.MaxLength = 3;
			this.txtRelay29.Name = "txtRelay29";
			this.txtRelay29.Size = new System.Drawing.Size(57, 20);
			this.txtRelay29.TabIndex = 12;
			this.txtRelay29.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay29.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay31
			this.txtRelay31.Location = new System.Drawing.Point(192, 303);
			this.txtRelay31.MaxLength = 3;
			this.txtRelay31.Name = "txtRelay31";
			this.txtRelay31.Size = new System.Drawing.Size(57, 20);
			this.txtRelay31.TabIndex = 14;
			this.txtRelay31.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay31.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay32
			this.txtRelay32.Location = new System.Drawing.Point(192, 349);
			this.txtRelay32.MaxLength = 3;
			this.txtRelay32.Name = "txtRelay32";
			this.txtRelay32.Size = new System.Drawing.Size(57, 20);
			this.txtRelay32.TabIndex = 15;
			this.txtRelay32.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay32.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay30
			this.txtRelay30.Location = new System.Drawing.Point(192, 257);
			this.txtRelay30.MaxLength = 3;
			this.txtRelay30.Name = "txtRelay30";
			this.txtRelay30.Size = new System.Drawing.Size(57, 20);
			this.txtRelay30.TabIndex = 13;
			this.txtRelay30.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay30.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay26
			this.txtRelay26.Location = new System.Drawing.Point(192, 73);
			this.txtRelay26.MaxLength = 3;
			this.txtRelay26.Name = "txtRelay26";
			this.txtRelay26.Size = new System.Drawing.Size(57, 20);
			this.txtRelay26.TabIndex = 9;
			this.txtRelay26.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay26.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay25
			this.txtRelay25.Location = new System.Drawing.Point(192, 27);
			this.txtRelay25.MaxLength = 3;
			this.txtRelay25.Name = "txtRelay25";
			this.txtRelay25.Size = new System.Drawing.Size(57, 20);
			this.txtRelay25.TabIndex = 8;
			this.txtRelay25.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay25.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay19
			this.txtRelay19.Location = new System.Drawing.Point(58, 119);
			this.txtRelay19.MaxLength = 3;
			this.txtRelay19.Name = "txtRelay19";
			this.txtRelay19.Size = new System.Drawing.Size(57, 20);
			this.txtRelay19.TabIndex = 2;
			this.txtRelay19.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay19.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay18
			this.txtRelay18.Location = new System.Drawing.Point(58, 73);
			this.txtRelay18.MaxLength = 3;
			this.txtRelay18.Name = "txtRelay18";
			this.txtRelay18.Size = new System.Drawing.Size(57, 20);
			this.txtRelay18.TabIndex = 1;
			this.txtRelay18.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay18.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion

			#region txtRelay17
			this.txtRelay17.Location = new System.Drawing.Point(58, 27);
			this.txtRelay17.MaxLength = 3;
			this.txtRelay17.Name = "txtRelay17";
			this.txtRelay17.Size = new System.Drawing.Size(57, 20);
			this.txtRelay17.TabIndex = 0;
			this.txtRelay17.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay17.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region gbxRelayToFloors
			this.gbxRelayToFloors.Controls.Add(this.txtRelay1);
			this.gbxRelayToFloors.Controls.Add(label1);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay4);
			this.gbxRelayToFloors.Controls.Add(label16);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay5);
			this.gbxRelayToFloors.Controls.Add(label15);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay6);
			this.gbxRelayToFloors.Controls.Add(label14);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay7);
			this.gbxRelayToFloors.Controls.Add(label13);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay8);
			this.gbxRelayToFloors.Controls.Add(label12);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay11);
			this.gbxRelayToFloors.Controls.Add(label11);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay12);
			this.gbxRelayToFloors.Controls.Add(label10);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay13);
			this.gbxRelayToFloors.Controls.Add(label9);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay15);
			this.gbxRelayToFloors.Controls.Add(label8);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay16);
			this.gbxRelayToFloors.Controls.Add(label7);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay14);
			this.gbxRelayToFloors.Controls.Add(label6);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay10);
			this.gbxRelayToFloors.Controls.Add(label5);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay9);
			this.gbxRelayToFloors.Controls.Add(label4);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay3);
			this.gbxRelayToFloors.Controls.Add(label3);
			this.gbxRelayToFloors.Controls.Add(this.txtRelay2);
			this.gbxRelayToFloors.Controls.Add(label2);
			this.gbxRelayToFloors.Location = new System.Drawing.Point(9, 5);
			this.gbxRelayToFloors.Name = "gbxRelayToFloors";
			this.gbxRelayToFloors.Size = new System.Drawing.Size(264, 388);
			this.gbxRelayToFloors.TabIndex = 0;
			this.gbxRelayToFloors.TabStop = false;
			this.gbxRelayToFloors.Text = "First Boards Relays To Floors Chart";
			#endregion
			#region txtRelay1
			this.txtRelay1.Location = new System.Drawing.Point(58, 27);
			this.txtRelay1.MaxLength = 3;
			this.txtRelay1.Name = "txtRelay1";
			this.txtRelay1.Size = new System.Drawing.Size(57, 20);
			this.txtRelay1.TabIndex = 0;
			this.txtRelay1.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay1.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay4
			this.txtRelay4.Location = new System.Drawing.Point(58, 165);
			this.txtRelay4.MaxLength = 3;
			this.txtRelay4.Name = "txtRelay4";
			this.txtRelay4.Size = new System.Drawing.Size(57, 20);
			this.txtRelay4.TabIndex = 3;
			this.txtRelay4.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay4.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay5
			this.txtRelay5.Location = new System.Drawing.Point(58, 211);
			this.txtRelay5.MaxLength = 3;
			this.txtRelay5.Name = "txtRelay5";
			this.txtRelay5.Size = new System.Drawing.Size(57, 20);
			this.txtRelay5.TabIndex = 4;
			this.txtRelay5.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay5.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay6
			this.txtRelay6.Location = new System.Drawing.Point(58, 257);
			this.txtRelay6.MaxLength = 3;
			this.txtRelay6.Name = "txtRelay6";
			this.txtRelay6.Size = new System.Drawing.Size(57, 20);
			this.txtRelay6.TabIndex = 5;
			this.txtRelay6.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay6.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay7
			this.txtRelay7.Location = new System.Drawing.Point(58, 303);
			this.txtRelay7.MaxLength = 3;
			this.txtRelay7.Name = "txtRelay7";
			this.txtRelay7.Size = new System.Drawing.Size(57, 20);
			this.txtRelay7.TabIndex = 6;
			this.txtRelay7.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay7.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay8
			this.txtRelay8.Location = new System.Drawing.Point(58, 349);
			this.txtRelay8.MaxLength = 3;
			this.txtRelay8.Name = "txtRelay8";
			this.txtRelay8.Size = new System.Drawing.Size(57, 20);
			this.txtRelay8.TabIndex = 7;
			this.txtRelay8.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay8.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay11
			this.txtRelay11.Location = new System.Drawing.Point(192, 119);
			this.txtRelay11.MaxLength = 3;
			this.txtRelay11.Name = "txtRelay11";
			this.txtRelay11.Size = new System.Drawing.Size(57, 20);
			this.txtRelay11.TabIndex = 10;
			this.txtRelay11.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay11.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay12
			this.txtRelay12.Location = new System.Drawing.Point(192, 165);
			this.txtRelay12.MaxLength = 3;
			this.txtRelay12.Name = "txtRelay12";
			this.txtRelay12.Size = new System.Drawing.Size(57, 20);
			this.txtRelay12.TabIndex = 11;
			this.txtRelay12.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay12.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay13
			this.txtRelay13.Location = new System.Drawing.Point(192, 211);
			this.txtRelay13.MaxLength = 3;
			this.txtRelay13.Name = "txtRelay13";
			this.txtRelay13.Size = new System.Drawing.Size(57, 20);
			this.txtRelay13.TabIndex = 12;
			this.txtRelay13.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay13.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay15
			this.txtRelay15.Location = new System.Drawing.Point(192, 303);
			this.txtRelay15.MaxLength = 3;
			this.txtRelay15.Name = "txtRelay15";
			this.txtRelay15.Size = new System.Drawing.Size(57, 20);
			this.txtRelay15.TabIndex = 14;
			this.txtRelay15.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay15.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay16
			this.txtRelay16.Location = new System.Drawing.Point(192, 349);
			this.txtRelay16.MaxLength = 3;
			this.txtRelay16.Name = "txtRelay16";
			this.txtRelay16.Size = new System.Drawing.Size(57, 20);
			this.txtRelay16.TabIndex = 15;
			this.txtRelay16.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay16.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay14
			this.txtRelay14.Location = new System.Drawing.Point(192, 257);
			this.txtRelay14.MaxLength = 3;
			this.txtRelay14.Name = "txtRelay14";
			this.txtRelay14.Size = new System.Drawing.Size(57, 20);
			this.txtRelay14.TabIndex = 13;
			this.txtRelay14.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay14.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay10
			this.txtRelay10.Location = new System.Drawing.Point(192, 73);
			this.txtRelay10.MaxLength = 3;
			this.txtRelay10.Name = "txtRelay10";
			this.txtRelay10.Size = new System.Drawing.Size(57, 20);
			this.txtRelay10.TabIndex = 9;
			this.txtRelay10.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay10.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay9
			this.txtRelay9.Location = new System.Drawing.Point(192, 26);
			this.txtRelay9.MaxLength = 3;
			this.txtRelay9.Name = "txtRelay9";
			this.txtRelay9.Size = new System.Drawing.Size(57, 20);
			this.txtRelay9.TabIndex = 8;
			this.txtRelay9.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay9.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay3
			this.txtRelay3.Location = new System.Drawing.Point(58, 119);
			this.txtRelay3.MaxLength = 3;
			this.txtRelay3.Name = "txtRelay3";
			this.txtRelay3.Size = new System.Drawing.Size(57, 20);
			this.txtRelay3.TabIndex = 2;
			this.txtRelay3.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay3.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#region txtRelay2
			this.txtRelay2.Location = new System.Drawing.Point(58, 73);
			this.txtRelay2.MaxLength = 3;
			this.txtRelay2.Name = "txtRelay2";
			this.txtRelay2.Size = new System.Drawing.Size(57, 20);
			this.txtRelay2.TabIndex = 1;
			this.txtRelay2.Enter += new System.EventHandler(this.RelayEntered);
			this.txtRelay2.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingRelays);
			#endregion
			#endregion
			#region  Print Files
			#region toolStrip2
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			newToolStripButton,
			openToolStripButton,
			saveToolStripButton,
			saveAsToolStripButton,
			toolStripSeparator1,
			this.cbxReportType,
			previewReportToolStripButton,
			printToolStripButton,
			toolStripSeparator2,
			aboutToolStripButton});
			this.toolStrip2.Location = new System.Drawing.Point(0, 24);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(574, 25);
			this.toolStrip2.TabIndex = 1;
			this.toolStrip2.Text = "toolStrip2";
			#endregion
			#region cbxReportType
			this.cbxReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxReportType.Items.AddRange(new object[] {
			"Card Information",
			"Card Information - No Floors",
			"User Code and Floor Access"});
			this.cbxReportType.Name = "cbxReportType";
			this.cbxReportType.Size = new System.Drawing.Size(143, 25);
			this.cbxReportType.ToolTipText = "Report Type";
			#endregion

			#region reportManager
			this.reportManager.DataSources = new GarteTo.Reporting.Components.ObjectPointerCollection(new string[0], new object[0]);
			this.reportManager.Reports.AddRange(new GarteTo.Reporting.Components.ReportSlot[] {
			this.CardInfo,
			this.CardInfoNoFloors,
			this.UserCodeandFloorAccess});
			this.reportManager.StringRegKey = "{REPORTING_LICENSE_KEY}";
			// 
			// CardInfo
			// 
			this.CardInfo.DocumentStream = resources.GetString("CardInfo.DocumentStream");
			this.CardInfo.ReportName = "Card Information Report With Floor Access";
			// 
			// CardInfoNoFloors
			// 
			this.CardInfoNoFloors.DocumentStream = resources.GetString("CardInfoNoFloors.DocumentStream");
			this.CardInfoNoFloors.ReportName = "Card Information Report Without Floor Access";
			// 
			// UserCodeandFloorAccess
			// 
			this.UserCodeandFloorAccess.DocumentStream = resources.GetString("UserCodeandFloorAccess.DocumentStream");
			this.UserCodeandFloorAccess.ReportName = "User Code and Floor Access Report";
			#endregion
			#region menuStrip1
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			settingsToolStripMenuItem,
			helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(574, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			#endregion
			#region fileToolStripMenuItem
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			newToolStripMenuItem,
			openToolStripMenuItem,
			importCardsIntoJobFileToolStripMenuItem,
			toolStripSeparator,
			saveToolStripMenuItem,
			saveAsToolStripMenuItem,
			toolStripSeparator3,
			printPreviewToolStripMenuItem,
			printToolStripMenuItem,
			toolStripSeparator4,
			this.recentFilesToolStripMenuItem,
			toolStripSeparator5,
			exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "&File";
			#endregion
			#region recentFilesToolStripMenuItem
			this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
			this.recentFilesToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			this.recentFilesToolStripMenuItem.Text = "&Recent Files";
			#endregion
			#endregion
			#endregion
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(574, 481);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.tabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(550, 350);
			this.Name = "MainForm";
			this.Text = "New Security Elevator Database - Security Manager";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			panel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ElevatorFileGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.JobFileGridView)).EndInit();
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			gbxFileType.ResumeLayout(false);
			gbxFileType.PerformLayout();
			this.gbxNumberOfBoards.ResumeLayout(false);
			this.gbxNumberOfBoards.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabMAndC.ResumeLayout(false);
			this.tabRFMapping.ResumeLayout(false);
			this.gbxRelayToFloors2.ResumeLayout(false);
			this.gbxRelayToFloors2.PerformLayout();
			this.gbxRelayToFloors.ResumeLayout(false);
			this.gbxRelayToFloors.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnWrite;
		private System.Windows.Forms.Button btnRead;
		private System.Windows.Forms.ComboBox cbxPort;
		private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabMAndC;
		private System.Windows.Forms.TabPage tabRFMapping;
		private System.Windows.Forms.TextBox txtRelay4;
		private System.Windows.Forms.TextBox txtRelay5;
		private System.Windows.Forms.TextBox txtRelay6;
		private System.Windows.Forms.TextBox txtRelay7;
		private System.Windows.Forms.TextBox txtRelay8;
		private System.Windows.Forms.TextBox txtRelay11;
		private System.Windows.Forms.TextBox txtRelay12;
		private System.Windows.Forms.TextBox txtRelay13;
		private System.Windows.Forms.TextBox txtRelay15;
		private System.Windows.Forms.TextBox txtRelay16;
		private System.Windows.Forms.TextBox txtRelay14;
		private System.Windows.Forms.TextBox txtRelay10;
		private System.Windows.Forms.TextBox txtRelay9;
		private System.Windows.Forms.TextBox txtRelay3;
		private System.Windows.Forms.TextBox txtRelay2;
		private System.Windows.Forms.TextBox txtRelay1;
		private System.Windows.Forms.GroupBox gbxRelayToFloors;
		private System.Windows.Forms.TextBox txtMasterCode;
		private System.Windows.Forms.DataGridView ElevatorFileGridView;
		private System.Windows.Forms.Button btnInsertNew;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private GarteTo.Reporting.Components.ReportManager reportManager;
		private GarteTo.Reporting.Components.InlineReportSlot CardInfo;
		private GarteTo.Reporting.Components.InlineReportSlot CardInfoNoFloors;
		private GarteTo.Reporting.Components.InlineReportSlot UserCodeandFloorAccess;
		private System.Windows.Forms.ToolStripComboBox cbxReportType;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printCardInformationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printCardInformationNoFloorsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printNoCardNumbersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem previewCardInformationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem previewCardInformationNoFloorsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem previewNoCardNumbersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem recentFilesToolStripMenuItem;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.GroupBox gbxRelayToFloors2;
		private System.Windows.Forms.TextBox txtRelay20;
		private System.Windows.Forms.TextBox txtRelay21;
		private System.Windows.Forms.TextBox txtRelay22;
		private System.Windows.Forms.TextBox txtRelay23;
		private System.Windows.Forms.TextBox txtRelay24;
		private System.Windows.Forms.TextBox txtRelay27;
		private System.Windows.Forms.TextBox txtRelay28;
		private System.Windows.Forms.TextBox txtRelay29;
		private System.Windows.Forms.TextBox txtRelay31;
		private System.Windows.Forms.TextBox txtRelay32;
		private System.Windows.Forms.TextBox txtRelay30;
		private System.Windows.Forms.TextBox txtRelay26;
		private System.Windows.Forms.TextBox txtRelay25;
		private System.Windows.Forms.TextBox txtRelay19;
		private System.Windows.Forms.TextBox txtRelay18;
		private System.Windows.Forms.TextBox txtRelay17;
		private System.Windows.Forms.RadioButton rdbOne;
		private System.Windows.Forms.RadioButton rdbTwo;
		private System.Windows.Forms.ComboBox cbxAddress;
		private System.Windows.Forms.Button btnChangeMaster;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ToolStripMenuItem firstBoardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem secondBoardToolStripMenuItem;
		private System.Windows.Forms.RadioButton rdbJobFile;
		private System.Windows.Forms.RadioButton rdbElevatorFile;
		private System.Windows.Forms.DataGridView JobFileGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn UserCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn BatchNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn CardNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn FloorAccess;
		private System.Windows.Forms.DataGridViewComboBoxColumn CodeType;
		private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
		private System.Windows.Forms.ToolStripMenuItem deleteSelectedCodesToolStripMenuItem;
		private System.Windows.Forms.DataGridViewTextBoxColumn JUserCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn JBatchNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn JCardNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn JFloorAccess;
		private System.Windows.Forms.DataGridViewComboBoxColumn JCodeType;
		private System.Windows.Forms.DataGridViewTextBoxColumn JUserName;
		private System.Windows.Forms.DataGridViewCheckBoxColumn InEFile;
		private System.Windows.Forms.GroupBox gbxNumberOfBoards;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblMCode;
		private System.Windows.Forms.ToolStripMenuItem advancedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem simulateHandheldDeviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editJobFileToolStripMenuItem;

		private SecurityCommunicator SecurityInterfacer = new SecurityCommunicator();
		private List<string> mruManager = new List<string>();
		private System.Windows.Forms.TextBox[] relayBoxes = new System.Windows.Forms.TextBox[32];
		private string originalValue = string.Empty;
	}
}
