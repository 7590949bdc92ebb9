/*
 * A dialog that lets the user pick a page range and whether to open the result after export. The
 * choices are written back into the export filter it was given only when it closes with OK. The
 * constructor seeds the checkbox from that filter, and OnLoad applies the localization bindings
 * registered in InitializeComponent. If copying the values throws, the closing handler logs the
 * error, shows a message and keeps the dialog open. ExtraParameters is a separate name-to-value
 * store.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Logging;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Export
{
    internal class DefaultOptionDialog : Form, IDefaultOptionDialog
    {
        /// <summary>
        /// Read in the constructor and written only from the closing handler.
        /// </summary>
        ExportFilter filter;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Button okButton;
        private Button cancelButton;
        private PageRangeControl pageRangeControl;
        private LocalizationProvider lp;
        private CheckBox _openAfterCheckBox;

        public DefaultOptionDialog(ExportFilter filter)
        {
            InitializeComponent();
            this.filter = filter;
            // The checkbox's designer binding lists no entries, so its localized text is set here
            // in code.
            _openAfterCheckBox.Text =
                Language.CurrentLanguage.GetString("Reporting.Export.DefaultOptionDialog",
                                                   "OpenAfterExport", "Open after export");
            _openAfterCheckBox.Checked = filter.OpenAfter;

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lp.Localize();
        }

        private void DefaultOptionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                try
                {
                    // PagesRange is assigned first, so if reading the page range throws, OpenAfter
                    // keeps its old value.
                    filter.PagesRange = pageRangeControl.PageRange;
                    filter.OpenAfter = _openAfterCheckBox.Checked;
                }
                catch (Exception ex)
                {
                    Logger.WriteDebug("Cannot set page range " + ex.ToString());
                    Exception exception = ExceptionBuilder.InvalidFormat();
                    FrameworkFormFactory.Factory.ShowMessage(exception.Message, "SharpShooter Reports", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Cancelling the close leaves the dialog open so the user can correct the
                    // input and press OK again.
                    e.Cancel = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.pageRangeControl = new PageRangeControl();
            this.lp = new LocalizationProvider(this.components);
            this._openAfterCheckBox = new CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.okButton, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.pageRangeControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._openAfterCheckBox, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel1, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
                new LocalizationBind("Reporting.Export.DefaultOptionDialog", "DefaultOptionDialog", "Text", "Default options dialog")}));
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(264, 180);
            this.tableLayoutPanel1.TabIndex = 0;
            this.tableLayoutPanel1.Text = "Default options dialog";
            // 
            // okButton
            // 
            this.okButton.AutoSize = true;
            this.okButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Dock = DockStyle.Right;
            this.lp.SetLocalization(this.okButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
                new LocalizationBind("Common.Dialogs", "OK", "Text", "OK")}));
            this.okButton.Location = new Point(105, 151);
            this.okButton.Margin = new Padding(6, 3, 3, 6);
            this.okButton.MinimumSize = new Size(75, 22);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.cancelButton.AutoSize = true;
            this.cancelButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.lp.SetLocalization(this.cancelButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
                new LocalizationBind("Common.Dialogs", "Cancel", "Text", "Cancel")}));
            this.cancelButton.Location = new Point(186, 151);
            this.cancelButton.Margin = new Padding(3, 3, 3, 6);
            this.cancelButton.MinimumSize = new Size(75, 22);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // pageRangeControl
            // 
            this.pageRangeControl.AutoSize = true;
            this.pageRangeControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.pageRangeControl, 2);
            this.pageRangeControl.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.pageRangeControl, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.pageRangeControl.Location = new Point(3, 3);
            this.pageRangeControl.Name = "pageRangeControl";
            this.pageRangeControl.Size = new Size(258, 117);
            this.pageRangeControl.TabIndex = 0;
            // 
            // lp
            // 
            this.lp.SetLocalization(this.lp, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            // 
            // _openAfterCheckBox
            // 
            this._openAfterCheckBox.AutoSize = true;
            this.lp.SetLocalization(this._openAfterCheckBox, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this._openAfterCheckBox.Location = new Point(3, 126);
            this._openAfterCheckBox.Name = "_openAftercheckBox";
            this._openAfterCheckBox.Size = new Size(108, 17);
            this._openAfterCheckBox.TabIndex = 2;
            this._openAfterCheckBox.Text = "Open after export";
            this._openAfterCheckBox.UseVisualStyleBackColor = true;
            // 
            // DefaultOptionDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(264, 180);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.lp.SetLocalization(this, new LocalizationBindCollection(this.lp, new LocalizationBind[] {
                new LocalizationBind("Reporting.Export.DefaultOptionDialog", "DefaultOptionDialog", "Text", "Default options dialog")}));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefaultOptionDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Default options dialog";
            this.FormClosing += new FormClosingEventHandler(this.DefaultOptionDialog_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region IDefaultOptionDialog Members

        DialogResult IFormBase.ShowDialog()
        {
            return this.ShowDialog();
        }

        DialogResult IFormBase.ShowDialog(IWin32Window owner)
        {
            return this.ShowDialog(owner);
        }

        void IFormBase.Show()
        {
            base.Show();
        }

        void IFormBase.Show(IWin32Window owner)
        {
            this.Show(owner);
        }

        void IFormBase.Close()
        {
            this.Close();
        }

        #endregion
    }

    public class ExtraParameters
    {
        private Hashtable parameters = new Hashtable();

        public ExtraParameters()
        {
        }		

        /// <summary>
        /// The Hashtable indexer adds a new name or replaces the value of an existing one, so a
        /// duplicate name never throws.
        /// </summary>
        public void AddParameter(string parameterName, object value)
        {
            parameters[parameterName] = value;
        }

        /// <summary>
        /// Returns null for a name that was never added.
        /// </summary>
        public object this[string parameterName]
        {
            get
            {
                return parameters[parameterName];
            }
        }
    }
}
