#pragma warning disable 1591

namespace GarteTo.Reporting.Export
{
    partial class PageRangeControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.messageLabel = new System.Windows.Forms.Label();
            this.allRadioButton = new System.Windows.Forms.RadioButton();
            this.pagesRadioButton = new System.Windows.Forms.RadioButton();
            this.pageRangeTextBox = new System.Windows.Forms.TextBox();
            this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.groupBox1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                new GarteTo.Framework.Localization.LocalizationBind("Reporting.Export.PageRangeControl", "PageRange", "Text", "Page range")}));
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(261, 94);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Page range";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.messageLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.allRadioButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pagesRadioButton, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pageRangeTextBox, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                }));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(255, 75);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.messageLabel, 3);
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.messageLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                new GarteTo.Framework.Localization.LocalizationBind("Reporting.Export.PageRangeControl", "PageRangeDescription", "Text", "Enter page number and/or pages ranges separated by commas. For example, 1, 3, 5-1")}));
            this.messageLabel.Location = new System.Drawing.Point(3, 49);
            this.messageLabel.MaximumSize = new System.Drawing.Size(250, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(249, 26);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "Enter page number and/or pages ranges separated by commas. For example, 1, 3, 5-1";
            // 
            // allRadioButton
            // 
            this.allRadioButton.AutoSize = true;
            this.allRadioButton.Checked = true;
            this.tableLayoutPanel1.SetColumnSpan(this.allRadioButton, 2);
            this.allRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.allRadioButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                new GarteTo.Framework.Localization.LocalizationBind("Reporting.Export.PageRangeControl", "All", "Text", "All")}));
            this.allRadioButton.Location = new System.Drawing.Point(3, 3);
            this.allRadioButton.Name = "allRadioButton";
            this.allRadioButton.Size = new System.Drawing.Size(192, 17);
            this.allRadioButton.TabIndex = 1;
            this.allRadioButton.TabStop = true;
            this.allRadioButton.Text = "All";
            this.allRadioButton.UseVisualStyleBackColor = true;
            // 
            // pagesRadioButton
            // 
            this.pagesRadioButton.AutoSize = true;
            this.pagesRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.pagesRadioButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                new GarteTo.Framework.Localization.LocalizationBind("Reporting.Export.PageRangeControl", "Pages", "Text", "Pages")}));
            this.pagesRadioButton.Location = new System.Drawing.Point(3, 26);
            this.pagesRadioButton.Name = "pagesRadioButton";
            this.pagesRadioButton.Size = new System.Drawing.Size(55, 20);
            this.pagesRadioButton.TabIndex = 2;
            this.pagesRadioButton.Text = "Pages";
            this.pagesRadioButton.UseVisualStyleBackColor = true;
            // 
            // pageRangeTextBox
            // 
            this.pageRangeTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.pageRangeTextBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                }));
            this.pageRangeTextBox.Location = new System.Drawing.Point(64, 26);
            this.pageRangeTextBox.Name = "pageRangeTextBox";
            this.pageRangeTextBox.Size = new System.Drawing.Size(131, 20);
            this.pageRangeTextBox.TabIndex = 3;
            this.pageRangeTextBox.TextChanged += new System.EventHandler(this.pageRangeTextBox_TextChanged);
            // 
            // lp
            // 
            this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                }));
            // 
            // PageRangeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBox1);
            this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                }));
            this.Name = "PageRangeControl";
            this.Size = new System.Drawing.Size(261, 94);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.RadioButton allRadioButton;
        private System.Windows.Forms.RadioButton pagesRadioButton;
        private System.Windows.Forms.TextBox pageRangeTextBox;
        private GarteTo.Framework.Localization.LocalizationProvider lp;
    }
}

#pragma warning restore 1591
