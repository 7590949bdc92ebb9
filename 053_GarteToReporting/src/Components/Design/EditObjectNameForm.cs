/*
 * Runs a modal dialog that edits an ObjectPointer: a name typed into a text box and an object
 * picked from a drop-down built from the designer's IReferenceService. The constructors store the
 * reference service and the pointer, then UpdateList fills the drop-down and keeps objectList in
 * the same order, so a combo index maps straight to an object. Picking an entry writes that object
 * to the pointer at once, and the checkbox re-runs UpdateList with a data-source filter. On
 * closing with OK, FormClosing checks the name's characters and its uniqueness against names,
 * cancels the close on failure, and otherwise writes Name and Item back to the pointer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Components.Design
{
    internal class EditObjectNameForm : Form, IEditObjectNameForm
    {
        /// <summary>
        /// Stays null when no context or service is given; then the drop-down holds only the
        /// "(none)" entry.
        /// </summary>
        IReferenceService reference = null;
        /// <summary>
        /// Edited in place: Name and Item are set on this object, so the caller reads the result
        /// from the same pointer it passed in.
        /// </summary>
        ObjectPointer editObject = null;
        /// <summary>
        /// Names already in use; a typed name equal to any of them (case-sensitive) blocks closing
        /// with OK. The two-argument constructors leave it empty, so no name is rejected as a
        /// repeat.
        /// </summary>
        List<string> names = new List<string>();

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private Label nameLabel;
        private Label valueLabel;
        private TextBox nameTextBox;
        private ComboBox valueComboBox;
        private CheckBox dataSourceOnlyCheckBox;
        private Button okButton;
        private Button cancelButton;
        private LocalizationProvider lp;
        private TableLayoutPanel tableLayoutPanel1;

        public EditObjectNameForm()
        {
            InitializeComponent();
        }

        public EditObjectNameForm(ITypeDescriptorContext context, ObjectPointer editObject,
            List<string> names) : this(context, editObject)
        {
            this.names = names;
        }

        /// <summary>
        /// EditObject must be non-null here, since its Name fills the text box before the list is
        /// built.
        /// </summary>
        public EditObjectNameForm(ITypeDescriptorContext context, ObjectPointer editObject) : this()
        {
            if (context != null)
            {
                reference = (IReferenceService)context.GetService(typeof(IReferenceService));
            }
            this.editObject = editObject;

            nameTextBox.Text = EditObject.Name;
            UpdateList();
        }
        
        public EditObjectNameForm(IReferenceService reference, ObjectPointer editObject, 
            List<string> names) : this(reference, editObject)
        {
            this.names = names;
        }
        
        public EditObjectNameForm(IReferenceService reference, ObjectPointer editObject) : this()
        {
            this.reference = reference;
            this.editObject = editObject;

            nameTextBox.Text = EditObject.Name;
            UpdateList();
        }

        public ObjectPointer EditObject
        {
            get { return editObject; }
        }

        /// <summary>
        /// Parallel to the combo items: objectList[i] is the object shown as item i, with null
        /// standing for "(none)".
        /// </summary>
        private ArrayList objectList = new ArrayList();
        private void UpdateList()
        {
            ArrayList objNames = new ArrayList();

            // Cleared and rebuilt on each call, because the checkbox re-runs this method after
            // construction.
            objectList.Clear();

            objectList.Add(null);
            objNames.Add("(none)");

            if (reference != null)
            {
                AddObjects(objNames, reference);
            }

            string[] aStrings = (string[])objNames.ToArray(typeof(string));
            object[] aObjects = objectList.ToArray();

            // Sorts the names and moves each object along with its name, e.g. names ["(none)",
            // "textBox1", "dataSet1"] with objects [null, tb, ds] come out in name order with
            // every object still paired to its name.
            Array.Sort(aStrings, aObjects);

            // Rebuilt from the sorted array so that a combo index and an objectList index refer to
            // the same object.
            objectList.Clear();
            foreach (object o in aObjects)
            {
                objectList.Add(o);
            }

            valueComboBox.Items.Clear();
            valueComboBox.Items.AddRange(aStrings);
            // ArrayList.IndexOf finds a null Item at the "(none)" slot. Setting SelectedIndex
            // raises SelectedIndexChanged, which writes the chosen object to editObject.Item, so
            // refreshing the list can change the pointer.
            int index = objectList.IndexOf(EditObject.Item);
            if (index != -1)
            {
                valueComboBox.SelectedIndex = index;
            }
            else
            {
                valueComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Appends each referenced object and its display name in step to objectList and
        /// objectNames; components without a Site are skipped.
        /// </summary>
        private void AddObjects(ArrayList objectNames, IReferenceService reference)
        {
            object[] objs;

            objs = reference.GetReferences();

            for (int i = 0; i < objs.Length; i++)
            {
                // With the checkbox on, only IListSource or ITypedList objects pass, such as a
                // DataSet.
                if (dataSourceOnlyCheckBox.Checked == false || (objs[i] is IListSource || objs[i] is ITypedList))
                {
                    if (objs[i] is DataSet)
                    {
                        IComponent comp = (objs[i] as IComponent);
                        if (comp != null)
                        {
                            if (comp.Site != null)
                            {
                                objectList.Add(objs[i]);
                                objectNames.Add(comp.Site.Name);
                                var ds = objs[i] as DataSet;
                                // Each table is listed after its DataSet as "dataSet1.Table1", so
                                // a single table can be chosen as the value.
                                foreach (DataTable table in ds.Tables)
                                {
                                    objectList.Add(table);
                                    objectNames.Add(ds.Site.Name + "." + table.TableName);
                                }
                            }
                        }
                    }
                    else if (objs[i] is IComponent)
                    {
                        IComponent comp = (objs[i] as IComponent);
                        if (comp != null)
                        {
                            if (comp.Site != null)
                            {
                                objectList.Add(objs[i]);
                                objectNames.Add(comp.Site.Name);
                            }
                        }
                    }
                    else if (objs[i] is Control)
                    {
                        Control control = (objs[i] as Control);
                        if (control != null)
                        {
                            objectList.Add(objs[i]);
                            objectNames.Add(control.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Accepts a non-empty name made only of letters, digits and underscores; "my_table1"
        /// passes, "my table" fails at the space.
        /// </summary>
        private bool CorrectName(string name)
        {
            bool correct = true;
            if (string.IsNullOrEmpty(name)) return false;
            foreach (char c in name)
            {
                correct = correct && (char.IsLetterOrDigit(c) || c == '_');
            }
            return correct;
        }

        private void dataSourceOnlyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateList();
        }

        void valueComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while the items are cleared, and that case leaves Item
            // untouched.
            if (valueComboBox.SelectedIndex != -1)
            {
                editObject.Item = objectList[valueComboBox.SelectedIndex];
            }
        }

        /// <summary>
        /// Returns true when the name is not in names, meaning it is free to use.
        /// </summary>
        private bool RepeatName(string name)
        {
            foreach (var s in names)
            {
                if (s == name) return false;
            }

            return true;
        }

        void EditObjectNameForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK is validated; Cancel closes without touching editObject.
            if (DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                if (!CorrectName(nameTextBox.Text))
                {
                    string capture = Language.CurrentLanguage.GetString("Reporting.CommonStrings", 
                        "InvalidProperyValue", "Invalid property value");
                    string message = Language.CurrentLanguage.GetString("Reporting.CommonStrings",
                        "InvalidIdentifierPattern", "Identifier '{0}' is not valid.",
                        new object[] { nameTextBox.Text });
                    string summary = Language.CurrentLanguage.GetString("Reporting.CommonStrings",
                        "InvalidProperyValueResolve", "{0} must be a valid identifier.", 
                        new object[] { "Name" });
                    Balloon balloon = new Balloon();
                    balloon.ShowBalloon(capture, message, summary, ToolTipIcon.Warning, 
                        nameTextBox, Point.Empty, true);
                    // Cancelling keeps the dialog open so the balloon stays next to the text box
                    // for correction.
                    e.Cancel = true;
                    return;
                }

                if (!RepeatName(nameTextBox.Text))
                {
                    string capture = Language.CurrentLanguage.GetString("Reporting.CommonStrings",
                        "RepeatNameTitle", "Can't create object with this name");
                    string message = Language.CurrentLanguage.GetString("Reporting.CommonStrings",
                        "RepeatNameSummary", "The object with this name already exists.");
                    string summary = Language.CurrentLanguage.GetString("Reporting.CommonStrings",
                        "RepeatNameResolve", "Name should be unique.");
                    Balloon balloon = new Balloon();
                    balloon.ShowBalloon(capture, message, summary, ToolTipIcon.Warning,
                        nameTextBox, Point.Empty, true);

                    GarteTo.Framework.Windows.Forms.FrameworkFormFactory.Factory.ShowMessage(
                        Language.CurrentLanguage.GetString("Reporting.CommonStrings", 
                            "RepeatName", "Can't create object with this name. The object with this name already exists.",
                            new object[] { nameTextBox.Text }));
                    e.Cancel = true;
                    return;
                }

                // Both checks passed, so the pointer gets the typed name and the selected object.
                editObject.Name = nameTextBox.Text;
                if (valueComboBox.SelectedIndex != -1)
                    editObject.Item = objectList[valueComboBox.SelectedIndex];
            }

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Applies the localization bindings set up in InitializeComponent to the created
            // controls.
            lp.Localize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a grid with the name text box, the value combo and the filter checkbox above an
        /// OK/Cancel row, binds the texts to the localization provider, and wires the checkbox,
        /// combo and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.nameLabel = new Label();
            this.valueLabel = new Label();
            this.dataSourceOnlyCheckBox = new CheckBox();
            this.nameTextBox = new TextBox();
            this.valueComboBox = new ComboBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.lp = new LocalizationProvider(this.components);
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.nameLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.valueLabel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.dataSourceOnlyCheckBox, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.nameTextBox, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.valueComboBox, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
            this.lp.SetLocalization(this.tableLayoutPanel, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.Size = new Size(566, 87);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.nameLabel, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
                new LocalizationBind("Reporting.Components.Design.EditObjectNameForm", "Name", "Text", "Name")}));
            this.nameLabel.Location = new Point(3, 0);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(35, 26);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Name";
            this.nameLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // valueLabel
            // 
            this.valueLabel.AutoSize = true;
            this.valueLabel.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.valueLabel, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
                new LocalizationBind("Reporting.Components.Design.EditObjectNameForm", "Value", "Text", "Value")}));
            this.valueLabel.Location = new Point(3, 26);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new Size(35, 27);
            this.valueLabel.TabIndex = 1;
            this.valueLabel.Text = "Value";
            this.valueLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dataSourceOnlyCheckBox
            // 
            this.dataSourceOnlyCheckBox.AutoSize = true;
            this.dataSourceOnlyCheckBox.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.dataSourceOnlyCheckBox, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
                new LocalizationBind("Reporting.Components.Design.EditObjectNameForm", "DataSourceOnly", "Text", "DataSource only")}));
            this.dataSourceOnlyCheckBox.Location = new Point(336, 29);
            this.dataSourceOnlyCheckBox.Margin = new Padding(7, 3, 3, 3);
            this.dataSourceOnlyCheckBox.Name = "dataSourceOnlyCheckBox";
            this.dataSourceOnlyCheckBox.Size = new Size(227, 21);
            this.dataSourceOnlyCheckBox.TabIndex = 4;
            this.dataSourceOnlyCheckBox.Text = "DataSource only";
            this.dataSourceOnlyCheckBox.CheckedChanged += new EventHandler(this.dataSourceOnlyCheckBox_CheckedChanged);
            // 
            // nameTextBox
            // 
            this.tableLayoutPanel.SetColumnSpan(this.nameTextBox, 4);
            this.nameTextBox.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.nameTextBox, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.nameTextBox.Location = new Point(44, 3);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new Size(519, 20);
            this.nameTextBox.TabIndex = 2;
            // 
            // valueComboBox
            // 
            this.tableLayoutPanel.SetColumnSpan(this.valueComboBox, 3);
            this.valueComboBox.Dock = DockStyle.Fill;
            this.valueComboBox.FormattingEnabled = true;
            this.lp.SetLocalization(this.valueComboBox, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.valueComboBox.Location = new Point(44, 29);
            this.valueComboBox.Name = "valueComboBox";
            this.valueComboBox.Size = new Size(282, 21);
            this.valueComboBox.TabIndex = 3;
            this.valueComboBox.SelectedIndexChanged += new EventHandler(this.valueComboBox_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanel1, 5);
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.okButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel1, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.tableLayoutPanel1.Location = new Point(3, 56);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(560, 32);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.okButton.AutoSize = true;
            this.okButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.lp.SetLocalization(this.okButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
                new LocalizationBind("Common.Dialogs", "OK", "Text", "OK")}));
            this.okButton.Location = new Point(401, 3);
            this.okButton.Margin = new Padding(6, 3, 3, 6);
            this.okButton.MinimumSize = new Size(75, 22);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cancelButton.AutoSize = true;
            this.cancelButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.lp.SetLocalization(this.cancelButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
                new LocalizationBind("Common.Dialogs", "Cancel", "Text", "Cancel")}));
            this.cancelButton.Location = new Point(482, 3);
            this.cancelButton.Margin = new Padding(3, 3, 3, 6);
            this.cancelButton.MinimumSize = new Size(75, 22);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // lp
            // 
            this.lp.SetLocalization(this.lp, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            // 
            // EditObjectNameForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(566, 87);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.lp.SetLocalization(this, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
                new LocalizationBind("Reporting.Components.Design.EditObjectNameForm", "EditObjectName", "Text", "Edit object name")}));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditObjectNameForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Edit object name";
            this.FormClosing += new FormClosingEventHandler(this.EditObjectNameForm_FormClosing);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
