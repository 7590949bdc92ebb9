namespace GarteTo.Reporting.Designer
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using GarteTo.Framework.Windows.Forms;
	using GarteTo.Framework.Localization;

	public partial class ModernDesignerPropertyGrid
	{
		private GarteTo.Framework.Windows.Forms.LocalizablePropertyGrid propertyGrid;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox comboBox;
		private GarteTo.Framework.Localization.LocalizationProvider lp;
		private System.ComponentModel.IContainer components;

		#region Component Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.propertyGrid = new GarteTo.Framework.Windows.Forms.LocalizablePropertyGrid();
			this.comboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
			this.SuspendLayout();
			// 
			// propertyGrid
			// 
			this.propertyGrid.CommandsVisibleIfAvailable = true;
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.LargeButtons = false;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.lp.SetLocalization(this.propertyGrid, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp,
				new GarteTo.Framework.Localization.LocalizationBind[] {
																		   }));
			this.propertyGrid.Location = new System.Drawing.Point(2, 23);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(188, 223);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.Text = "PropertyGrid";
			this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			// 
			// comboBox
			// 
			this.comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lp.SetLocalization(this.comboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp,
				new GarteTo.Framework.Localization.LocalizationBind[] {
																		   }));
			this.comboBox.Location = new System.Drawing.Point(2, 2);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(188, 21);
			this.comboBox.TabIndex = 1;
			this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// lp
			// 
            this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp,
				new GarteTo.Framework.Localization.LocalizationBind[] {
																		   }));
			// 
			// ModernDesignerPropertyGrid
			// 
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.comboBox);
            this.DockPadding.All = 2;
            this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp,
				new GarteTo.Framework.Localization.LocalizationBind[] {
																		   }));
            this.Name = "DesignerPropertyGrid";
            this.Size = new System.Drawing.Size(192, 248);
            this.VisibleChanged += new System.EventHandler(this.DesignerPropertyGrid_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
