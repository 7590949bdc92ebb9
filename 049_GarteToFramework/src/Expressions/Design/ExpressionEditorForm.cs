/*
 * Hosts a dialog for editing expression text, with trees of operators, functions and fields that
 * the user double-clicks or drags into a RichTextBox. The constructor stores an
 * IExpressionDataService, or a private implementation that returns empty collections when none is
 * given. Load fills the trees from fixed lists and from that service, builds two regular
 * expressions and colors the text, and every later text change recolors it. Each insertable node
 * carries a string and a caret offset, so the caret can land inside the inserted parentheses.
 * Check and closing with OK both run the expression Parser and report an ErrorExp to the user,
 * while Open and Save move the text to and from a file.
 */
namespace GarteTo.Framework.Expressions.Design
{
    using System;
    using System.IO;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    using GarteTo.Framework.Localization;
    using GarteTo.Framework.Utilities;
    using GarteTo.Framework.Windows.Forms;
    using Framework.Expressions;

    /// <summary>
    /// Represents a form that provides expression editing capabilities.
    /// </summary>
    public class ExpressionEditorForm : Form, IExpressionEditorForm, IFormBase
    {
        #region << Fields >>

        /// <summary>
        /// Pattern for parentheses, the &amp; and + signs and every name in
        /// BuiltInFunctions.FuncsKeys. It stays null until BuildKeywords runs during Load, and
        /// HighLightCode does nothing while it is null.
        /// </summary>
        private Regex _keyWords = null;
        /// <summary>
        /// Pattern of whole-word environment variable names. It is left null when the service
        /// returns no variable collection, and then HighLightCode never colors anything.
        /// </summary>
        private Regex _varNames = null;

        /// <summary>
        /// Source of detail context, variables, data source fields, details and custom functions
        /// for the trees; the constructor makes sure it is not null.
        /// </summary>
        private IExpressionDataService expressionDataService = null;

        #endregion

        #region << Constructors >>

        /// <summary>
        /// Represents a form that provides expression editing capabilities.
        /// </summary>
        /// <param name="expressionDataService">A object that defines the functionality to call function, get variables from editor.</param>
        public ExpressionEditorForm(IExpressionDataService expressionDataService)
        {
            InitializeComponent();
            // A null argument is replaced by EmptyIExpressionDataService, so later calls such as
            // GetCustomFuntions and GetDetailEnvironment are made on the service without null
            // checks.
            if (expressionDataService != null)
                this.expressionDataService = expressionDataService;
            else
                this.expressionDataService = new EmptyIExpressionDataService();
            // Any text change, including setting Expression, calls HighLightCode, which returns at
            // once until Load has built both patterns.
            this.expressionTextBox.TextChanged += new EventHandler(expressionTextBox_TextChanged);
        }
        #endregion << Constructors >>

        #region <<Method>>

                /// <summary>
                /// Joins the four fixed operator patterns with one \b-bounded alternative per
                /// built-in function name, longest names first. With names sin and sqrt the pattern
                /// becomes \(|\)|\&amp;|\+|\bsqrt\b|\bsin\b.
                /// </summary>
                private void BuildKeywords()
        {
            string keyWords =           @"\(|\)|\&|\+";
            // The comparison is b against a, so the sort is by descending length, and it reorders
            // BuiltInFunctions.FuncsKeys itself before the names are joined.
            BuiltInFunctions.FuncsKeys.Sort(delegate(string a, string b) { return b.Length.CompareTo(a.Length); });
            foreach(string funcName in BuiltInFunctions.FuncsKeys)
                keyWords = keyWords +"|"+ @"\b" + funcName + @"\b";
            _keyWords = new Regex(keyWords);
        }

        /// <summary>
        /// Collects the text of every environment variable node at any depth and turns the texts
        /// into one alternation of whole-word patterns, so variables x and y give \bx\b|\by\b.
        /// </summary>
        private void BuildVariableNames()
        {
            if (expressionDataService == null)
                return;

            ExpressionDataTreeNodeCollection envVar = expressionDataService.GetEnvironmentVariables();
            // A null collection leaves _varNames null, which keeps HighLightCode from coloring
            // keywords as well.
            if (envVar == null)
                return;

            List<string> temp = new List<string>();
            ExstructNodes(temp, envVar);
            // Each name is wrapped in word boundaries so it is not matched inside a longer word.
            temp = temp.ConvertAll<string>((p) => { return "\\b"+p+"\\b"; });
            string varNames = string.Join("|", temp.ToArray());
            _varNames = new Regex(varNames);

        }

        /// <summary>
        /// Depth-first walk that adds each node's Text before the texts of its children, recursing
        /// whenever a node has at least one child.
        /// </summary>
        private static void ExstructNodes(List<string> destList, ExpressionDataTreeNodeCollection collection)
        {
            foreach (ExpressionDataTreeNode node in collection)
            {
                destList.Add(node.Text);
                if (node.Nodes != null && node.Nodes.Count > 0)
                    ExstructNodes(destList, node.Nodes);
            }
        }

        private void expressionTextBox_TextChanged(object sender, EventArgs e)
        {
            HighLightCode();
        }

        /// <summary>
        /// Repaints the whole text: first all black, then keyword matches blue, then variable
        /// matches green, so a span matching both patterns ends up green. The caret and selection
        /// are saved first and put back last, because each Select call moves them.
        /// </summary>
        private void HighLightCode()
        {
            // Both patterns are built in Load, so text set through Expression before then stays
            // uncolored until the Load handler calls this method.
            if (_keyWords == null)
                return;
            if (_varNames == null)
                return;

            // Any exception raised while coloring is caught and discarded by the empty catch
            // below, leaving the text partly colored.
            try
            {
                // Saved before the Select calls below change them.
                int selectionStart = expressionTextBox.SelectionStart;
                int selectionLength = expressionTextBox.SelectionLength;

                expressionTextBox.SelectionStart = 0;
                expressionTextBox.SelectionLength = expressionTextBox.TextLength;
                // Resetting to black clears colors left from earlier text, such as a keyword that
                // was edited into a plain word.
                expressionTextBox.SelectionColor = Color.Black;

                foreach (Match keyWord in _keyWords.Matches(expressionTextBox.Text))
                {
                    expressionTextBox.Select(keyWord.Index, keyWord.Length);
                    expressionTextBox.SelectionColor = Color.Blue;
                }

                // Runs after the keyword pass, so green wins where both patterns match the same
                // characters.
                foreach (Match varName in _varNames.Matches(expressionTextBox.Text))
                {
                    expressionTextBox.Select(varName.Index, varName.Length);
                    expressionTextBox.SelectionColor = Color.Green;
                }

                // Restoring start and then length puts the user's selection back as it was before
                // coloring.
                expressionTextBox.SelectionStart = selectionStart;
                expressionTextBox.SelectionLength = selectionLength;
            }
            catch
            {
            }
        }


        #endregion <<Method>>

        #region Windows Form Designer generated code

        private LocalizationProvider localizationProvider1;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private IContainer components;
        private StatusStrip statusBar;
        private Panel okCancelButtonsPanel;
        private Button cancelButton;
        private Button okButton;
        /// <summary>
        /// The editing surface; every insert, highlight and status update works on its Text,
        /// SelectionStart and Lines.
        /// </summary>
        private RichTextBox expressionTextBox;
        private Splitter textBoxTabControlSplitter;
        private Panel accessibleFieldsPanel;
        /// <summary>
        /// Tree whose nodes carry ExpressionDataTreeNode tags from the data service; children with
        /// empty text are placeholders that are replaced when the node expands.
        /// </summary>
        private TreeView accessibleFieldsTreeView;
        private Splitter operationsAccessibleFieldsSplitter;
        private TabControl operationsTabControl;
        private TabPage operatorsTabPage;
        private TreeView operatorsTreeView;
        private TabPage functionsTabPage;
        private TreeView functionsTreeView;
        private ToolStripButton openToolStripButton;
        private ToolStripButton saveToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton checkSyntaxToolStripButton;
        private ToolStrip toolStrip;
        private ToolStripStatusLabel columnNumberToolStripStatusLabel;
        private ToolStripStatusLabel lineNumberToolStripStatusLabel;
        private ToolStripStatusLabel selectedToolStripStatusLabel;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds items created with it as their container, such as
            // localizationProvider1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The operator and function trees get sample nodes here that
        /// FillOperatorsTree and FillFunctionsTree clear on Load. Every control is registered with
        /// localizationProvider1, most with no bindings; the bound ones map a resource group and
        /// key to the Text or ToolTipText property, with the given default text. Docking follows
        /// the order in which controls are added to the form at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            TreeNode treeNode1 = new TreeNode("Node3");
            TreeNode treeNode2 = new TreeNode("Node4");
            TreeNode treeNode3 = new TreeNode("Operators", new TreeNode[] { treeNode1, treeNode2 });
            TreeNode treeNode4 = new TreeNode("Node1");
            TreeNode treeNode5 = new TreeNode("Node2");
            TreeNode treeNode6 = new TreeNode("Functions", new TreeNode[] { treeNode4, treeNode5 });
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExpressionEditorForm));
            this.localizationProvider1 = new LocalizationProvider(this.components);
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.statusBar = new StatusStrip();
            this.columnNumberToolStripStatusLabel = new ToolStripStatusLabel();
            this.lineNumberToolStripStatusLabel = new ToolStripStatusLabel();
            this.selectedToolStripStatusLabel = new ToolStripStatusLabel();
            this.okCancelButtonsPanel = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.expressionTextBox = new RichTextBox();
            this.textBoxTabControlSplitter = new Splitter();
            this.accessibleFieldsPanel = new Panel();
            this.accessibleFieldsTreeView = new TreeView();
            this.operationsAccessibleFieldsSplitter = new Splitter();
            this.operationsTabControl = new TabControl();
            this.operatorsTabPage = new TabPage();
            this.operatorsTreeView = new TreeView();
            this.functionsTabPage = new TabPage();
            this.functionsTreeView = new TreeView();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStrip = new ToolStrip();
            this.openToolStripButton = new ToolStripButton();
            this.saveToolStripButton = new ToolStripButton();
            this.checkSyntaxToolStripButton = new ToolStripButton();
            this.statusBar.SuspendLayout();
            this.okCancelButtonsPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.accessibleFieldsPanel.SuspendLayout();
            this.operationsTabControl.SuspendLayout();
            this.operatorsTabPage.SuspendLayout();
            this.functionsTabPage.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // localizationProvider1
            // 
            this.localizationProvider1.SetLocalization(this.localizationProvider1, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            // 
            // openFileDialog
            // 
            this.localizationProvider1.SetLocalization(this.openFileDialog, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            // 
            // saveFileDialog
            // 
            this.localizationProvider1.SetLocalization(this.saveFileDialog, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new ToolStripItem[] {
                this.columnNumberToolStripStatusLabel,
                this.lineNumberToolStripStatusLabel,
                this.selectedToolStripStatusLabel});
            this.localizationProvider1.SetLocalization(this.statusBar, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.statusBar.Location = new Point(0, 440);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new Size(664, 22);
            this.statusBar.TabIndex = 5;
            // 
            // columnNumberToolStripStatusLabel
            // 
            this.localizationProvider1.SetLocalization(this.columnNumberToolStripStatusLabel, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.columnNumberToolStripStatusLabel.Margin = new Padding(6, 3, 3, 2);
            this.columnNumberToolStripStatusLabel.Name = "columnNumberToolStripStatusLabel";
            this.columnNumberToolStripStatusLabel.Size = new Size(118, 17);
            this.columnNumberToolStripStatusLabel.Text = "toolStripStatusLabel2";
            // 
            // lineNumberToolStripStatusLabel
            // 
            this.localizationProvider1.SetLocalization(this.lineNumberToolStripStatusLabel, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.lineNumberToolStripStatusLabel.Margin = new Padding(6, 3, 3, 2);
            this.lineNumberToolStripStatusLabel.Name = "lineNumberToolStripStatusLabel";
            this.lineNumberToolStripStatusLabel.Size = new Size(118, 17);
            this.lineNumberToolStripStatusLabel.Text = "toolStripStatusLabel1";
            // 
            // selectedToolStripStatusLabel
            // 
            this.localizationProvider1.SetLocalization(this.selectedToolStripStatusLabel, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.selectedToolStripStatusLabel.Margin = new Padding(6, 3, 0, 2);
            this.selectedToolStripStatusLabel.Name = "selectedToolStripStatusLabel";
            this.selectedToolStripStatusLabel.Size = new Size(389, 17);
            this.selectedToolStripStatusLabel.Spring = true;
            this.selectedToolStripStatusLabel.Text = " ";
            // 
            // okCancelButtonsPanel
            // 
            this.okCancelButtonsPanel.Controls.Add(this.tableLayoutPanel1);
            this.okCancelButtonsPanel.Dock = DockStyle.Bottom;
            this.localizationProvider1.SetLocalization(this.okCancelButtonsPanel, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.okCancelButtonsPanel.Location = new Point(0, 408);
            this.okCancelButtonsPanel.Name = "okCancelButtonsPanel";
            this.okCancelButtonsPanel.Size = new Size(664, 32);
            this.okCancelButtonsPanel.TabIndex = 20;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.okButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.tableLayoutPanel1, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(664, 32);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.AutoSize = true;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Dock = DockStyle.Right;
            this.okButton.FlatStyle = FlatStyle.System;
            this.localizationProvider1.SetLocalization(this.okButton, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[] {
                new LocalizationBind("Common.Dialogs", "OK", "Text", "OK")}));
            this.okButton.Location = new Point(505, 3);
            this.okButton.Margin = new Padding(6, 3, 3, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 26);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.AutoSize = true;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Dock = DockStyle.Right;
            this.cancelButton.FlatStyle = FlatStyle.System;
            this.localizationProvider1.SetLocalization(this.cancelButton, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[] {
                new LocalizationBind("Common.Dialogs", "Cancel", "Text", "Cancel")}));
            this.cancelButton.Location = new Point(586, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 26);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            // 
            // expressionTextBox
            // 
            this.expressionTextBox.AllowDrop = true;
            this.expressionTextBox.Dock = DockStyle.Bottom;
            this.expressionTextBox.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.localizationProvider1.SetLocalization(this.expressionTextBox, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.expressionTextBox.Location = new Point(0, 280);
            this.expressionTextBox.Multiline = true;
            this.expressionTextBox.Name = "expressionTextBox";
            this.expressionTextBox.ScrollBars = RichTextBoxScrollBars.Both;
            this.expressionTextBox.Size = new Size(664, 128);
            this.expressionTextBox.TabIndex = 3;
            this.expressionTextBox.WordWrap = false;
            this.expressionTextBox.DragDrop += new DragEventHandler(this.expressionTextBox_DragDrop);
            this.expressionTextBox.KeyUp += new KeyEventHandler(this.expressionTextBox_KeyUp);
            this.expressionTextBox.MouseUp += new MouseEventHandler(this.expressionTextBox_MouseUp);
            this.expressionTextBox.DragOver += new DragEventHandler(this.expressionTextBox_DragOver);
            // 
            // textBoxTabControlSplitter
            // 
            this.textBoxTabControlSplitter.Dock = DockStyle.Bottom;
            this.localizationProvider1.SetLocalization(this.textBoxTabControlSplitter, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.textBoxTabControlSplitter.Location = new Point(0, 277);
            this.textBoxTabControlSplitter.Name = "textBoxTabControlSplitter";
            this.textBoxTabControlSplitter.Size = new Size(664, 3);
            this.textBoxTabControlSplitter.TabIndex = 4;
            this.textBoxTabControlSplitter.TabStop = false;
            // 
            // accessibleFieldsPanel
            // 
            this.accessibleFieldsPanel.Controls.Add(this.accessibleFieldsTreeView);
            this.accessibleFieldsPanel.Dock = DockStyle.Left;
            this.localizationProvider1.SetLocalization(this.accessibleFieldsPanel, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.accessibleFieldsPanel.Location = new Point(0, 25);
            this.accessibleFieldsPanel.Name = "accessibleFieldsPanel";
            this.accessibleFieldsPanel.Size = new Size(272, 252);
            this.accessibleFieldsPanel.TabIndex = 27;
            // 
            // accessibleFieldsTreeView
            // 
            this.accessibleFieldsTreeView.Dock = DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.accessibleFieldsTreeView, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.accessibleFieldsTreeView.Location = new Point(0, 0);
            this.accessibleFieldsTreeView.Name = "accessibleFieldsTreeView";
            this.accessibleFieldsTreeView.Size = new Size(272, 252);
            this.accessibleFieldsTreeView.TabIndex = 0;
            this.accessibleFieldsTreeView.BeforeExpand += new TreeViewCancelEventHandler(this.accessibleFieldsTreeView_BeforeExpand);
            this.accessibleFieldsTreeView.DoubleClick += new EventHandler(this.TreeView_DoubleClick);
            this.accessibleFieldsTreeView.AfterSelect += new TreeViewEventHandler(this.TreeView_AfterSelect);
            this.accessibleFieldsTreeView.ItemDrag += new ItemDragEventHandler(this.TreeView_ItemDrag);
            // 
            // operationsAccessibleFieldsSplitter
            // 
            this.localizationProvider1.SetLocalization(this.operationsAccessibleFieldsSplitter, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.operationsAccessibleFieldsSplitter.Location = new Point(272, 25);
            this.operationsAccessibleFieldsSplitter.Name = "operationsAccessibleFieldsSplitter";
            this.operationsAccessibleFieldsSplitter.Size = new Size(3, 252);
            this.operationsAccessibleFieldsSplitter.TabIndex = 1;
            this.operationsAccessibleFieldsSplitter.TabStop = false;
            // 
            // operationsTabControl
            // 
            this.operationsTabControl.Controls.Add(this.operatorsTabPage);
            this.operationsTabControl.Controls.Add(this.functionsTabPage);
            this.operationsTabControl.Dock = DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.operationsTabControl, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.operationsTabControl.Location = new Point(275, 25);
            this.operationsTabControl.Name = "operationsTabControl";
            this.operationsTabControl.SelectedIndex = 0;
            this.operationsTabControl.Size = new Size(389, 252);
            this.operationsTabControl.TabIndex = 2;
            // 
            // operatorsTabPage
            // 
            this.operatorsTabPage.Controls.Add(this.operatorsTreeView);
            this.localizationProvider1.SetLocalization(this.operatorsTabPage, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[] {
                new LocalizationBind("Framework.Expressions.Design.ExpressionEditorForm", "Operators", "Text", "Operators")}));
            this.operatorsTabPage.Location = new Point(4, 22);
            this.operatorsTabPage.Name = "operatorsTabPage";
            this.operatorsTabPage.Size = new Size(381, 226);
            this.operatorsTabPage.TabIndex = 0;
            this.operatorsTabPage.Text = "Operators";
            this.operatorsTabPage.UseVisualStyleBackColor = true;
            // 
            // operatorsTreeView
            // 
            this.operatorsTreeView.AllowDrop = true;
            this.operatorsTreeView.Dock = DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.operatorsTreeView, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.operatorsTreeView.Location = new Point(0, 0);
            this.operatorsTreeView.Name = "operatorsTreeView";
            treeNode1.Name = "";
            treeNode1.Text = "Node3";
            treeNode2.Name = "";
            treeNode2.Text = "Node4";
            treeNode3.Name = "";
            treeNode3.Text = "Operators";
            this.operatorsTreeView.Nodes.AddRange(new TreeNode[] { treeNode3 });
            this.operatorsTreeView.Size = new Size(381, 226);
            this.operatorsTreeView.TabIndex = 0;
            this.operatorsTreeView.DoubleClick += new EventHandler(this.TreeView_DoubleClick);
            this.operatorsTreeView.AfterSelect += new TreeViewEventHandler(this.TreeView_AfterSelect);
            this.operatorsTreeView.ItemDrag += new ItemDragEventHandler(this.TreeView_ItemDrag);
            // 
            // functionsTabPage
            // 
            this.functionsTabPage.Controls.Add(this.functionsTreeView);
            this.localizationProvider1.SetLocalization(this.functionsTabPage, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[] {
                new LocalizationBind("Framework.Expressions.Design.ExpressionEditorForm", "Functions", "Text", "Functions")}));
            this.functionsTabPage.Location = new Point(4, 22);
            this.functionsTabPage.Name = "functionsTabPage";
            this.functionsTabPage.Size = new Size(381, 226);
            this.functionsTabPage.TabIndex = 1;
            this.functionsTabPage.Text = "Functions";
            this.functionsTabPage.UseVisualStyleBackColor = true;
            this.functionsTabPage.Visible = false;
            // 
            // functionsTreeView
            // 
            this.functionsTreeView.AllowDrop = true;
            this.functionsTreeView.Dock = DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.functionsTreeView, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.functionsTreeView.Location = new Point(0, 0);
            this.functionsTreeView.Name = "functionsTreeView";
            treeNode4.Name = "";
            treeNode4.Text = "Node1";
            treeNode5.Name = "";
            treeNode5.Text = "Node2";
            treeNode6.Name = "";
            treeNode6.Text = "Functions";
            this.functionsTreeView.Nodes.AddRange(new TreeNode[] { treeNode6 });
            this.functionsTreeView.Size = new Size(381, 226);
            this.functionsTreeView.TabIndex = 2;
            this.functionsTreeView.DoubleClick += new EventHandler(this.TreeView_DoubleClick);
            this.functionsTreeView.AfterSelect += new TreeViewEventHandler(this.TreeView_AfterSelect);
            this.functionsTreeView.ItemDrag += new ItemDragEventHandler(this.TreeView_ItemDrag);
            // 
            // toolStripSeparator1
            // 
            this.localizationProvider1.SetLocalization(this.toolStripSeparator1, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
                this.openToolStripButton,
                this.saveToolStripButton,
                this.toolStripSeparator1,
                this.checkSyntaxToolStripButton});
            this.localizationProvider1.SetLocalization(this.toolStrip, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[0]));
            this.toolStrip.Location = new Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(664, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = global::GarteTo.Framework.Properties.Resources.Open;
            this.openToolStripButton.ImageTransparentColor = Color.Magenta;
            this.localizationProvider1.SetLocalization(this.openToolStripButton, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[] {
                new LocalizationBind("Common.Dialogs", "Open", "ToolTipText", "Open")}));
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new Size(23, 22);
            this.openToolStripButton.Text = "toolStripButton1";
            this.openToolStripButton.ToolTipText = "Open";
            this.openToolStripButton.Click += new EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = global::GarteTo.Framework.Properties.Resources.Save;
            this.saveToolStripButton.ImageTransparentColor = Color.Magenta;
            this.localizationProvider1.SetLocalization(this.saveToolStripButton, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[] {
                new LocalizationBind("Common.Dialogs", "Save", "ToolTipText", "Save")}));
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new Size(23, 22);
            this.saveToolStripButton.Text = "toolStripButton2";
            this.saveToolStripButton.ToolTipText = "Save";
            this.saveToolStripButton.Click += new EventHandler(this.saveToolStripButton_Click);
            // 
            // checkSyntaxToolStripButton
            // 
            this.checkSyntaxToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.checkSyntaxToolStripButton.Image = global::GarteTo.Framework.Properties.Resources.CheckScript;
            this.checkSyntaxToolStripButton.ImageTransparentColor = Color.Magenta;
            this.localizationProvider1.SetLocalization(this.checkSyntaxToolStripButton, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[] {
                new LocalizationBind("Framework.Expressions.Design.ExpressionEditorForm", "CheckExpression", "ToolTipText", "Check expression")}));
            this.checkSyntaxToolStripButton.Name = "checkSyntaxToolStripButton";
            this.checkSyntaxToolStripButton.Size = new Size(23, 22);
            this.checkSyntaxToolStripButton.Text = "toolStripButton3";
            this.checkSyntaxToolStripButton.ToolTipText = "Check expression";
            this.checkSyntaxToolStripButton.Click += new EventHandler(this.checkSyntaxToolStripButton_Click);
            // 
            // ExpressionEditorForm
            // 
            this.AllowDrop = true;
            this.AutoScaleBaseSize = new Size(5, 13);
            this.AutoSize = true;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(664, 462);
            this.Controls.Add(this.operationsTabControl);
            this.Controls.Add(this.operationsAccessibleFieldsSplitter);
            this.Controls.Add(this.accessibleFieldsPanel);
            this.Controls.Add(this.textBoxTabControlSplitter);
            this.Controls.Add(this.expressionTextBox);
            this.Controls.Add(this.okCancelButtonsPanel);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.toolStrip);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.localizationProvider1.SetLocalization(this, new LocalizationBindCollection(this.localizationProvider1, (IList)new LocalizationBind[] {
                new LocalizationBind("Framework.Expressions.Design.ExpressionEditorForm", "ExpressionEditor", "Text", "Expression editor")}));
            this.MinimumSize = new Size(570, 350);
            this.Name = "ExpressionEditorForm";
            this.Text = "Expression Editor";
            this.Closing += new CancelEventHandler(this.ExpressionBindingEditorForm_Closing);
            this.Load += new EventHandler(this.ExpressionEditForm_Load);
            this.SizeChanged += new EventHandler(this.ExpressionEditorForm_SizeChanged);
            this.KeyDown += new KeyEventHandler(this.ExpressionEditorForm_KeyDown);
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.okCancelButtonsPanel.ResumeLayout(false);
            this.okCancelButtonsPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.accessibleFieldsPanel.ResumeLayout(false);
            this.operationsTabControl.ResumeLayout(false);
            this.operatorsTabPage.ResumeLayout(false);
            this.functionsTabPage.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region <<Properties>>

        /// <summary>
        /// Gets or sets an expression text that contains in the editor.
        /// </summary>
        public string Expression
        {
            // Reads and writes the RichTextBox text directly; nothing is trimmed here, though
            // closing with OK trims text that is only whitespace.
            get { return this.expressionTextBox.Text; }
            // Setting it raises TextChanged, which recolors the text once Load has built the
            // patterns.
            set { this.expressionTextBox.Text = value; }
        }

        #endregion <<Properties>>

        #region <<Nethods>>

        /// <summary>
        /// A new Parser is made on each call. Callers treat an ErrorExp result as a syntax error
        /// and any thrown exception as an unknown error.
        /// </summary>
        private AtomExp Parse()
        {
            Parser parser = new Parser();
            return parser.Parse(this.Expression);
        }

        /// <summary>
        /// Runs from the toolbar check button. A thrown exception shows its message in an error
        /// box; an ErrorExp shows a warning balloon over the text box and moves the caret; any
        /// other result shows the success message.
        /// </summary>
        private void Check()
        {
            AtomExp expression = null;
            try
            {
                expression = this.Parse();
            }
            catch (Exception exception)
            {
                string msgFormat = Language.CurrentLanguage.GetString("Framework.Expressions.Design.ExpressionEditorForm", "UnknowErrorMessage", "Unknown error with message: {0}");
                FrameworkFormFactory.Factory.ShowMessage(string.Format(msgFormat, exception.Message), "Expression editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if ((expression is ErrorExp) == true)
            {
                
                ErrorExp errorExp = expression as ErrorExp;
                string msgFormat = Language.CurrentLanguage.GetString("Framework.Expressions.Design.ExpressionEditorForm", "ErrorInPosition", "{0} in position {1}.");
                // Positions shown to the user are one based: ErrorPosition 4 is reported as
                // position 5.
                string msg = string.Format(msgFormat, errorExp.ErrorMessage, errorExp.ErrorPosition + 1);


                string title = Language.CurrentLanguage.GetString("Framework.Expressions.Design.ExpressionEditorForm", "InvalidExpressionTitle", "Expression is not valid");
                string text = msg;
                string link = "";
                Balloon balloon = new Balloon();
                balloon.ShowBalloon(title, text, link, ToolTipIcon.Warning, this.expressionTextBox, Point.Empty, true);

                // The caret goes to ErrorPosition + 1, index 5 for ErrorPosition 4, with nothing
                // selected, and ScrollToCaret brings it into view after the box gets focus.
                expressionTextBox.Select((expression as ErrorExp).ErrorPosition + 1, 0);
                expressionTextBox.Focus();
                expressionTextBox.ScrollToCaret();
                return;
            }
            // Reached only when parsing neither threw nor returned an ErrorExp.
            string msgSucc = Language.CurrentLanguage.GetString("Framework.Expressions.Design.ExpressionEditorForm", "SynataxCorrectMessage", "Syntax is correct.");
            FrameworkFormFactory.Factory.ShowMessage(msgSucc, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Replaces the designer's sample nodes with a localized Operators root holding five
        /// category nodes, expanded so the categories show at once.
        /// </summary>
        private void FillOperatorsTree()
        {
            operatorsTreeView.Nodes.Clear();
            TreeNode operatorsRoot = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Design.ExpressionEditorForm", "Operators", "Operators"));
            operatorsRoot.Nodes.AddRange(new TreeNode[] {
                GetArithmeticOperatorsNode(),
                GetComparisonOperatorsNode(),
                GetBolleanOperatorsNode(),
                GetStringOperatorsNode(),
                GetOtherOperatorsNode()
            });
            operatorsRoot.Expand();
            operatorsTreeView.Nodes.Add(operatorsRoot);
        }

        /// <summary>
        /// Each leaf's Tag is an ExpressionDataTreeNode holding the text to insert and a caret
        /// offset counted from that text's start. Inserting " + " at index 10 leaves the caret at
        /// 13, after the trailing space; " -" for Negate with offset 2 puts it at 12, right after
        /// the minus.
        /// </summary>
        private TreeNode GetArithmeticOperatorsNode()
        {
            TreeNode arithmeticOperatorsNode = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Arithmetic", "Arithmetic"));
            TreeNode[] nodes = new TreeNode[] {
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Add", "Add ( x + y ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Subtract", "Subtract ( x - y ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Multiply", "Multiply ( x * y ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Divide", "Divide ( x / y ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "ResidueOfDivision", "Residue of division ( x mod y ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Negate", "Negate ( -x ) ")),
                        };
            // Setting Tag after AddRange works because the array and the tree hold the same node
            // objects; indexes 0 to 5 must match the array order above.
            arithmeticOperatorsNode.Nodes.AddRange(nodes);

            nodes[0].Tag = new ExpressionDataTreeNode(" + ", 3);
            nodes[1].Tag = new ExpressionDataTreeNode(" - ", 3);
            nodes[2].Tag = new ExpressionDataTreeNode(" * ", 3);
            nodes[3].Tag = new ExpressionDataTreeNode(" / ", 3);
            nodes[4].Tag = new ExpressionDataTreeNode(" mod ", 5);
            nodes[5].Tag = new ExpressionDataTreeNode(" -", 2);
            return arithmeticOperatorsNode;
        }

        /// <summary>
        /// Each offset here equals the length of the inserted string, so the caret ends after the
        /// operator and its trailing space, for example " != " with offset 4.
        /// </summary>
        private TreeNode GetComparisonOperatorsNode()
        {
            TreeNode comparisonOperatorsNode = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Comparisons", "Comparisons"));
            TreeNode[] nodes = new TreeNode[] {
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Equal", "Equal ( x = y ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "NotEqual", "Not equal ( x != y ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "LessThen", "Less then ( x < y ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "GreaterThen", "Greater then ( x > y ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "LessOrEqual", "Less or equal ( x <= y ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "GreaterOrEqual", "Greater or equal ( x >= y ) ")),
                        };
            nodes[0].Tag = new ExpressionDataTreeNode(" = ", 3);
            nodes[1].Tag = new ExpressionDataTreeNode(" != ", 4);
            nodes[2].Tag = new ExpressionDataTreeNode(" < ", 3);
            nodes[3].Tag = new ExpressionDataTreeNode(" > ", 3);
            nodes[4].Tag = new ExpressionDataTreeNode(" <= ", 4);
            nodes[5].Tag = new ExpressionDataTreeNode(" >= ", 4);
            comparisonOperatorsNode.Nodes.AddRange(nodes);
            return comparisonOperatorsNode;
        }

        /// <summary>
        /// The only string operator is concatenation with &amp;, which the keyword pattern also
        /// colors blue.
        /// </summary>
        private TreeNode GetStringOperatorsNode()
        {
            TreeNode stringOperatorsNode = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Strings", "Strings"));
            TreeNode concat = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Concatenate", "Concatenate ( x & y ) "));
            concat.Tag = new ExpressionDataTreeNode(" & ", 3);
            stringOperatorsNode.Nodes.Add(concat);
            return stringOperatorsNode;
        }

        /// <summary>
        /// Offsets equal the string lengths: " not " and " and " are five characters, " or " is
        /// four.
        /// </summary>
        private TreeNode GetBolleanOperatorsNode()
        {
            TreeNode bolleanOperatorsNode = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Boolean", "Boolean"));
            TreeNode[] nodes = new TreeNode[] {
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Not", "Not ( not x ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "And", "And ( x and y ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Or", "Or ( x or y ) ")),
                        };
            nodes[0].Tag = new ExpressionDataTreeNode(" not ", 5);
            nodes[1].Tag = new ExpressionDataTreeNode(" and ", 5);
            nodes[2].Tag = new ExpressionDataTreeNode(" or ", 4);
            bolleanOperatorsNode.Nodes.AddRange(nodes);
            return bolleanOperatorsNode;
        }

        /// <summary>
        /// true and false put the caret at the end (6 and 7). The bracket entries use offset 3,
        /// which in " (  ) " falls between the two inner spaces and in " [ , ] " lands just before
        /// the comma.
        /// </summary>
        private TreeNode GetOtherOperatorsNode()
        {
            TreeNode otherOperatorsNode = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Other", "Other"));
            TreeNode[] nodes = new TreeNode[] {
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "True", "True ( true ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "False", "False ( false ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Parentheses", "Parentheses ( () ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "SquareBrackets", "Square brackets ( [] ) ")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Operators", "Vector", "Vector value ( [x,y] ) ")),
                        };
            nodes[0].Tag = new ExpressionDataTreeNode(" true ", 6);
            nodes[1].Tag = new ExpressionDataTreeNode(" false ", 7);
            nodes[2].Tag = new ExpressionDataTreeNode(" (  ) ", 3);
            nodes[3].Tag = new ExpressionDataTreeNode(" [  ] ", 3);
            nodes[4].Tag = new ExpressionDataTreeNode(" [ , ] ", 3);
            otherOperatorsNode.Nodes.AddRange(nodes);
            return otherOperatorsNode;
        }



        /// <summary>
        /// Builds the Functions root with six fixed categories and, after them, the custom category
        /// only when that category has entries.
        /// </summary>
        private void FillFunctionsTree()
        {
            functionsTreeView.Nodes.Clear();
            TreeNode functionsRoot = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Design.ExpressionEditorForm", "Functions", "Functions"));
            functionsRoot.Nodes.AddRange(new TreeNode[]{
                GetMathFunctionsNode(),
                GetDateFunctionsNode(),
                GetStringFunctionsNode(),
                GetControlFunctionsNode(),
                GetSliderFunctionsNode(),
                GetOtherFunctionsNode()
            });

            // GetCustomFunctionsNode returns null when it found nothing, so an empty Custom node
            // is never shown.
            TreeNode customFunctionsNode = GetCustomFunctionsNode();
            if (customFunctionsNode != null)
                functionsRoot.Nodes.Add(customFunctionsNode);

            functionsRoot.Expand();
            functionsTreeView.Nodes.Add(functionsRoot);
        }

        /// <summary>
        /// Merges two sources under one node: the service's custom functions and
        /// BuiltInFunctions.UserFuncs. Service items are added with their own child nodes and no
        /// placeholders at the top level; each user function gets a generated call text.
        /// </summary>
        private TreeNode GetCustomFunctionsNode()
        {
            TreeNode customFunctionsNode = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Custom", "Custom function"));
            ExpressionDataTreeNodeCollection customFunctions = expressionDataService.GetCustomFuntions();
            ExpressionDataTreeNodeCollection builtInUserFunctions = new ExpressionDataTreeNodeCollection();
            if ((customFunctions != null) && (customFunctions.Count > 0))
            {
                AddToTree(customFunctionsNode, customFunctions, false);
            }
            if (BuiltInFunctions.UserFuncs.Count > 0)
            {
                // Entries that do not implement ICustomFunction are shown by name and inserted as
                // " name()" with offset name length + 1.
                foreach (string functionName in BuiltInFunctions.UserFuncs.Keys)
                {
                    object obj = BuiltInFunctions.GetFunction(functionName);
                    if (obj is ICustomFunction)
                    {
                        ICustomFunction function = (ICustomFunction) obj;
                        // An ICustomFunction gets one comma for every parameter after the first:
                        // name f with QuantityParameters 3 gives " f(,,)", and offset f.Length + 2
                        // = 3 puts the caret right after the opening parenthesis.
                        // QuantityParameters of 0 or 1 gives " f()".
                        StringBuilder desc = new StringBuilder(" " + functionName + '(');
                        for (int i = 1; i < function.QuantityParameters; i++)
                            desc.Append(',');
                        desc.Append(')');
                        builtInUserFunctions.Add(new ExpressionDataTreeNode(function.CustomDescription, desc.ToString(),
                            functionName.Length + 2));
                    }
                    else
                        builtInUserFunctions.Add(new ExpressionDataTreeNode(functionName, " " + functionName + "()",
                                                                            functionName.Length + 1));
                }
                AddToTree(customFunctionsNode, builtInUserFunctions, false);
            }
            // Returning null lets FillFunctionsTree leave the category out.
            if (customFunctionsNode.Nodes.Count > 0)
                return customFunctionsNode;
            else
                return null;
        }

        /// <summary>
        /// Offsets land between the parentheses: "sin (" is five characters, so "sin ()" uses 5,
        /// and "ceiling ()" uses 9.
        /// </summary>
        private TreeNode GetMathFunctionsNode()
        {
            TreeNode mathFunctionsNode = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Math", "Math"));
            TreeNode[] nodes = new TreeNode[] {
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Sin", "Sine ( sin (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Asin", "Arcsine ( asin (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Cos", "Cosine ( cos (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Acos", "Arccosine ( acos (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Tan", "Tangent ( tan (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Atan", "Arctangent ( atan (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "ToRad", "Convert degrees to radians ( torad (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "ToDeg", "Convert radians to degrees ( todeg (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Pi", "Returns PI value ( pi () )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Sqr", "Sqr (sqr (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Sqrt", "Square root (sqrt (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Log", "Natural logarithm ( log (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Exp", "Exp ( exp (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Sign", "Sign ( sign (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Abs", "Absolute value ( abs (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Round", "Round ( round (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Floor", "Floor ( floor (x) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Ceiling", "Ceiling (ceiling (x) )")),
                        };
            nodes[0].Tag = new ExpressionDataTreeNode("sin ()", 5);
            nodes[1].Tag = new ExpressionDataTreeNode("asin ()", 6);
            nodes[2].Tag = new ExpressionDataTreeNode("cos ()", 5);
            nodes[3].Tag = new ExpressionDataTreeNode("acos ()", 6);
            nodes[4].Tag = new ExpressionDataTreeNode("tan ()", 5);
            nodes[5].Tag = new ExpressionDataTreeNode("atan ()", 6);
            nodes[6].Tag = new ExpressionDataTreeNode("torad ()", 7);
            nodes[7].Tag = new ExpressionDataTreeNode("todeg ()", 7);
            nodes[8].Tag = new ExpressionDataTreeNode("pi ()", 5);
            nodes[9].Tag = new ExpressionDataTreeNode("sqr ()", 5);
            nodes[10].Tag = new ExpressionDataTreeNode("sqrt ()", 6);
            nodes[11].Tag = new ExpressionDataTreeNode("log ()", 5);
            nodes[12].Tag = new ExpressionDataTreeNode("exp ()", 5);
            nodes[13].Tag = new ExpressionDataTreeNode("sign ()", 6);
            nodes[14].Tag = new ExpressionDataTreeNode("abs ()", 5);
            nodes[15].Tag = new ExpressionDataTreeNode("round ()", 7);
            nodes[16].Tag = new ExpressionDataTreeNode("floor ()", 7);
            nodes[17].Tag = new ExpressionDataTreeNode("ceiling ()", 9);
            mathFunctionsNode.Nodes.AddRange(nodes);
            return mathFunctionsNode;
        }

        /// <summary>
        /// Single-argument entries put the caret between the parentheses, and the two-argument add
        /// functions put it before the comma: "addDays (" is nine characters, so offset 9 leaves
        /// the caret in the date slot.
        /// </summary>
        private TreeNode GetDateFunctionsNode()
        {
            TreeNode dateFunctionsNode = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "DateFunctions", "Date functions"));
            TreeNode[] nodes = new TreeNode[]{
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "GetMonth", "Month ( getMonth (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "GetDayOfWeek", "Day of week ( getDayOfWeek (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "GetQuarter", "Quarter ( getQuarter (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "AddDays", "Add days ( addDays (date, n) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "AddHours", "Add hours ( getDayOfWeek (date, n) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "AddMinutes", "Add minutes ( addMinutes (date, n) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "AddMonths", "Add months ( addMonths (date, n) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "AddSeconds", "Add seconds ( addSeconds (date, n) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "AddYears", "Add years ( addYears (date, n) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "GetDate", "Get date ( getDate (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "GetDayOfMonth", "Get day of month ( getDayOfMonth (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "GetDayOfYear", "Get day of year ( getDayOfYear (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "GetHour", "Get hour ( getHour (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "GetMinute", "Get minute ( getMinute (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "GetSecond", "Get second ( getSecond (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "GetYear", "Get year ( getYear (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "ToShortDateString", "To short date string ( toShortDateString (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "ToShortTimeString", "To short time string ( toShortTimeString (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "ParseDate", "Parse date from string yyyy/MM/dd hh:mm:ss ( parseDate (string) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "GetNow", "Get current date and time ( getNow () )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "GetMonthName", "Get month name( getMonthName (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "GetDayOfWeekName", "Get day of week name( getDayOfWeekName (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "ToDateTimeString", "To full date time string ( toDateTimeString (date) )")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "FormatDate", "Format date with pattern ( formatDate (date, pattern) )")),
                        };
            nodes[0].Tag = new ExpressionDataTreeNode("getMonth ()", 10);
            nodes[1].Tag = new ExpressionDataTreeNode("getDayOfWeek ()", 14);
            nodes[2].Tag = new ExpressionDataTreeNode("getQuarter ()", 12);
            nodes[3].Tag = new ExpressionDataTreeNode("addDays (, )", 9);
            nodes[4].Tag = new ExpressionDataTreeNode("addHours (, )", 10);
            nodes[5].Tag = new ExpressionDataTreeNode("addMinutes (, )", 12);
            nodes[6].Tag = new ExpressionDataTreeNode("addMonths (, )", 11);
            nodes[7].Tag = new ExpressionDataTreeNode("addSeconds (, )", 12);
            nodes[8].Tag = new ExpressionDataTreeNode("addYears (, )", 10);
            nodes[9].Tag = new ExpressionDataTreeNode("getDate ()", 9);
            nodes[10].Tag = new ExpressionDataTreeNode("getDayOfMonth ()", 15);
            nodes[11].Tag = new ExpressionDataTreeNode("getDayOfYear ()", 14);
            nodes[12].Tag = new ExpressionDataTreeNode("getHour ()", 9);
            nodes[13].Tag = new ExpressionDataTreeNode("getMinute ()", 11);
            nodes[14].Tag = new ExpressionDataTreeNode("getSecond ()", 11);
            nodes[15].Tag = new ExpressionDataTreeNode("getYear ()", 9);
            nodes[16].Tag = new ExpressionDataTreeNode("toShortDateString ()", 19);
            nodes[17].Tag = new ExpressionDataTreeNode("toShortTimeString ()", 19);
            nodes[18].Tag = new ExpressionDataTreeNode("parseDate ()", 11);
            nodes[19].Tag = new ExpressionDataTreeNode("getNow ()", 9);
            nodes[20].Tag = new ExpressionDataTreeNode("getMonthName ()", 15);
            nodes[21].Tag = new ExpressionDataTreeNode("getDayOfWeekName ()", 18);
            nodes[22].Tag = new ExpressionDataTreeNode("toDateTimeString ()", 18);
            // Here the offset is computed instead of written out: the last "(" is at index 11, so
            // the caret goes to 12, between the parentheses.
            nodes[23].Tag = new ExpressionDataTreeNode("formatDate ()", "formatDate ()".LastIndexOf("(") + 1);
           
            dateFunctionsNode.Nodes.AddRange(nodes);
            return dateFunctionsNode;
        }

        /// <summary>
        /// if gets a three-slot template with the caret at 4, after "if ("; switch is inserted with
        /// empty parentheses and the caret at 8, after "switch (".
        /// </summary>
        private TreeNode GetControlFunctionsNode()
        {
            TreeNode controlFunctionsNode = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "ControlFunctions", "Control functions"));
            TreeNode[] nodes = new TreeNode[]{
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "If", "if (condition, value1, value2)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Switch", "switch (condition1, value1, ..., default value)")),
                        };
            nodes[0].Tag = new ExpressionDataTreeNode("if (, , )", 4);
            nodes[1].Tag = new ExpressionDataTreeNode("switch ()", 8);
            controlFunctionsNode.Nodes.AddRange(nodes);
            return controlFunctionsNode;
        }

        /// <summary>
        /// Templates carry one empty slot per argument; offsets 8 and 7 place the caret just after
        /// "format (" and "range (".
        /// </summary>
        private TreeNode GetOtherFunctionsNode()
        {
            TreeNode otherFunctionsNode = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "OtherFunctions", "Other"));
            TreeNode[] nodes = new TreeNode[]{
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Format", "format (object, mask)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Range", "range (current value, range, zero point)")),
                        };
            nodes[0].Tag = new ExpressionDataTreeNode("format (, )", 8);
            nodes[1].Tag = new ExpressionDataTreeNode("range (, , )", 7);
            otherFunctionsNode.Nodes.AddRange(nodes);
            return otherFunctionsNode;
        }

        /// <summary>
        /// Each offset equals the length of the name plus " (", so the caret starts in the first
        /// argument; indexOf shows its optional start argument as a third slot.
        /// </summary>
        private TreeNode GetStringFunctionsNode()
        {
            TreeNode stringFunctionsNode = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "StringFunctions", "String functions"));
            TreeNode[] nodes = new TreeNode[]{
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Concat", "concat (string1, string2)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "IndexOf", "indexOf (string1, string2[, start])")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Insert", "insert (string, position, subString)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Length", "length (string)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "PadLeft", "padLeft (string, length, char)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "PadRight", "padRight (string, length, char)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Remove", "remove (string, start, length)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Replace", "replace (string, subString, newSubString)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "SubString", "subString (string, start, length)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "ToLower", "toLower (string)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "ToUpper", "toUpper (string)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "Trim", "trim (string)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "TrimEnd", "trimEnd (string)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "TrimStart", "trimStart (string)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "RegIsMatch", "regIsMatch (string, expressionString)")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "RegReplace", "regReplace (string, expressionString, newString)")),
                        };
            nodes[0].Tag = new ExpressionDataTreeNode("concat (, )", 8);
            nodes[1].Tag = new ExpressionDataTreeNode("indexOf (, , )", 9);
            nodes[2].Tag = new ExpressionDataTreeNode("insert (, , )", 8);
            nodes[3].Tag = new ExpressionDataTreeNode("length ()", 8);
            nodes[4].Tag = new ExpressionDataTreeNode("padLeft (, , )", 9);
            nodes[5].Tag = new ExpressionDataTreeNode("padRight (, , )", 10);
            nodes[6].Tag = new ExpressionDataTreeNode("remove (, , )", 8);
            nodes[7].Tag = new ExpressionDataTreeNode("replace (, , )", 9);
            nodes[8].Tag = new ExpressionDataTreeNode("subString (, , )", 11);
            nodes[9].Tag = new ExpressionDataTreeNode("toLower ()", 9);
            nodes[10].Tag = new ExpressionDataTreeNode("toUpper ()", 9);
            nodes[11].Tag = new ExpressionDataTreeNode("trim ()", 6);
            nodes[12].Tag = new ExpressionDataTreeNode("trimEnd ()", 9);
            nodes[13].Tag = new ExpressionDataTreeNode("trimStart ()", 11);
            nodes[14].Tag = new ExpressionDataTreeNode("regIsMatch (, )", 12);
            nodes[15].Tag = new ExpressionDataTreeNode("regReplace (, , )", 12);
            stringFunctionsNode.Nodes.AddRange(nodes);
            return stringFunctionsNode;
        }

        /// <summary>
        /// Two entries insert the same function name r, with one or two argument slots; "r (" is
        /// three characters, so both use offset 3. "a ()" uses offset 4, its full length, so the
        /// caret ends after the closing parenthesis.
        /// </summary>
        private TreeNode GetSliderFunctionsNode()
        {
            TreeNode sliderFunctionsNode = new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "SliderFunctions", "Slider functions"));
            TreeNode[] nodes = new TreeNode[]{
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "SliderPosition", "Get current slider position with offset (r (distance) or r (radius))")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "ValueToPoint", "Get value position at slider with offset (r (value, distance) or r (value, radius))")),
                            new TreeNode(Language.CurrentLanguage.GetString("Framework.Expressions.Functions", "SliderAngle", "Get slider radial position angle(a ())")),
                        };
            nodes[0].Tag = new ExpressionDataTreeNode("r ()", 3);
            nodes[1].Tag = new ExpressionDataTreeNode("r (, )", 3);
            nodes[2].Tag = new ExpressionDataTreeNode("a ()", 4);

            sliderFunctionsNode.Nodes.AddRange(nodes);
            return sliderFunctionsNode;
        }

        /// <summary>
        /// Walks the children and removes those whose Text is empty, which AddToTree adds as
        /// placeholders, and reports whether any were removed; a true result tells the expand
        /// handler that the node's details have not been loaded yet.
        /// </summary>
        private bool RemoveEmptyNode(TreeNodeCollection nodes)
        {
            bool retVal = false;
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].Text.Length == 0)
                {
                    nodes.Remove(nodes[i]);
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Loads children on demand: a node whose placeholder was just removed and that has a tag
        /// asks the service for details of its Value. When a collection comes back, its children
        /// are rebuilt from it, and each child again gets a placeholder when it has details of its
        /// own. Nodes without placeholders expand normally.
        /// </summary>
        private void accessibleFieldsTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (RemoveEmptyNode(e.Node.Nodes) && e.Node.Tag != null)
            {
                ExpressionDataTreeNodeCollection detailOfVariable = expressionDataService.GetDetailEnvironment(((ExpressionDataTreeNode)e.Node.Tag).Value);
                if (detailOfVariable != null)
                {
                    e.Node.Nodes.Clear();
                    AddToTree(e.Node, detailOfVariable, true);
                }
            }
        }
        
        /// <summary>
        /// Copies a collection into the tree under root and returns that same root. Every item
        /// costs one GetDetailEnvironment call; a non-empty answer adds an empty-text child when
        /// addFictionNode is true, which makes the node expandable until BeforeExpand replaces it.
        /// Children already present in the item's own Nodes are added recursively, always with
        /// placeholders enabled.
        /// </summary>
        private TreeNode AddToTree(TreeNode root, ExpressionDataTreeNodeCollection collection, bool addFictionNode)
        {
            for (int i = 0; i < collection.Count; i++)
            {
                TreeNode node = new TreeNode();
                node.Text = collection[i].Text;
                // The tag keeps the whole data node so drag, double-click, selection and expand
                // can later read EditorValue, CursorePosition, Selectable and Value.
                node.Tag = collection[i];

                ExpressionDataTreeNodeCollection dataTreeNodes = expressionDataService.GetDetailEnvironment(collection[i].Value);
                if ( (dataTreeNodes != null) && 
                    (dataTreeNodes.Count > 0) )
                {
                    // With addFictionNode false, details found for a node do not make it
                    // expandable here.
                    if (addFictionNode)
                        node.Nodes.Add(string.Empty);
                }
                root.Nodes.Add(node);
                // The recursion reads Count on collection[i].Nodes, so each item's Nodes must not
                // be null.
                AddToTree(node, collection[i].Nodes, true);
            }
            return root;
        }


        /// <summary>
        /// Adds up to three roots: detail context, accessible fields from the environment
        /// variables, and data source fields. Each root is added only when its service call returns
        /// a collection, even an empty one, and is expanded after being added.
        /// </summary>
        private void FillAccessibleFieldsTree()
        {
            if (expressionDataService == null)
                return;
            string valueName = Language.CurrentLanguage.GetString("Framework.Expressions.Design.ExpressionEditorForm", "DetailContext", "Detail context");
            TreeNode root = new TreeNode(valueName);
            ExpressionDataTreeNodeCollection detailContext = expressionDataService.GetDetailContext();
            if (detailContext != null)
            {
                AddToTree(root, detailContext, false);
                accessibleFieldsTreeView.Nodes.Add(root);
                root.Expand();
            }
            valueName = Language.CurrentLanguage.GetString("Framework.Expressions.Design.ExpressionEditorForm", "AccessibleFields", "Accessible fields");
            root = new TreeNode(valueName);
            ExpressionDataTreeNodeCollection  envVar = expressionDataService.GetEnvironmentVariables();
            if (envVar != null)
            {
                AddToTree(root, envVar, false);
                accessibleFieldsTreeView.Nodes.Add(root);
                root.Expand();
            }
            valueName = Language.CurrentLanguage.GetString("Framework.Expressions.Design.ExpressionEditorForm", "DataSourceFields", "Data source fields");
            root = new TreeNode(valueName);
            // $Value is the first child of the data source root, tagged with an
            // ExpressionDataTreeNode built from that text; it can be inserted only if that tag
            // reports Selectable.
            TreeNode tempRoot = new TreeNode("$Value");
            tempRoot.Tag = new ExpressionDataTreeNode("$Value");
            root.Nodes.Add(tempRoot);
            envVar = expressionDataService.GetDataSourceFields();
            if (envVar != null)
            {
                // Top-level data source fields get placeholders, unlike the two roots above.
                AddToTree(root, envVar, true);
                accessibleFieldsTreeView.Nodes.Add(root);
                root.Expand();
            }
        }

        /// <summary>
        /// Only nodes with a selectable ExpressionDataTreeNode tag start a drag; category roots and
        /// placeholders have no tag. The TreeNode itself is the drag data, with Copy as the only
        /// allowed effect.
        /// </summary>
        private void TreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = e.Item as TreeNode;
            if ((node != null) && (node.Tag != null) && (((ExpressionDataTreeNode)node.Tag).Selectable ))
            {
                this.DoDragDrop(e.Item, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Accepts only TreeNode data that has a tag. As the pointer moves, the caret follows it,
        /// and the selection length is set to 0 so only the caret shows where the drop will go.
        /// </summary>
        private void expressionTextBox_DragOver(object sender, DragEventArgs e)
        {
            object data = e.Data.GetData(typeof(TreeNode));
            TreeNode node = data as TreeNode;
            if ((node != null) && (node.Tag != null))
            {
                // e.X and e.Y are screen coordinates; the rest of the method works in the text
                // box's client coordinates.
                Point point = expressionTextBox.PointToClient(new Point(e.X, e.Y));
                // Within three pixels of the left or top edge, message 0xb6 is sent to the text
                // box, with -2 as wParam at the left edge and -1 as lParam at the top edge.
                if ((point.X >= expressionTextBox.Left) && (point.X <= (expressionTextBox.Left + 3)))
                {
                    SendMessage(new HandleRef(this.expressionTextBox, this.expressionTextBox.Handle), 0xb6, -2, 0);
                }
                if ((point.Y >= 0) && (point.Y <= 3))
                {
                    SendMessage(new HandleRef(this.expressionTextBox, this.expressionTextBox.Handle), 0xb6, 0, -1);
                }
                expressionTextBox.Focus();
                expressionTextBox.SelectionLength = 0;

                // SetCursore moves the caret under the pointer and refreshes the line and column
                // labels while dragging.
                SetCursore(point);

                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Inserts the dragged tag's EditorValue at the caret that DragOver last placed, using its
        /// caret offset; Selectable is not checked here, as ItemDrag starts drags only for
        /// selectable tags.
        /// </summary>
        private void expressionTextBox_DragDrop(object sender, DragEventArgs e)
        {
            object data = e.Data.GetData(typeof(TreeNode));
            TreeNode node = data as TreeNode;
            if ((node != null) && (node.Tag != null))
            {
                AddDropExpressionElementToText(((ExpressionDataTreeNode)node.Tag).EditorValue, ((ExpressionDataTreeNode)node.Tag).CursorePosition);
            }
        }


        private void SetCursore(Point point)
        {
            float fontWidth = 8f;
            int x = GetScrollPos(this.expressionTextBox.Handle, 0);
            x = (int)(x / fontWidth);
            int y = GetScrollPos(this.expressionTextBox.Handle, 1);
            int z = (point.Y / expressionTextBox.Font.Height) + y;
            int curSymbol = 0;
            int row = z;
            // A row below the last line is clamped to Lines.Length; the condition below then fails
            // and the else branch adds the column to the total length of all lines.
            if (z > expressionTextBox.Lines.Length)
                row = expressionTextBox.Lines.Length;

            for (int i = 0; i < row; i++)
                curSymbol += this.expressionTextBox.Lines[i].Length + 1;
            if ((expressionTextBox.Lines.Length > row) && (((point.X / fontWidth) + x) > (expressionTextBox.Lines[row].Length - 1)))
                expressionTextBox.SelectionStart = curSymbol + expressionTextBox.Lines[row].Length;
            else
                expressionTextBox.SelectionStart = curSymbol + ((int)(point.X / fontWidth)) + x;
            expressionTextBox.ScrollToCaret();
            // Refreshes the line and column labels for the new caret.
            CheckStatusInformation();
        }

        /// <summary>
        /// Inserts value at the caret, moves the caret to the old caret plus cursorePosition and
        /// focuses the box. Inserting "sin ()" at index 4 leaves the caret at 9, between the
        /// parentheses. Assigning Text raises TextChanged, so the new text is recolored.
        /// </summary>
        private void AddDropExpressionElementToText( string value, int cursorePosition)
        {
            // Scroll positions are read before Text is replaced and passed to message 0xB6
            // afterwards, the horizontal one divided by 8 as in SetCursore.
            int x = GetScrollPos(this.expressionTextBox.Handle, 0) / 8;
            int y = GetScrollPos(this.expressionTextBox.Handle, 1);
            int curSimvol = expressionTextBox.SelectionStart;
            this.expressionTextBox.Text = this.expressionTextBox.Text.Insert(this.expressionTextBox.SelectionStart, value);
            this.expressionTextBox.SelectionStart = curSimvol + cursorePosition;
            this.expressionTextBox.Focus();

            SendMessage(new HandleRef(this.expressionTextBox, this.expressionTextBox.Handle), 0xB6, x, 0);
            SendMessage(new HandleRef(this.expressionTextBox, this.expressionTextBox.Handle), 0xB6, 0, y);
        }

        /// <summary>
        /// StreamWriter writes UTF-8 without a byte-order mark. An IOException or access error while
        /// opening or writing is reported; the using block closes the file either way.
        /// </summary>
        private void Save()
        {
            // The filter comes from localized text in the description|pattern form that
            // FileDialog.Filter expects.
            saveFileDialog.Filter = Language.CurrentLanguage.GetString("Framework.Common", "AllFilter", "All files|*.*");
            if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    using (StreamWriter writer = new StreamWriter(this.saveFileDialog.FileName))
                    {
                    
                        writer.Write(this.expressionTextBox.Text);
                    }
                }
                catch (System.IO.IOException exception)
                {
                    FrameworkFormFactory.Factory.ShowMessage(exception.Message, this.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (UnauthorizedAccessException exception)
                {
                    // An access failure, such as a read-only target file, gets the same message
                    // box as an IOException.
                    FrameworkFormFactory.Factory.ShowMessage(exception.Message, this.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Replaces the whole text with the file's contents; StreamReader reads UTF-8 unless a
        /// byte-order mark names another encoding. Setting Text recolors it. An IOException is
        /// reported in a message box titled with the form's type name.
        /// </summary>
        private void Open()
        {
            openFileDialog.Filter = Language.CurrentLanguage.GetString("Framework.Common", "AllFilter", "All files|*.*");
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    using (StreamReader reader = new StreamReader(openFileDialog.FileName))
                    {
                        this.expressionTextBox.Text = reader.ReadToEnd();
                    }
                }

                catch (System.IO.IOException exception)
                {
                    FrameworkFormFactory.Factory.ShowMessage(exception.Message, this.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Updates the labels only when curSymbol equals the caret index, and tells the caller
        /// whether it did, so CheckStatusInformation can stop its walk. Values are shown one based.
        /// The text labeled Column goes to lineNumberToolStripStatusLabel and the text labeled Line
        /// to columnNumberToolStripStatusLabel, which the status bar lists first.
        /// </summary>
        private bool SetSatusInformation( int curSymbol, int column, int row)
        {
            if (curSymbol == expressionTextBox.SelectionStart)
            {
                string strColumn = Language.CurrentLanguage.GetString("Framework.Expressions.Design.ExpressionEditorForm", "Column", "Column");
                string strLine = Language.CurrentLanguage.GetString("Framework.Expressions.Design.ExpressionEditorForm", "Line", "Line");
                this.lineNumberToolStripStatusLabel.Text = strColumn + " " + (column+1).ToString();
                this.columnNumberToolStripStatusLabel.Text = strLine + " " + (row+1).ToString();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks the text character by character until the running index equals SelectionStart,
        /// then shows that row and column. With lines ab and cd, line 0 covers indexes 0 to 2, the
        /// break adds one, as RichTextBox breaks lines with a single character, so caret 4 is row 1,
        /// column 1, shown as 2 and 2. If no index matches, the labels keep their old text.
        /// </summary>
        private void CheckStatusInformation()
        {
            int curSymbol = 0;
            int row = 0;
            int column = 0;
            if ((expressionTextBox.Text.Length == 0) && (SetSatusInformation(curSymbol, column, row) == true))
                return;
            for (int j = 0; j < expressionTextBox.Lines.Length; j++)
            {
                column = 0;
                // Checked before the first character, so a caret at the start of a line reports
                // column 1.
                if( ( SetSatusInformation(curSymbol, column, row) == true ))
                    return;
                for (int i = 0; i < expressionTextBox.Lines[j].Length; i++)
                {
                    ++curSymbol;
                    ++column;
                    if ((SetSatusInformation(curSymbol, column, row) == true))
                        return;
                }
                ++row;
                curSymbol += 1;
            }

        }

        #endregion <<Methods>>


        #region Event handlers

        /// <summary>
        /// Acts only when the form closes with DialogResult.OK, as set by the OK button or the key
        /// handler below. Non-blank text is parsed; an ErrorExp or any exception asks whether to
        /// ignore the errors, and choosing Cancel keeps the form open.
        /// </summary>
        private void ExpressionBindingEditorForm_Closing(object sender, CancelEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                if (this.expressionTextBox.Text.Trim().Length != 0)
                {
                    bool hasErrors;
                    try
                    {
                        // A thrown exception counts as an error too, so the question is asked in
                        // both cases.
                        hasErrors = this.Parse() is ErrorExp;
                    }
                    catch (Exception)
                    {
                        hasErrors = true;
                    }
                    if (hasErrors)
                    {
                        // This message is looked up in its own resource group, with the English
                        // text as fallback.
                        string msg = Language.CurrentLanguage.GetString("Olap.Windows.Forms.ExpressionEditorForm", "ScriptContainsErrorMessage", "The scripts contain errors. Ignore?");
                        if (FrameworkFormFactory.Factory.ShowMessage(msg, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            e.Cancel = true;
                    }
                }
                else
                    this.expressionTextBox.Text = this.expressionTextBox.Text.Trim();
            }
        }

        /// <summary>
        /// Performs the same Check as the toolbar check button.
        /// </summary>
        private void checkButton_Click(object sender, EventArgs e)
        {
            this.Check();
        }

        /// <summary>
        /// Double-clicking a selectable leaf inserts its text at the current caret in the same way
        /// as a drop. A sender that is not a TreeView, and nodes without a selectable tag, do
        /// nothing.
        /// </summary>
        private void TreeView_DoubleClick(object sender, EventArgs e)
        {
            TreeView treeView = sender as TreeView;
            if (treeView == null)
                return;
            if ( (treeView.SelectedNode != null) &&
                (treeView.SelectedNode.Tag != null) &&
                (((ExpressionDataTreeNode)treeView.SelectedNode.Tag).Selectable) )
            {
                AddDropExpressionElementToText(((ExpressionDataTreeNode)treeView.SelectedNode.Tag).EditorValue, ((ExpressionDataTreeNode)treeView.SelectedNode.Tag).CursorePosition);
            }
        }

        /// <summary>
        /// Refreshes the labels after any key release in the text box, arrow keys included.
        /// </summary>
        private void expressionTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            this.CheckStatusInformation();
        }
        /// <summary>
        /// Refreshes the labels after a click or a mouse selection in the text box.
        /// </summary>
        private void expressionTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            this.CheckStatusInformation();
        }
        /// <summary>
        /// Runs from base.OnLoad, before the override below localizes and loads settings. Trees are
        /// filled first, then the labels, then both patterns; the final HighLightCode colors text
        /// set through Expression before Load, which TextChanged could not color while the patterns
        /// were null.
        /// </summary>
        private void ExpressionEditForm_Load(object sender, EventArgs e)
        {
            FillOperatorsTree();
            FillFunctionsTree();
            FillAccessibleFieldsTree();
            CheckStatusInformation();
        	FormsHelper.TrySetDesignerIcon(this);
            BuildKeywords();
            BuildVariableNames();
        
            HighLightCode();
        }

        /// <summary>
        /// Keeps the bottom text area at a third of the client height and the left fields panel at
        /// a third of the width; for the designer size of 664 by 462 that is 154 and 221 pixels.
        /// </summary>
        private void ExpressionEditorForm_SizeChanged(object sender, EventArgs e)
        {
            this.textBoxTabControlSplitter.SplitPosition = this.ClientSize.Height / 3;
            this.operationsAccessibleFieldsSplitter.SplitPosition = this.ClientSize.Width / 3;
        }

        /// <summary>
        /// Shows the insert text of a selectable node in the status bar and clears it for any other
        /// node.
        /// </summary>
        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if ((e.Node.Tag != null) && ((ExpressionDataTreeNode)e.Node.Tag).Selectable)
            {
                this.selectedToolStripStatusLabel.Text = ((ExpressionDataTreeNode)e.Node.Tag).EditorValue;
            }
            else
            {
                this.selectedToolStripStatusLabel.Text = string.Empty;
            }
        }

        #endregion << Event handlers >>

        #region <<Form>>

        /// <summary>
        /// base.OnLoad raises Load first, so localization and saved settings are applied after the
        /// trees are filled and the text is colored.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.localizationProvider1.Localize();
            UserSettingsManager.LoadSettings(this);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Settings are saved before base.OnFormClosed raises FormClosed.
            UserSettingsManager.SaveSettings(this);
            base.OnFormClosed(e);
        }

        #endregion <<Form>>

        #region <<Toolbar>>

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            Open();
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void checkSyntaxToolStripButton_Click(object sender, EventArgs e)
        {
            Check();
        }
        #endregion <<Toolbar>>

        /// <summary>
        /// DataService class that has empty methods.
        /// </summary>
        private class EmptyIExpressionDataService : IExpressionDataService, IServiceProvider
        {
            #region IExpressionDataService Members

            /// <summary>
            /// Every member returns a new empty collection. The three field roots therefore still
            /// appear with no children, no placeholders are created, and the Custom category
            /// appears only when UserFuncs has entries.
            /// </summary>
            ExpressionDataTreeNodeCollection IExpressionDataService.GetCustomFuntions()
            {
                return new ExpressionDataTreeNodeCollection();
            }

            ExpressionDataTreeNodeCollection IExpressionDataService.GetDataSourceFields()
            {
                return new ExpressionDataTreeNodeCollection();
            }

            ExpressionDataTreeNodeCollection IExpressionDataService.GetEnvironmentVariables()
            {
                return new ExpressionDataTreeNodeCollection();
            }

            ExpressionDataTreeNodeCollection IExpressionDataService.GetDetailEnvironment(string name)
            {
                return new ExpressionDataTreeNodeCollection();
            }

            ExpressionDataTreeNodeCollection IExpressionDataService.GetDetailContext()
            {
                return new ExpressionDataTreeNodeCollection();
            }

            #endregion

            #region IServiceProvider Members

            /// <summary>
            /// Offers no services.
            /// </summary>
            object IServiceProvider.GetService(Type serviceType)
            {
                return null;
            }

            #endregion
        }

        #region << WinAPI >>

        /// <summary>
        /// Reads a window's scroll position; the form uses bar 0 as its horizontal offset and bar 1
        /// as its vertical one.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetScrollPos(IntPtr hWnd, int nBar);

        /// <summary>
        /// Sends a window message to the text box; HandleRef keeps the control alive until the call
        /// returns.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);

        #endregion << WinAPI >>

        /// <summary>
        /// KeyPreview is on, so this sees keys pressed in any child control. That exact key
        /// combination sets DialogResult.OK, which closes a modal form and goes through the Closing
        /// check above.
        /// </summary>
        private void ExpressionEditorForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.LButton | Keys.MButton | Keys.Back | Keys.Control))
                this.DialogResult = DialogResult.OK;
        }

        #region IFormBase Members

        /// <summary>
        /// The IFormBase members pass straight through to the Form methods of the same names.
        /// </summary>
        DialogResult IFormBase.ShowDialog()
        {
            return this.ShowDialog();
        }

        DialogResult IFormBase.ShowDialog(IWin32Window a)
        {
            return this.ShowDialog(a);
        }

        void IFormBase.Show()
        {
            this.Show();
        }

        void IFormBase.Show(IWin32Window a)
        {
            this.Show(a);
        }

        void IFormBase.Close()
        {
            this.Close();
        }


        #endregion

         }
}
