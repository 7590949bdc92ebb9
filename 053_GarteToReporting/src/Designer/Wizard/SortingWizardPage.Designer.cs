namespace GarteTo.Reporting.Designer.Wizard 
{
	partial class SortingWizardPage
	{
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
			if( disposing && (components != null) )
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
			this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.sortingFieldsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.borderPanel = new System.Windows.Forms.Panel();
			this.sortingFieldsDataGridView = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
			this.orderButtonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.moveDownButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.moveUpButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.dataSourceLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.availableFieldsListBox = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
			this.buttonsPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.selectButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.selectAllButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.deselectButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.deselectAllButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.availableLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.sortingFieldsLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.mainLayoutPanel.SuspendLayout();
			this.sortingFieldsLayoutPanel.SuspendLayout();
			this.borderPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sortingFieldsDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.orderButtonPanel)).BeginInit();
			this.orderButtonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).BeginInit();
			this.buttonsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainLayoutPanel
			// 
			this.mainLayoutPanel.AutoSize = true;
			this.mainLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mainLayoutPanel.ColumnCount = 3;
			this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
			this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
			this.mainLayoutPanel.Controls.Add(this.sortingFieldsLayoutPanel, 2, 2);
			this.mainLayoutPanel.Controls.Add(this.dataSourceLabel, 0, 0);
			this.mainLayoutPanel.Controls.Add(this.availableFieldsListBox, 0, 2);
			this.mainLayoutPanel.Controls.Add(this.buttonsPanel, 1, 2);
			this.mainLayoutPanel.Controls.Add(this.availableLabel, 0, 1);
			this.mainLayoutPanel.Controls.Add(this.sortingFieldsLabel, 2, 1);
			this.mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.mainLayoutPanel.Name = "mainLayoutPanel";
			this.mainLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.mainLayoutPanel.RowCount = 3;
			this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.mainLayoutPanel.Size = new System.Drawing.Size(503, 283);
			this.mainLayoutPanel.TabIndex = 1;
			// 
			// sortingFieldsLayoutPanel
			// 
			this.sortingFieldsLayoutPanel.AutoSize = true;
			this.sortingFieldsLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.sortingFieldsLayoutPanel.ColumnCount = 2;
			this.sortingFieldsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.sortingFieldsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.sortingFieldsLayoutPanel.Controls.Add(this.borderPanel, 0, 0);
			this.sortingFieldsLayoutPanel.Controls.Add(this.orderButtonPanel, 1, 0);
			this.sortingFieldsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sortingFieldsLayoutPanel.Location = new System.Drawing.Point(209, 46);
			this.sortingFieldsLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.sortingFieldsLayoutPanel.Name = "sortingFieldsLayoutPanel";
			this.sortingFieldsLayoutPanel.RowCount = 1;
			this.sortingFieldsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.sortingFieldsLayoutPanel.Size = new System.Drawing.Size(294, 234);
			this.sortingFieldsLayoutPanel.TabIndex = 7;
			// 
			// borderPanel
			// 
			this.borderPanel.AutoSize = true;
			this.borderPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.borderPanel.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.borderPanel.Controls.Add(this.sortingFieldsDataGridView);
			this.borderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.borderPanel.Location = new System.Drawing.Point(3, 3);
			this.borderPanel.Name = "borderPanel";
			this.borderPanel.Padding = new System.Windows.Forms.Padding(1);
			this.borderPanel.Size = new System.Drawing.Size(246, 228);
			this.borderPanel.TabIndex = 1;
			// 
			// sortingFieldsDataGridView
			// 
			this.sortingFieldsDataGridView.AllowUserToDeleteRows = false;
			this.sortingFieldsDataGridView.AllowUserToResizeRows = false;
			this.sortingFieldsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.sortingFieldsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sortingFieldsDataGridView.HideOuterBorders = true;
			this.sortingFieldsDataGridView.Location = new System.Drawing.Point(1, 1);
			this.sortingFieldsDataGridView.MultiSelect = false;
			this.sortingFieldsDataGridView.Name = "sortingFieldsDataGridView";
			this.sortingFieldsDataGridView.RowHeadersVisible = false;
			this.sortingFieldsDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
			this.sortingFieldsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.sortingFieldsDataGridView.Size = new System.Drawing.Size(244, 226);
			this.sortingFieldsDataGridView.StateCommon.Background.Color1 = System.Drawing.SystemColors.Window;
			this.sortingFieldsDataGridView.StateCommon.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlDocument;
			this.sortingFieldsDataGridView.TabIndex = 0;
			// 
			// orderButtonPanel
			// 
			this.orderButtonPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.orderButtonPanel.AutoSize = true;
			this.orderButtonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.orderButtonPanel.Controls.Add(this.moveDownButton);
			this.orderButtonPanel.Controls.Add(this.moveUpButton);
			this.orderButtonPanel.Location = new System.Drawing.Point(255, 86);
			this.orderButtonPanel.Name = "orderButtonPanel";
			this.orderButtonPanel.Size = new System.Drawing.Size(36, 62);
			this.orderButtonPanel.TabIndex = 1;
			// 
			// moveDownButton
			// 
			this.moveDownButton.Location = new System.Drawing.Point(3, 34);
			this.moveDownButton.Name = "moveDownButton";
			this.moveDownButton.Size = new System.Drawing.Size(30, 25);
			this.moveDownButton.TabIndex = 1;
			this.moveDownButton.Values.Image = RibbonUI.RibbonResources.ArrowBottom16;
			this.moveDownButton.Values.Text = "";
			// 
			// moveUpButton
			// 
			this.moveUpButton.Location = new System.Drawing.Point(3, 3);
			this.moveUpButton.Name = "moveUpButton";
			this.moveUpButton.Size = new System.Drawing.Size(30, 25);
			this.moveUpButton.TabIndex = 0;
			this.moveUpButton.Values.Image = RibbonUI.RibbonResources.ArrowTop16;
			this.moveUpButton.Values.Text = "";
			// 
			// dataSourceLabel
			// 
			this.dataSourceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.mainLayoutPanel.SetColumnSpan(this.dataSourceLabel, 3);
			this.dataSourceLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
			this.dataSourceLabel.Location = new System.Drawing.Point(0, 3);
			this.dataSourceLabel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.dataSourceLabel.Name = "dataSourceLabel";
			this.dataSourceLabel.Size = new System.Drawing.Size(500, 20);
			this.dataSourceLabel.TabIndex = 0;
			this.dataSourceLabel.Values.Text = "Data source:";
			// 
			// availableFieldsListBox
			// 
			this.availableFieldsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.availableFieldsListBox.Location = new System.Drawing.Point(3, 46);
			this.availableFieldsListBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.availableFieldsListBox.Name = "availableFieldsListBox";
			this.availableFieldsListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.availableFieldsListBox.Size = new System.Drawing.Size(151, 231);
			this.availableFieldsListBox.TabIndex = 3;
			// 
			// buttonsPanel
			// 
			this.buttonsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonsPanel.AutoSize = true;
			this.buttonsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonsPanel.Controls.Add(this.selectButton);
			this.buttonsPanel.Controls.Add(this.selectAllButton);
			this.buttonsPanel.Controls.Add(this.deselectButton);
			this.buttonsPanel.Controls.Add(this.deselectAllButton);
			this.buttonsPanel.Location = new System.Drawing.Point(160, 92);
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.Size = new System.Drawing.Size(46, 142);
			this.buttonsPanel.TabIndex = 6;
			// 
			// selectButton
			// 
			this.selectButton.Location = new System.Drawing.Point(3, 3);
			this.selectButton.Name = "selectButton";
			this.selectButton.Size = new System.Drawing.Size(40, 28);
			this.selectButton.TabIndex = 0;
			this.selectButton.Values.Text = ">";
			// 
			// selectAllButton
			// 
			this.selectAllButton.Location = new System.Drawing.Point(3, 34);
			this.selectAllButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.selectAllButton.Name = "selectAllButton";
			this.selectAllButton.Size = new System.Drawing.Size(40, 28);
			this.selectAllButton.TabIndex = 1;
			this.selectAllButton.Values.Text = ">>";		
			// 
			// deselectButton
			// 
			this.deselectButton.Location = new System.Drawing.Point(3, 83);
			this.deselectButton.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.deselectButton.Name = "deselectButton";
			this.deselectButton.Size = new System.Drawing.Size(40, 28);
			this.deselectButton.TabIndex = 2;
			this.deselectButton.Values.Text = "<";
			// 
			// deselectAllButton
			// 
			this.deselectAllButton.Location = new System.Drawing.Point(3, 114);
			this.deselectAllButton.Name = "deselectAllButton";
			this.deselectAllButton.Size = new System.Drawing.Size(40, 28);
			this.deselectAllButton.TabIndex = 3;
			this.deselectAllButton.Values.Text = "<<";
			// 
			// availableLabel
			// 
			this.availableLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
			this.availableLabel.Location = new System.Drawing.Point(0, 26);
			this.availableLabel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.availableLabel.Name = "availableLabel";
			this.availableLabel.Size = new System.Drawing.Size(95, 20);
			this.availableLabel.TabIndex = 2;
			this.availableLabel.Values.Text = "Available fields:";
			// 
			// sortingFieldsLabel
			// 
			this.sortingFieldsLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
			this.sortingFieldsLabel.Location = new System.Drawing.Point(209, 26);
			this.sortingFieldsLabel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.sortingFieldsLabel.Name = "sortingFieldsLabel";
			this.sortingFieldsLabel.Size = new System.Drawing.Size(84, 20);
			this.sortingFieldsLabel.TabIndex = 5;
			this.sortingFieldsLabel.Values.Text = "Sort by fields:";
			// 
			// SortingWizardPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutPanel);
			this.Name = "SortingWizardPage";
			this.Size = new System.Drawing.Size(503, 283);
			this.mainLayoutPanel.ResumeLayout(false);
			this.mainLayoutPanel.PerformLayout();
			this.sortingFieldsLayoutPanel.ResumeLayout(false);
			this.sortingFieldsLayoutPanel.PerformLayout();
			this.borderPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sortingFieldsDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.orderButtonPanel)).EndInit();
			this.orderButtonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).EndInit();
			this.buttonsPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.TableLayoutPanel mainLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel dataSourceLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonListBox availableFieldsListBox;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel buttonsPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonButton selectButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton selectAllButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton deselectButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton deselectAllButton;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel availableLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel sortingFieldsLabel;
		private System.Windows.Forms.TableLayoutPanel sortingFieldsLayoutPanel;
		private System.Windows.Forms.Panel borderPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonDataGridView sortingFieldsDataGridView;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel orderButtonPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonButton moveDownButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton moveUpButton;
		#endregion
	}
}
