using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Linq;
using System.Text;
using System.Data;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Utilities;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Components.Design
{
    internal partial class ObjectPointerCollectionEditorForm : Form, IObjectPointerCollectionEditorForm
    {
        #region Fields

        private ITypeDescriptorContext context = null;
        /// <summary>
        /// The caller's collection is kept and rebuilt in place on close, so whoever passed it in
        /// sees the edits without reading Objects.
        /// </summary>
        private ObjectPointerCollection objects = null;

        #endregion

        #region Constructors

        public ObjectPointerCollectionEditorForm()
        {
            InitializeComponent();
        }

        public ObjectPointerCollectionEditorForm(
           ITypeDescriptorContext context,
           ObjectPointerCollection objects)
            : this()
        {
            this.context = context;
            if (objects != null)
            {
                this.objects = objects;

                // The list holds ObjectPointer entries built from the keys. Edits change only the
                // list until the form closes.
                foreach (string key in objects.Keys)
                {
                    nameListBox.Items.Add(
                        new ObjectPointer(key, objects[key]));
                }
            }
            else
            {
                // A null input gets an empty collection, so Objects is never null after this
                // constructor.
                this.objects = new ObjectPointerCollection(
                    new string[] { },
                    new object[] { });
            }

            UpdateControls();
        }

        #endregion

        #region Properties

        public ObjectPointerCollection Objects
        {
            get { return objects; }
        }

        #endregion

        #region Methods

        #region Private Methods

        private void UpdateControls()
        {
            editButton.Enabled = nameListBox.SelectedIndex != -1;
            // A selection already implies at least one item, so Delete is enabled exactly when
            // Edit is.
            deleteButton.Enabled =
                nameListBox.Items.Count > 0 && editButton.Enabled;
        }

        private void AddName()
        {
            // Placeholder entry with no bound item. The entry added is whatever the name dialog
            // returns as EditObject, not necessarily this instance.
            ObjectPointer newName = new ObjectPointer("New_Name", null);

            using (IEditObjectNameForm nameForm =
                    ReportingFormFactory.Factory.CreateEditObjectNameForm(context, newName))
            {
                if (nameForm.ShowDialog() == DialogResult.OK)
                {
                    nameListBox.Items.Add(nameForm.EditObject);
                    nameListBox.Update();
                    // Selecting the new entry raises SelectedIndexChanged, which refreshes the
                    // buttons.
                    nameListBox.SelectedIndex =
                        nameListBox.Items.IndexOf(nameForm.EditObject);
                }
            }
        }

        private void EditName()
        {
            if (nameListBox.SelectedIndex == -1)
            {
                return;
            }

            ObjectPointer editName =
                (ObjectPointer)nameListBox.Items[nameListBox.SelectedIndex];
            using (IEditObjectNameForm nameForm =
                    ReportingFormFactory.Factory.CreateEditObjectNameForm(context, editName))
            {
                if (nameForm.ShowDialog() == DialogResult.OK)
                {
                    nameListBox.Items[nameListBox.SelectedIndex] = nameForm.EditObject;
                    // Refresh redraws the row text, which can change when the dialog edits the
                    // same instance.
                    nameListBox.Refresh();
                }
            }
        }

        /// <summary>
        /// Keeps a selection near the removed row. With 3 items, deleting index 1 selects the new
        /// index 1, and deleting index 2 selects index 1. Deleting the only item leaves nothing
        /// selected.
        /// </summary>
        private void DeleteName()
        {
            int index = nameListBox.SelectedIndex;

            if (index != -1)
            {
                nameListBox.Items.RemoveAt(index);

                if (index < nameListBox.Items.Count)
                {
                    nameListBox.SelectedIndex = index;
                }
                else if (nameListBox.Items.Count > 0)
                {
                    nameListBox.SelectedIndex =
                        nameListBox.Items.Count - 1;
                }
            }
        }

        #endregion

        #region Events Handlers

        #region Control events handlers

        private void closeButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void addButton_Click(object sender, System.EventArgs e)
        {
            AddName();
            // Runs even when the dialog was cancelled and the selection did not change.
            UpdateControls();
        }

        private void deleteButton_Click(object sender, System.EventArgs e)
        {
            string message = 
                Language.CurrentLanguage.GetString(
                "Reporting.Components.Design.ObjectPointerCollectionEditorForm",
                "DeleteDataSource", "Delete data source?");

            // Nothing is removed unless the user answers Yes.
            if (FrameworkFormFactory.Factory.ShowMessage(
                     message,
                     "SharpShooter Reports",
                     MessageBoxButtons.YesNo,
                     MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DeleteName();
                UpdateControls();
            }
        }

        private void editButton_Click(object sender, System.EventArgs e)
        {
            EditName();
        }

        private void nameListBox_DoubleClick(object sender, System.EventArgs e)
        {
            EditName();
        }

        private void nameListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControls();
        }
        #endregion

        #region IObjectPointerCollectionEditorForm Members

        /// <summary>
        /// Runs on every close, whether by Close, Escape or Ctrl+Enter. The collection is cleared
        /// and refilled from the list, in list order.
        /// </summary>
        private void ObjectPointerCollectionEditorForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if(this.objects == null)
            {
                this.objects = new ObjectPointerCollection();
            }
            else
            {
                this.objects.Clear();
            }
            foreach(ObjectPointer objectPointer in nameListBox.Items)
            {
                this.objects.Add(objectPointer.Name,objectPointer.Item);
            }
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Localize runs after base.OnLoad, once the controls exist.
            this.lp.Localize();
            FormsHelper.TrySetDesignerIcon(this);
        }

        private void ObjectPointerCollectionEditorForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Setting DialogResult on a modal form closes it, so FormClosed still writes the list
            // back.
            if (e.KeyData == (Keys.Control | Keys.Enter))
                this.DialogResult = DialogResult.OK;
        }

        #endregion

        #endregion
    }
}
