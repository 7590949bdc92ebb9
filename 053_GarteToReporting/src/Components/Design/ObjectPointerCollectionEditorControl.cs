/*
 * Edits a name-to-object collection at design time by keeping one ObjectPointer per entry in a
 * list box. The constructor loads the given collection, or an empty one, into the list, and
 * Objects reads it back by building a new collection from the list items in display order. Add and
 * Edit open a name dialog from the reporting form factory, built from the reference service when
 * one is set and from the type descriptor context otherwise. Each add or edit dialog and each
 * confirmed delete sets IsObjectPointerCollectionChange, which raises ValueChanged, even when the
 * dialog is cancelled. UpdateControls enables Edit and Delete only while an item is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Windows.Forms;

namespace GarteTo.Reporting.Components.Design
{
    internal class ObjectPointerCollectionEditorControl : UserControl
    {
        #region Fields

        private IDesignerHost host;
        /// <summary>
        /// When non-null, name dialogs are created from this service instead of from the context.
        /// </summary>
        private IReferenceService reference;

        /// <summary>
        /// Fallback for dialog creation when Reference is null; only the second constructor sets
        /// it, so the parameterless one leaves it null.
        /// </summary>
        private System.ComponentModel.ITypeDescriptorContext context;

        #endregion

        /// <summary>
        /// Once set to true it stays true here; only a caller assigning false clears it.
        /// </summary>
        private bool isObjectPointerCollectionChange;
        
        #region Constructors

        public ObjectPointerCollectionEditorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null collection is replaced by an empty one so the list starts empty, and
        /// UpdateControls then disables Edit and Delete because nothing is selected.
        /// </summary>
        public ObjectPointerCollectionEditorControl(System.ComponentModel.ITypeDescriptorContext context, ObjectPointerCollection objects)
            : this()
        {           
            this.context = context;
            if (objects != null)
            {
                UpdateObjects(objects);
            }
            else
            {
                UpdateObjects(new ObjectPointerCollection(new string[0], new object[0]));
            }
            UpdateControls();
        }

        #endregion

        #region Properties

        public IDesignerHost Host
        {
            set
            {
                if (host != value)
                {
                    host = value;
                }
            }
        }

        public IReferenceService Reference
        {
            get
            {
                return reference;
            }

            set
            {
                if (reference != value)
                {
                    reference = value;
                }
            }
        }

        /// <summary>
        /// The getter builds a new collection on every call, so changing the returned object does
        /// not change the list; the setter raises ValueChanged even for null, which leaves the list
        /// as it was.
        /// </summary>
        public ObjectPointerCollection Objects
        {
            get
            {
                return ReturnObjects();
            }

            set
            {
                UpdateObjects(value);
                OnValueChanged(new EventArgs());
            }
        }

        public bool IsObjectPointerCollectionChange
        {
            get
            {
                return isObjectPointerCollectionChange;
            }

            set
            {
                // The event fires before the field is assigned, so a handler reading the property
                // during the event still sees the old value; assigning false raises nothing.
                if (value) OnValueChanged(new EventArgs());
                isObjectPointerCollectionChange = value;
            }
        }        

        #endregion

        #region Event
        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Casts every list item to ObjectPointer, so the list must hold only ObjectPointer
        /// instances.
        /// </summary>
        private ObjectPointerCollection ReturnObjects()
        {
            object item;
            string name;
            ObjectPointerCollection objects = new ObjectPointerCollection(new string[0], new object[0]);
            for (int i = 0; i < nameListBox.Items.Count; i++)
            {
                ObjectPointer objectPointer = (ObjectPointer)nameListBox.Items[i];
                name = objectPointer.Name;
                item = objectPointer.Item;
                objects.Add(name, item);
            }
            return objects;
        }
        
        /// <summary>
        /// Clears the list and adds one pointer per key in the order the collection enumerates its
        /// keys; null leaves the current items untouched.
        /// </summary>
        private void UpdateObjects(ObjectPointerCollection obj)
        {
            if (obj != null)
            {
                nameListBox.Items.Clear();
                foreach (string name in obj.Keys)
                {
                    nameListBox.Items.Add(new ObjectPointer(name, obj[name]));
                }
            }
        }
        
        private void UpdateControls()
        {
            editButton.Enabled = (nameListBox.SelectedIndex != -1);
            // A selection already implies a non-empty list, so Delete ends up enabled exactly when
            // Edit is.
            deleteButton.Enabled = (nameListBox.Items.Count > 0) && editButton.Enabled;
        }

        /// <summary>
        /// Starts from a placeholder named New_Name with a null item and hands the dialog the names
        /// already in the list.
        /// </summary>
        private void AddName()
        {
            ObjectPointer add = new ObjectPointer("New_Name", null);
            if (reference != null)
            {
                using (IEditObjectNameForm addName = ReportingFormFactory.Factory.CreateEditObjectNameForm(reference, add, CreateList()))
                    AddName(addName);
            }
            else
                using (IEditObjectNameForm addName = ReportingFormFactory.Factory.CreateEditObjectNameForm(context, add, CreateList()))
                    AddName(addName);

        }

        /// <summary>
        /// On OK the new pointer is appended and selected, which also fires SelectedIndexChanged
        /// and refreshes the buttons.
        /// </summary>
        private void AddName(IEditObjectNameForm form)
        {
            if (form.ShowDialog() == DialogResult.OK)
            {
                nameListBox.Items.Add(form.EditObject);
                nameListBox.Update();
                nameListBox.SelectedIndex = nameListBox.Items.IndexOf(form.EditObject);
            }
            IsObjectPointerCollectionChange = true;
        }

        /// <summary>
        /// Does nothing without a selection; unlike adding, no list of existing names is passed to
        /// the dialog.
        /// </summary>
        private void EditName()
        {
            if (nameListBox.SelectedIndex != -1)
            {
                ObjectPointer pointer = (ObjectPointer)nameListBox.SelectedItem;
                if (reference != null)
                {
                    using (IEditObjectNameForm editName = ReportingFormFactory.Factory.CreateEditObjectNameForm(reference, pointer))
                        EditName(editName);
                }
                else
                    using (IEditObjectNameForm editName = ReportingFormFactory.Factory.CreateEditObjectNameForm(context, pointer))
                        EditName(editName);

            }
        }

        private List<string> CreateList()
        {
            List<string> addedNames = new List<string>();
            for (int i = 0; i < nameListBox.Items.Count; i++)
            {
                addedNames.Add(((ObjectPointer)nameListBox.Items[i]).Name);
            }
            return addedNames;
        }
        
        private void EditName(IEditObjectNameForm form)
        {
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Replaces the selected entry with the dialog's object; Refresh repaints so the
                // new name text is shown.
                nameListBox.Items[nameListBox.SelectedIndex] = form.EditObject;
                nameListBox.Refresh();
            }
            IsObjectPointerCollectionChange = true;
        }

        /// <summary>
        /// Keeps a selection after removal: with three items, deleting index 2 selects the new last
        /// index 1, while deleting index 0 selects index 0, the former second item. Removing the
        /// only item leaves nothing selected.
        /// </summary>
        private void DeleteName()
        {
            int index = nameListBox.SelectedIndex;
            if (index != -1)
            {
                // Remove selected item from list
                nameListBox.Items.RemoveAt(index);
                if (index < nameListBox.Items.Count)
                {
                    // Select item following removed item
                    nameListBox.SelectedIndex = index;

                }
                else if (nameListBox.Items.Count > 0)
                    // Select last item in this list
                    nameListBox.SelectedIndex = (nameListBox.Items.Count - 1);
            }
            IsObjectPointerCollectionChange = true;
        }

        #endregion

        #region Events Handlers

        private void addButton_Click(object sender, EventArgs e)
        {
            AddName();
            UpdateControls();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Localized prompt with an English fallback; nothing is deleted unless the user
            // answers Yes.
            string msg = Language.CurrentLanguage.GetString("Reporting.Components.Design.ObjectPointerCollectionEditorForm", "DeleteDataSource", "Delete data source?");
            if (FrameworkFormFactory.Factory.ShowMessage(msg, "SharpShooter Reports", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DeleteName();
                UpdateControls();
            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            EditName();
        }

        private void nameListBox_DoubleClick(object sender, EventArgs e)
        {
            EditName();
        }

        private void nameListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }
        private void ObjectPointerCollectionEditorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Localize applies the bound texts to the controls before the buttons' enabled state is
        /// refreshed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            lp.Localize();
            UpdateControls();            
        }

        /// <summary>
        /// Disposing the container also disposes the localization provider created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// A two-row, four-column table: the group box spans all columns in the stretching first
        /// row, the buttons sit in the auto-sized second row, and the last column takes the spare
        /// width so the buttons stay at the left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataBindingsListGroupBox = new System.Windows.Forms.GroupBox();
            this.nameListBox = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.editButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
            this.dataBindingsListGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataBindingsListGroupBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.dataBindingsListGroupBox, 4);
            this.dataBindingsListGroupBox.Controls.Add(this.nameListBox);
            this.dataBindingsListGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.dataBindingsListGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Components.Design.ObjectPointerCollectionEditorForm", "DataBindingsList", "Text", "Data bindings list")}));
            this.dataBindingsListGroupBox.Location = new System.Drawing.Point(3, 3);
            this.dataBindingsListGroupBox.Name = "dataBindingsListGroupBox";
            this.dataBindingsListGroupBox.Size = new System.Drawing.Size(616, 458);
            this.dataBindingsListGroupBox.TabIndex = 0;
            this.dataBindingsListGroupBox.TabStop = false;
            this.dataBindingsListGroupBox.Text = "Data bindings list";
            // 
            // nameListBox
            // 
            this.nameListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameListBox.FormattingEnabled = true;
            this.lp.SetLocalization(this.nameListBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.nameListBox.Location = new System.Drawing.Point(3, 16);
            this.nameListBox.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.nameListBox.Name = "nameListBox";
            this.nameListBox.Size = new System.Drawing.Size(610, 433);
            this.nameListBox.TabIndex = 0;
            this.nameListBox.SelectedIndexChanged += new System.EventHandler(this.nameListBox_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.editButton, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.addButton, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dataBindingsListGroupBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.deleteButton, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(622, 496);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.editButton.AutoSize = true;
            this.editButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lp.SetLocalization(this.editButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Edit", "Text", "&Edit")}));
            this.editButton.Location = new System.Drawing.Point(87, 467);
            this.editButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.editButton.MinimumSize = new System.Drawing.Size(75, 22);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 2;
            this.editButton.Text = "&Edit";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.addButton.AutoSize = true;
            this.addButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lp.SetLocalization(this.addButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Add", "Text", "&Add")}));
            this.addButton.Location = new System.Drawing.Point(6, 467);
            this.addButton.Margin = new System.Windows.Forms.Padding(6, 3, 3, 6);
            this.addButton.MinimumSize = new System.Drawing.Size(75, 22);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "&Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.deleteButton.AutoSize = true;
            this.deleteButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lp.SetLocalization(this.deleteButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Delete", "Text", "&Delete")}));
            this.deleteButton.Location = new System.Drawing.Point(168, 467);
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
            this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            // 
            // ObjectPointerCollectionEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.Name = "ObjectPointerCollectionEditorControl";
            this.Size = new System.Drawing.Size(622, 496);
            this.dataBindingsListGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Owns the localization provider so Dispose can release it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox dataBindingsListGroupBox;
        private TableLayoutPanel tableLayoutPanel1;
        private LocalizationProvider lp;
        private ListBox nameListBox;
        private Button addButton;
        private Button editButton;
        private Button deleteButton;
        #endregion
    }
}
