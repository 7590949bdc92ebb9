#define Release
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Utilities;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Components.Design
{
    internal partial class ObjectPointerCollectionEditorForm
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.GroupBox dataBindingsListGroupBox;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.ListBox nameListBox;
        private GarteTo.Framework.Localization.LocalizationProvider lp;

        #endregion

        #region Methods

        /// <summary>
        /// Releases the unmanaged resources used by the 
        /// <see cref="T:System.Windows.Forms.Form"/> and optionally releases
        /// the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and 
        /// unmanaged resources; false to release only unmanaged 
        /// resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectPointerCollectionEditorForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dataBindingsListGroupBox = new System.Windows.Forms.GroupBox();
            this.nameListBox = new System.Windows.Forms.ListBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.dataBindingsListGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dataBindingsListGroupBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.closeButton, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.addButton, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.editButton, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.deleteButton, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {}));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(531, 319);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // dataBindingsListGroupBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.dataBindingsListGroupBox, 5);
            this.dataBindingsListGroupBox.Controls.Add(this.nameListBox);
            this.dataBindingsListGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.dataBindingsListGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Reporting.Components.Design.ObjectPointerCollectionEditorForm", "DataBindingsList", "Text", "Data bindings list")}));
            this.dataBindingsListGroupBox.Location = new System.Drawing.Point(6, 3);
            this.dataBindingsListGroupBox.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.dataBindingsListGroupBox.Name = "dataBindingsListGroupBox";
            this.dataBindingsListGroupBox.Size = new System.Drawing.Size(519, 281);
            this.dataBindingsListGroupBox.TabIndex = 0;
            this.dataBindingsListGroupBox.TabStop = false;
            this.dataBindingsListGroupBox.Text = "Data bindings list";
            // 
            // nameListBox
            // 
            this.nameListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameListBox.FormattingEnabled = true;
            this.lp.SetLocalization(this.nameListBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {}));
            this.nameListBox.Location = new System.Drawing.Point(3, 16);
            this.nameListBox.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.nameListBox.Name = "nameListBox";
            this.nameListBox.Size = new System.Drawing.Size(513, 251);
            this.nameListBox.TabIndex = 0;
            this.nameListBox.SelectedIndexChanged += new System.EventHandler(this.nameListBox_SelectedIndexChanged);
            this.nameListBox.DoubleClick += new System.EventHandler(this.nameListBox_DoubleClick);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.AutoSize = true;
            this.closeButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.lp.SetLocalization(this.closeButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Close", "Text", "&Close")}));
            this.closeButton.Location = new System.Drawing.Point(249, 290);
            this.closeButton.Margin = new System.Windows.Forms.Padding(3, 3, 6, 6);
            this.closeButton.MinimumSize = new System.Drawing.Size(75, 22);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "&Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.addButton.AutoSize = true;
            this.addButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lp.SetLocalization(this.addButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Add", "Text", "&Add")}));
            this.addButton.Location = new System.Drawing.Point(6, 290);
            this.addButton.Margin = new System.Windows.Forms.Padding(6, 3, 3, 6);
            this.addButton.MinimumSize = new System.Drawing.Size(75, 22);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "&Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.editButton.AutoSize = true;
            this.editButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lp.SetLocalization(this.editButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Edit", "Text", "&Edit")}));
            this.editButton.Location = new System.Drawing.Point(87, 290);
            this.editButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.editButton.MinimumSize = new System.Drawing.Size(75, 22);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 2;
            this.editButton.Text = "&Edit";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.deleteButton.AutoSize = true;
            this.deleteButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lp.SetLocalization(this.deleteButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Delete", "Text", "&Delete")}));
            this.deleteButton.Location = new System.Drawing.Point(168, 290);
            this.deleteButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.deleteButton.MinimumSize = new System.Drawing.Size(75, 22);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(75, 23);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.Text = "&Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // lp
            // 
            this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {}));
            // 
            // ObjectPointerCollectionEditorForm
            // 
            this.AcceptButton = this.addButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(531, 319);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                        new GarteTo.Framework.Localization.LocalizationBind("Reporting.Components.Design.ObjectPointerCollectionEditorForm", "DataBindingEditor", "Text", "Data binding editor")}));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ObjectPointerCollectionEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data binding editor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ObjectPointerCollectionEditorForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ObjectPointerCollectionEditorForm_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.dataBindingsListGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion
    }
}
