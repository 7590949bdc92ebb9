using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace GarteTo.Reporting.Krug.Data
{
    /// <summary>
    /// Lists recorders grouped by kind, with their pens as the leaves to check. OK writes the
    /// checks into SelectedPens.
    /// </summary>
    public class KrugPensCollectionEditorForm : Form
    {
        /// <summary>
        /// A set passed in is changed in place on OK. Ids of pens not listed in the tree stay in it
        /// untouched.
        /// </summary>
        public KrugPensCollectionEditorForm(HashSet<uint> selectedIds)
        {
            InitializeComponent();
            // A given set is changed in place on OK; null becomes an empty set.
            this.SelectedPens = selectedIds ?? new HashSet<uint>();
        }

        /// <summary>
        /// Stays DialogResult.None when the window is closed without either button.
        /// </summary>
        public DialogResult Result { get; private set; }
        public HashSet<uint> SelectedPens { get; private set; }

        /// <summary>
        /// The tree is built on Shown, after the window first appears, so the wait cursor is seen
        /// while the rows are read.
        /// </summary>
        private void KrugPensCollectionEditorForm_Shown(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Tree.Nodes.Clear();
            var root = new TreeNode("Самописцы");
            var pens = KrugDataBase.GetRecordersPenRows();
            // Recorder kind codes in column 1: 0 is base, 1 is derived, 2 is event.
            root.Nodes.Add(FillNode(new TreeNode("Базовые"), 0, pens));
            // Groups are listed as base, event, derived, which is not the order of their kind
            // codes.
            root.Nodes.Add(FillNode(new TreeNode("Событийные"), 2, pens));
            root.Nodes.Add(FillNode(new TreeNode("Производные"), 1, pens));
            root.ExpandAll();
            Tree.Nodes.Add(root);
            this.Cursor = this.DefaultCursor;
        }

        // Fills a group node with the recorders of a kind and their pens.
        private TreeNode FillNode(TreeNode node, uint type, Dictionary<uint, List<DataRow>> recorderPens)
        {
            // The recorders table is read again for each group. Without it, every group stays
            // empty.
            var recorderTable = KrugDataBase.GetTable(KrugDataBase.RecordersTableId);
            if (recorderTable == null)
                return node;
            foreach (DataRow recorder in recorderTable.Rows)
            {
                if (type != Convert.ToUInt32(recorder[1]))
                    continue;
                var treeNode = node.Nodes.Add(recorder[0] + " " + recorder[2]);
                List<DataRow> penRows;
                // A recorder without pens is still listed, as a node with nothing to check under
                // it.
                if (!recorderPens.TryGetValue(Convert.ToUInt32(recorder[0]), out penRows))
                    continue;
                foreach (var row in penRows)
                {
                    // Tag carries the pen record id that ButtonOk_Click reads back.
                    treeNode.Nodes.Add(new TreeNode(row[10] + " " + row[27])
                                           {
                                               Tag = row[0],
                                               Checked = this.SelectedPens.Contains(Convert.ToUInt32(row[0]))
                                           });
                }
            }
            return node;
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // Pens stand three levels below the root: group, recorder, pen. Ids not shown keep
            // their previous selection.
            foreach (TreeNode group in Tree.Nodes[0].Nodes)
                foreach (TreeNode recorder in group.Nodes)
                    foreach (TreeNode pen in recorder.Nodes)
                    {
                        if (pen.Checked)
                            this.SelectedPens.Add(Convert.ToUInt32(pen.Tag));
                        else
                            this.SelectedPens.Remove(Convert.ToUInt32(pen.Tag));
                    }
            // Result is set before Close because the caller reads it after ShowDialog returns.
            this.Result = DialogResult.OK;
            this.Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // ButtonCancel also has DialogResult.Cancel, which closes the modal form. Result is
            // what the editor reads.
            this.Result = DialogResult.Cancel;
            this.Close();
        }

        #region Windows Form Designer generated code

        private Panel panel2;
        private Button ButtonCancel;
        private Button ButtonOk;
        private TreeView Tree;

        private void InitializeComponent()
        {
            this.panel2 = new Panel();
            this.ButtonCancel = new Button();
            this.ButtonOk = new Button();
            this.Tree = new TreeView();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            this.panel2.Controls.Add(this.ButtonCancel);
            this.panel2.Controls.Add(this.ButtonOk);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Size = new System.Drawing.Size(448, 49);
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(286, 14);
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.Text = "Отмена";
            this.ButtonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            this.ButtonOk.Location = new System.Drawing.Point(93, 14);
            this.ButtonOk.Size = new System.Drawing.Size(75, 23);
            this.ButtonOk.Text = "Выбрать";
            this.ButtonOk.Click += new EventHandler(this.ButtonOk_Click);
            this.Tree.CheckBoxes = true;
            this.Tree.Dock = DockStyle.Fill;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 596);
            this.Controls.Add(this.Tree);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "KrugPensCollectionEditorForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Выбор перьев";
            this.Shown += new EventHandler(this.KrugPensCollectionEditorForm_Shown);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
