/*
 * Shows a modal tree of pens, grouped first under three fixed category nodes and then under each
 * recorder, where only the pen leaves keep checkboxes. The set passed to the constructor is kept
 * as SelectedPens. When the form is shown, UpdateTree loads recorders and pens through
 * RalvatixDataBase and pre-checks every pen whose id is in that set. Pressing OK walks the three
 * category nodes, adding checked ids to that same set and removing unchecked ones, so the caller's
 * set changes only on OK. Cancel just records the result and closes.
 */
using RalvatixDataServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GarteTo.Reporting.Ralvatix.Data
{
    public class RalvatixPensCollectionEditorForm : Form
    {

        /// <summary>
        /// Managed mirror of the native tree-view item structure sent with TVM_SETITEM; the field
        /// order and types must match the native layout because HideCheckBox marshals it into
        /// unmanaged memory.
        /// </summary>
        public struct TVITEM  {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        };

        /// <summary>
        /// Raw window message call that HideCheckBox uses to change a node's native state directly.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam,
            IntPtr lParam);
        public const int TV_FIRST = 0x1100;
        /// <summary>
        /// Message code for setting item attributes: the tree-view base 0x1100 plus 63, which is
        /// 0x113F.
        /// </summary>
        public const int TVM_SETITEM = TV_FIRST + 63;
        /// <summary>
        /// TVIF_STATE tells the control that state and stateMask are valid, and TVIS_STATEIMAGEMASK
        /// limits the change to the state-image bits, which hold the checkbox image.
        /// </summary>
        public const int TVIF_STATE = 0x8;
        public const int TVIS_STATEIMAGEMASK = 0xF000;

        public RalvatixPensCollectionEditorForm(HashSet<uint> selectedIds)
        {
            InitializeComponent();
            // A null argument becomes an empty set, so FillNode and UpdateSelectedPens can use
            // SelectedPens without null checks; otherwise the caller's own set object is kept and
            // later edited in place.
            this.SelectedPens = selectedIds ?? new HashSet<uint>();
        }

        /// <summary>
        /// Set only by the two button handlers and separate from Form.DialogResult, so a form
        /// closed another way leaves it at DialogResult.None.
        /// </summary>
        public DialogResult Result { get; private set; }
        public HashSet<uint> SelectedPens { get; private set; }
        
        /// <summary>
        /// Обработчик события Shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RalvatixPensCollectionEditorForm_Shown(object sender, EventArgs e)
        {
            // Building the tree queries the database, so a wait cursor is shown while it runs.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            UpdateTree();
            this.Cursor = this.DefaultCursor;
        }
        /// <summary>
        /// Обновляет дерево из БД.
        /// </summary>
        private void UpdateTree()
        {
            // Rebuilds from scratch; the three category nodes are recreated and kept in fields
            // because ButtonOk_Click reads the pens back from them.
            Tree.Nodes.Clear();
            this._mRootNode = new TreeNode("Самописцы")
                                  {
                                      Tag = 0
                                  };
            this._mBaseNode = new TreeNode("Базовые");
            this._mEventNode = new TreeNode("Событийные");
            this._mDerivedNode = new TreeNode("Производные");
            this._mRootNode.Nodes.Add(this._mBaseNode);
            this._mRootNode.Nodes.Add(this._mEventNode);
            this._mRootNode.Nodes.Add(this._mDerivedNode);
            // Pen rows grouped by recorder id are fetched once and shared by all three FillNode
            // calls.
            var pens = RalvatixDataBase.GetRecordersPenRows();
            // Type code 0 fills _mBaseNode, 1 fills _mDerivedNode and 2 fills _mEventNode, even
            // though the root lists its children as base, event, derived.
            this.FillNode(this._mBaseNode, 0, pens);
            this.FillNode(this._mDerivedNode, 1, pens);
            this.FillNode(this._mEventNode, 2, pens);
            this._mRootNode.Expand();
            // The root is added to Tree before any checkbox is hidden, because HideCheckBox sends
            // the node's native handle and a node outside a tree has none.
            this.Tree.Nodes.Add(this._mRootNode);
            this.Tree.SelectedNode = this._mRootNode;
            this.Tree.Visible = true;
            // Hides the checkboxes on the root, the three categories and every recorder node,
            // leaving only the pen leaves checkable; UpdateSelectedPens reads Checked only at that
            // leaf level.
            HideCheckBox(_mRootNode);
            this.HideChildsCheckBoxes(this._mRootNode);
            this.HideChildsCheckBoxes(this._mBaseNode);
            this.HideChildsCheckBoxes(this._mEventNode);
            this.HideChildsCheckBoxes(this._mDerivedNode);
        }
        // Заполняет заданный узел записями перьев всех самописцев указанного типа.
        private void FillNode(TreeNode node, uint type, Dictionary<uint, List<DataRow>> recorderPens)
        {
            // The recorder table is reloaded on each of the three calls; if it can't be loaded,
            // the category stays empty.
            var recorderTable = RalvatixDataBase.GetTable(720898);
            if (recorderTable == null) return;
            foreach(DataRow recorder in recorderTable.Rows)
            {
                // Column 1 of a recorder row holds the type code compared with the requested
                // category; column 0 is its id, used in the label, as the node Tag and as the pen
                // lookup key.
                if (type != Convert.ToUInt32(recorder[1]))
                    continue;
                var treeNode = new TreeNode(recorder[0] + " " + recorder[2])
                                   {
                                       Tag = recorder[0],
                                   };
                node.Nodes.Add(treeNode);
                

                var recorderId = Convert.ToUInt32(recorder[0]);
                List<DataRow> penRows;
                // Recorders with no pen rows still get a node, just without children.
                if (!recorderPens.TryGetValue(recorderId, out penRows))
                    continue;
                foreach (var row in penRows)
                {
                    // Each pen leaf keeps column 0 of its pen row in Tag, which UpdateSelectedPens
                    // converts back to a uint id; the leaf starts checked when that id is already
                    // in SelectedPens.
                    treeNode.Nodes.Add(new TreeNode(row[10] + " " + row[27])
                                           {
                                               Tag = row[0],
                                               Checked = (this.SelectedPens != null) && this.SelectedPens.Contains(Convert.ToUInt32(row[0]))
                                           });
                }
            }
        }
        // Заполнение узла ветвями перьев.
        private void FillPensNode(TreeNode node, uint recorderId)
        {
            // Builds the same kind of pen leaves as FillNode, but from a filtered copy of the pen
            // table for one recorder instead of the pre-grouped dictionary.
            DataTable pensTable = RalvatixDataBase.GetPensTable(recorderId);
            foreach (DataRow row in pensTable.Rows)
            {
                node.Nodes.Add(new TreeNode(row[10] + " " + row[27])
                                   {
                                       Tag = row[0],
                                       Checked = (this.SelectedPens != null) && this.SelectedPens.Contains(Convert.ToUInt32(row[0]))
                                   });
            }
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // Only the pen leaves under the three categories are synchronized, so ids in
            // SelectedPens that have no leaf in the tree stay as they were.
            UpdateSelectedPens(_mBaseNode);
            UpdateSelectedPens(_mDerivedNode);
            UpdateSelectedPens(_mEventNode);
            this.Result = DialogResult.OK;
            this.Close();
        }
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Result = DialogResult.Cancel;
            this.Close();
        }
        // Обновляет список выбранных перьев по состоянию дерева.
        private void UpdateSelectedPens(TreeNode node)
        {
            // Walks exactly two levels below the category: recorder nodes, then their pen leaves.
            // For example, with SelectedPens {5, 8}, a checked leaf with Tag 9 and an unchecked
            // leaf with Tag 5, the set becomes {8, 9}.
            foreach (TreeNode child in node.Nodes)
            {
                foreach (TreeNode node2 in child.Nodes)
                {
                    var id = Convert.ToUInt32(node2.Tag);
                    if (node2.Checked)
                    {
                        if (!this.SelectedPens.Contains(id))
                        {
                            this.SelectedPens.Add(id);
                        }
                    }
                    else
                    {
                        this.SelectedPens.Remove(id);
                    }
                }
            }
        }
        // Скрывает группы чекбоксов у дочерних элементов первого уровня.
        private void HideChildsCheckBoxes(TreeNode node)
        {
            foreach(TreeNode child in node.Nodes)
            {
                this.HideCheckBox(child);
            }
        }
        // Скрывает чекбокс у переданного узла.
        private void HideCheckBox(TreeNode node)
        {
            // State 0 under the state-image mask clears the item's state image, which is what
            // draws its checkbox, so the node shows none.
            TVITEM tvItem = new TVITEM();
            tvItem.hItem = node.Handle;
            tvItem.mask = TVIF_STATE;
            tvItem.stateMask = TVIS_STATEIMAGEMASK;
            tvItem.state = 0;

            // The structure is copied to unmanaged memory for the message and freed right after
            // SendMessage returns, since that call is synchronous.
            IntPtr lpTvItem = Marshal.AllocHGlobal(Marshal.SizeOf(tvItem));
            Marshal.StructureToPtr(tvItem, lpTvItem, false);
            IntPtr ret = SendMessage(Tree.Handle, TVM_SETITEM,
                IntPtr.Zero, lpTvItem);
            Marshal.FreeHGlobal(lpTvItem);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.Tree = new System.Windows.Forms.TreeView();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ButtonCancel);
            this.panel2.Controls.Add(this.ButtonOk);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 547);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(448, 49);
            this.panel2.TabIndex = 2;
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
            // Tree
            // 
            this.Tree.CheckBoxes = true;
            this.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tree.Location = new System.Drawing.Point(0, 0);
            this.Tree.Name = "Tree";
            this.Tree.Size = new System.Drawing.Size(448, 547);
            this.Tree.TabIndex = 3;
            // 
            // RalvatixPensCollectionEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 596);
            this.Controls.Add(this.Tree);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "RalvatixPensCollectionEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выбор перьев";
            this.Shown += new System.EventHandler(this.RalvatixPensCollectionEditorForm_Shown);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.Button ButtonOk;
        private TreeView Tree;
        #endregion

        #region Fields
        /// <summary>
        /// Category nodes kept between UpdateTree and ButtonOk_Click; they are null until the form
        /// has been shown.
        /// </summary>
        private TreeNode _mRootNode;
        private TreeNode _mBaseNode;
        private TreeNode _mDerivedNode;
        private TreeNode _mEventNode;
        #endregion
    }
}
