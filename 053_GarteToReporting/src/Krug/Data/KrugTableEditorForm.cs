/*
 * A modal picker that lets the user choose a KRUG-2000 table from a tree and returns its id and
 * name. The caller passes the id to preselect, shows the dialog, then reads Result. TableId and
 * TableName read the tree's current node each time they are read, so they reflect whatever node is
 * selected at that moment. The tree receives its data only when the form is first shown, not in
 * the constructor.
 */
using System;
using System.Windows.Forms;

using KrugDataServer;

namespace GarteTo.Reporting.Krug.Data
{
    public class KrugTableEditorForm : Form
    {
        /// <summary>
        /// Id to preselect; it is read only once, in the Shown handler, after the tree has its
        /// source.
        /// </summary>
        private uint m_selectedId;

        public KrugTableEditorForm(uint selectedId)
        {
            InitializeComponent();
            m_selectedId = selectedId;
        }

        #region dialog result;

        /// <summary>
        /// / Dialog result
        /// </summary>
        public DialogResult Result { get; private set; }

        #endregion

        #region properties

        /// <summary>
        ///     / Selected table id
        /// </summary>
        public uint TableId { get { return Tree.SelectedTag?.Table?.TableId ?? 0; } }

        /// <summary>
        ///     / Selected table name
        /// </summary>
        public string TableName { get { return Tree.SelectedTag?.Table?.TableName ?? string.Empty; } }

        #endregion

        private void KrugTableEditorFormcs_Shown(object sender, EventArgs e)
        {
            // Binding waits for Shown, so the tree's data is loaded only when the dialog appears.
            // Select must come after Source, because nothing can be selected before the tree has
            // its data.
            Tree.Source = KrugDataBase.Base;
            Tree.Select(m_selectedId);
        }

       

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // A node that carries no table is rejected and the dialog stays open; with such a node
            // TableId would return 0 and TableName an empty string.
            if (Tree.SelectedTag?.Table == null)
            {
                MessageBox.Show("Выберите таблицу.");
                return;
            }

            // Result is set before Close so the caller can read it after ShowDialog returns.
            Result = DialogResult.OK;
            Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Result = DialogResult.Cancel;
            Close();
        }
        

        #region Windows Form Designer generated code

        /// <summary>
        /// / Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private KrugDataServer.KrugTreeView Tree;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.Button ButtonOk;

        /// <summary>
        /// / Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer code creates container-owned components;
            // when it is null, only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// / Required method for Designer support - do not modify
        /// / the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.Tree = new KrugDataServer.KrugTreeView();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ButtonCancel);
            this.panel2.Controls.Add(this.ButtonOk);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 541);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(453, 49);
            this.panel2.TabIndex = 1;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(286, 14);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 0;
            this.ButtonCancel.Text = "Отмена";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonOk
            // 
            this.ButtonOk.Location = new System.Drawing.Point(93, 14);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(75, 23);
            this.ButtonOk.TabIndex = 0;
            this.ButtonOk.Text = "Выбрать";
            this.ButtonOk.UseVisualStyleBackColor = true;
            this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.Tree);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(453, 541);
            this.panel3.TabIndex = 2;
            // 
            // Tree
            // 
            this.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tree.LoadRows = false;
            this.Tree.Location = new System.Drawing.Point(0, 0);
            this.Tree.Name = "Tree";
            this.Tree.Size = new System.Drawing.Size(453, 541);
            this.Tree.Source = null;
            this.Tree.TabIndex = 0;
            // 
            // KrugTableEditorForm
            // 
            this.AcceptButton = this.ButtonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(453, 590);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "KrugTableEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выбор таблицы";
            this.Shown += new System.EventHandler(this.KrugTableEditorFormcs_Shown);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
