using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Properties;

namespace GarteTo.Framework.Drawing.Design
{
	partial class FillEditorControl
	{
		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private ImageList imageList1;
		private ExamplePanel examplePanel;
		private Panel controlPanel;
		private ToolStrip toolStrip;
		private ToolStripButton noneToolStripButton;
		private ToolStripButton solidToolStripButton;
		private ToolStripButton linearGradientToolStripButton;
		private ToolStripButton multiGradientToolStripButton;
		private ToolStripButton sphericalToolStripButton;
		private ToolStripButton hatchToolStripButton;
		private ToolStripButton conicalToolStripButton;
		private LocalizationProvider lp;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FillEditorControl));
			this.imageList1 = new ImageList(this.components);
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.controlPanel = new Panel();
			this.toolStrip = new ToolStrip();
			this.noneToolStripButton = new ToolStripButton();
			this.solidToolStripButton = new ToolStripButton();
			this.linearGradientToolStripButton = new ToolStripButton();
			this.multiGradientToolStripButton = new ToolStripButton();
			this.sphericalToolStripButton = new ToolStripButton();
			this.hatchToolStripButton = new ToolStripButton();
			this.conicalToolStripButton = new ToolStripButton();
			this.examplePanel = new ExamplePanel();
			this.lp = new LocalizationProvider(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			this.lp.SetLocalization(this.imageList1, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
			this.imageList1.TransparentColor = Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "EmptyFill.bmp");
			this.imageList1.Images.SetKeyName(1, "SolidFill.bmp");
			this.imageList1.Images.SetKeyName(2, "LinearGradientFill.bmp");
			this.imageList1.Images.SetKeyName(3, "MultiGerdientFill.bmp");
			this.imageList1.Images.SetKeyName(4, "SphericalFill.bmp");
			this.imageList1.Images.SetKeyName(5, "HatchFill.bmp");
			this.imageList1.Images.SetKeyName(6, "ConicalFill.bmp");
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
			this.tableLayoutPanel1.Controls.Add(this.controlPanel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.toolStrip, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.examplePanel, 2, 1);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.lp.SetLocalization(this.tableLayoutPanel1, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
			this.tableLayoutPanel1.Location = new Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new Size(510, 300);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// controlPanel
			// 
			this.controlPanel.AutoSize = true;
			this.controlPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.controlPanel.Dock = DockStyle.Fill;
			this.lp.SetLocalization(this.controlPanel, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
			this.controlPanel.Location = new Point(3, 26);
			this.controlPanel.Name = "controlPanel";
			this.controlPanel.Size = new Size(1, 271);
			this.controlPanel.TabIndex = 1;
			// 
			// toolStrip
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.toolStrip, 3);
			this.toolStrip.Font = new Font("Segoe UI", 8.25F);
			this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new ToolStripItem[] {
				this.noneToolStripButton,
				this.solidToolStripButton,
				this.linearGradientToolStripButton,
				this.multiGradientToolStripButton,
				this.sphericalToolStripButton,
				this.hatchToolStripButton,
				this.conicalToolStripButton});
			this.toolStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
			this.lp.SetLocalization(this.toolStrip, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
			this.toolStrip.Location = new Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.RenderMode = ToolStripRenderMode.System;
			this.toolStrip.Size = new Size(510, 23);
			this.toolStrip.TabIndex = 0;
			this.toolStrip.TabStop = true;
			this.toolStrip.Text = "toolStrip1";
			// 
			// noneToolStripButton
			// 
			this.noneToolStripButton.CheckOnClick = true;
			this.noneToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.noneToolStripButton.Image = Properties.Resources.EmptyFill1;
			this.noneToolStripButton.ImageTransparentColor = Color.Magenta;
			this.lp.SetLocalization(this.noneToolStripButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
				new LocalizationBind("Framework.Drawing.Design.EmptyFillEditorControl", "empty", "ToolTipText", "Empty")}));
			this.noneToolStripButton.Name = "noneToolStripButton";
			this.noneToolStripButton.Size = new Size(23, 22);
			this.noneToolStripButton.Text = "1";
			this.noneToolStripButton.ToolTipText = "Empty";
			this.noneToolStripButton.CheckedChanged += new System.EventHandler(this.ToolStripButtonCheckedChanged);
			// 
			// solidToolStripButton
			// 
			this.solidToolStripButton.CheckOnClick = true;
			this.solidToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.solidToolStripButton.Image = Properties.Resources.solidFill;
			this.solidToolStripButton.ImageTransparentColor = Color.Magenta;
			this.lp.SetLocalization(this.solidToolStripButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
				new LocalizationBind("Framework.Drawing.Design.FillEditorControl", "SolidFill", "ToolTipText", "Solid fill")}));
			this.solidToolStripButton.Name = "solidToolStripButton";
			this.solidToolStripButton.Size = new Size(23, 22);
			this.solidToolStripButton.Text = "2";
			this.solidToolStripButton.ToolTipText = "Solid fill";
			this.solidToolStripButton.CheckedChanged += new System.EventHandler(this.ToolStripButtonCheckedChanged);
			// 
			// linearGradientToolStripButton
			// 
			this.linearGradientToolStripButton.CheckOnClick = true;
			this.linearGradientToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.linearGradientToolStripButton.Image = Properties.Resources.LinearGradientFill;
			this.linearGradientToolStripButton.ImageTransparentColor = Color.Magenta;
			this.lp.SetLocalization(this.linearGradientToolStripButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
				new LocalizationBind("Framework.Drawing.Design.FillEditorControl", "LinearGradientFill", "ToolTipText", "LinearGradient fill")}));
			this.linearGradientToolStripButton.Name = "linearGradientToolStripButton";
			this.linearGradientToolStripButton.Size = new Size(23, 22);
			this.linearGradientToolStripButton.Text = "Lineargradient fill";
			this.linearGradientToolStripButton.ToolTipText = "Lineargradient fill";
			this.linearGradientToolStripButton.CheckedChanged += new System.EventHandler(this.ToolStripButtonCheckedChanged);
			// 
			// multiGradientToolStripButton
			// 
			this.multiGradientToolStripButton.CheckOnClick = true;
			this.multiGradientToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.multiGradientToolStripButton.Image = Properties.Resources.MultiGerdientFill;
			this.multiGradientToolStripButton.ImageTransparentColor = Color.Magenta;
			this.lp.SetLocalization(this.multiGradientToolStripButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
				new LocalizationBind("Framework.Drawing.Design.FillEditorControl", "MultiGradientFill", "ToolTipText", "Multigradient fill")}));
			this.multiGradientToolStripButton.Name = "multiGradientToolStripButton";
			this.multiGradientToolStripButton.Size = new Size(23, 22);
			this.multiGradientToolStripButton.Text = "4";
			this.multiGradientToolStripButton.ToolTipText = "Multigradient fill";
			this.multiGradientToolStripButton.CheckedChanged += new System.EventHandler(this.ToolStripButtonCheckedChanged);
			// 
			// sphericalToolStripButton
			// 
			this.sphericalToolStripButton.CheckOnClick = true;
			this.sphericalToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.sphericalToolStripButton.Image = Properties.Resources.SphericalFill;
			this.sphericalToolStripButton.ImageTransparentColor = Color.Magenta;
			this.lp.SetLocalization(this.sphericalToolStripButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
				new LocalizationBind("Framework.Drawing.Design.FillEditorControl", "SphericalFill", "ToolTipText", "Spherical fill")}));
			this.sphericalToolStripButton.Name = "sphericalToolStripButton";
			this.sphericalToolStripButton.Size = new Size(23, 22);
			this.sphericalToolStripButton.Text = "5";
			this.sphericalToolStripButton.ToolTipText = "Spherical fill";
			this.sphericalToolStripButton.CheckedChanged += new System.EventHandler(this.ToolStripButtonCheckedChanged);
			// 
			// hatchToolStripButton
			// 
			this.hatchToolStripButton.CheckOnClick = true;
			this.hatchToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.hatchToolStripButton.Image = Properties.Resources.HatchFill;
			this.hatchToolStripButton.ImageTransparentColor = Color.Magenta;
			this.lp.SetLocalization(this.hatchToolStripButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
				new LocalizationBind("Framework.Drawing.Design.FillEditorControl", "HatchFill", "ToolTipText", "Hatch fill")}));
			this.hatchToolStripButton.Name = "hatchToolStripButton";
			this.hatchToolStripButton.Size = new Size(23, 22);
			this.hatchToolStripButton.Text = "6";
			this.hatchToolStripButton.ToolTipText = "Hatch fill";
			this.hatchToolStripButton.CheckedChanged += new System.EventHandler(this.ToolStripButtonCheckedChanged);
			// 
			// conicalToolStripButton
			// 
			this.conicalToolStripButton.CheckOnClick = true;
			this.conicalToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.conicalToolStripButton.Image = Properties.Resources.ConicalFill;
			this.conicalToolStripButton.ImageTransparentColor = Color.Magenta;
			this.lp.SetLocalization(this.conicalToolStripButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
				new LocalizationBind("Framework.Drawing.Design.FillEditorControl", "ConicalFill", "ToolTipText", "Conical fill")}));
			this.conicalToolStripButton.Name = "conicalToolStripButton";
			this.conicalToolStripButton.Size = new Size(23, 22);
			this.conicalToolStripButton.Text = "7";
			this.conicalToolStripButton.ToolTipText = "Conical fill";
			this.conicalToolStripButton.CheckedChanged += new System.EventHandler(this.ToolStripButtonCheckedChanged);
			// 
			// examplePanel
			// 
			this.examplePanel.Dock = DockStyle.Fill;
			this.lp.SetLocalization(this.examplePanel, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
			this.examplePanel.Location = new Point(413, 26);
			this.examplePanel.Name = "examplePanel";
			this.examplePanel.Size = new Size(94, 271);
			this.examplePanel.TabIndex = 2;
			this.examplePanel.Paint += new PaintEventHandler(this.ExamplePanel_Paint);
			// 
			// lp
			// 
			this.lp.SetLocalization(this.lp, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
			// 
			// FillEditorControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.tableLayoutPanel1);
			this.lp.SetLocalization(this, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
			this.MinimumSize = new Size(510, 300);
			this.Name = "FillEditorControl";
			this.Size = new Size(510, 300);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
