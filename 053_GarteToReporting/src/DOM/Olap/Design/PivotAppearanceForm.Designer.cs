using GarteTo.Reporting.Data;

namespace GarteTo.Reporting.DOM.Olap.Design
{
    partial class PivotAppearanceForm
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
            var styles = new PivotTableStyles();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.appearanceEditor = new PivotAppearanceEditorControl();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.openLibraryButton = new System.Windows.Forms.Button();
            this.addToLibraryButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.appearanceEditor, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.okButton, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.openLibraryButton, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.addToLibraryButton, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(789, 625);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // appearanceEditor
            // 
            this.appearanceEditor.AutoSize = true;
            this.appearanceEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.appearanceEditor, 3);
            this.appearanceEditor.Location = new System.Drawing.Point(3, 3);
            this.appearanceEditor.MaximumSize = new System.Drawing.Size(784, 586);
            this.appearanceEditor.MinimumSize = new System.Drawing.Size(784, 586);
            this.appearanceEditor.Name = "appearanceEditor";
            this.appearanceEditor.Size = new System.Drawing.Size(784, 586);
            this.appearanceEditor.StyleNamePrefix = null;
            styles.EvenRowFactStyle = "";
            styles.FieldCaptionStyle = "";
            styles.GroupTotalStyle = "";
            styles.MainTotalStyle = "";
            styles.OddRowFactStyle = "";
            styles.TableCaptionStyle = "";
            styles.TotalStyle = "";
            styles.XDimensionStyle = "";
            styles.YDimensionStyle = "";
            this.appearanceEditor.Styles = styles;
            this.appearanceEditor.StyleSheet = null;
            this.appearanceEditor.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(620, 595);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 28);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(701, 595);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 3, 13, 10);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 28);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // openLibraryButton
            // 
            this.openLibraryButton.AutoSize = true;
            this.openLibraryButton.Location = new System.Drawing.Point(3, 595);
            this.openLibraryButton.Name = "openLibraryButton";
            this.openLibraryButton.Size = new System.Drawing.Size(106, 23);
            this.openLibraryButton.TabIndex = 3;
            this.openLibraryButton.Text = "Pivot Styles Library";
            this.openLibraryButton.UseVisualStyleBackColor = true;
            this.openLibraryButton.Click += new System.EventHandler(this.openLibraryButton_Click);
            // 
            // addToLibraryButton
            // 
            this.addToLibraryButton.AutoSize = true;
            this.addToLibraryButton.Location = new System.Drawing.Point(115, 595);
            this.addToLibraryButton.Name = "addToLibraryButton";
            this.addToLibraryButton.Size = new System.Drawing.Size(142, 23);
            this.addToLibraryButton.TabIndex = 4;
            this.addToLibraryButton.Text = "Add Current Set To Library";
            this.addToLibraryButton.UseVisualStyleBackColor = true;
            this.addToLibraryButton.Click += new System.EventHandler(this.addToLibraryButton_Click);
            // 
            // PivotAppearanceForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(789, 625);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PivotAppearanceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pivot Table Appearance Editor";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Показать форму
        /// </summary>
        System.Windows.Forms.DialogResult Framework.Windows.Forms.IFormBase.ShowDialog()
        {
            return ShowDialog();
        }

        /// <summary>
        /// Показать форму
        /// </summary>
        System.Windows.Forms.DialogResult Framework.Windows.Forms.IFormBase.ShowDialog(System.Windows.Forms.IWin32Window owner)
        {
            return ShowDialog(owner);
        }

        /// <summary>
        /// Показать форму
        /// </summary>
        void Framework.Windows.Forms.IFormBase.Show()
        {
            Show();
        }

        /// <summary>
        /// Показать форму
        /// </summary>
        void Framework.Windows.Forms.IFormBase.Show(System.Windows.Forms.IWin32Window owner)
        {
            Show(owner);
        }

        /// <summary>
        /// Закрыть форму
        /// </summary>
        void Framework.Windows.Forms.IFormBase.Close()
        {
            Close();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private PivotAppearanceEditorControl appearanceEditor;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button openLibraryButton;
        private System.Windows.Forms.Button addToLibraryButton;
    }
}
