/*
 * Hosts the report designer's alignment dialog and turns each choice in its align control into a
 * live preview on the designer. Each change of horizontal or vertical alignment undoes the
 * previous preview and applies the new one as a single undoable command. OK therefore only hides
 * the form and leaves the last preview in place, while Cancel undoes it. The form is hidden rather
 * than closed so it can be shown again. A document or selection change reported through
 * UpdateTool, outside the form's own updates, clears the choices so the applied alignment stays as
 * a normal edit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Designer.Services;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;

namespace GarteTo.Reporting.Designer
{
    /// <summary>
    /// Форма выравнивания.
    /// </summary>
    public class ModernAlignForm : KryptonForm, IAlignForm, GarteTo.Framework.Windows.Forms.IFormBase, IDisposable, IDesignerTool
    {
        /// <summary>
        /// Дизайнер.
        /// </summary>
        private ReportDesigner designer;
        /// <summary>
        /// Показывается ли предпросмотр.
        /// </summary>
        private bool isShowingPreview;
        /// <summary>
        /// Set only while alignControl_AlignChanged runs UpdatePreview, so that UpdateTool calls
        /// arriving during that time do not reset the preview state.
        /// </summary>
        private bool internalUpdating;

        private IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ModernAlignControl alignControl;
        private KryptonButton applyButton;
        private KryptonButton closeButton;
        private LocalizationProvider lp;

        /// <summary>
        /// The designer is the target of every preview, command and Undo this form issues.
        /// </summary>
        public ModernAlignForm(ReportDesigner designer)
        {
            this.designer = designer;
            this.InitializeComponent();
        }

        /// <summary>
        /// Выравнивает.
        /// </summary>
        private void Apply()
        {
            // On an empty selection nothing happens, so no empty command is opened.
            if (!designer.Selection.IsEmpty)
            {
                // All position changes below go into one command between BeginCommand and
                // EndCommand, which lets UpdatePreview and CancelPreview revert the whole
                // alignment with a single Undo.
                designer.BeginCommand();

                ReportControlCollection objs = new ReportControlCollection();
                // Band alignment moves only the main selection; the Page and Selection kinds move
                // the whole selection.
                if (this.alignControl.AlignBoundKind == AlignBoundKind.Band)
                {
                    objs = designer.Selection.MainSelection;
                }
                else
                {
                    objs = designer.Selection.Selection;
                }
                // Old bounds are read in collection order, so index i refers to the same control
                // in oldrcts, rcts and objs.
                VectorRectangle[] oldrcts = new VectorRectangle[objs.Count];
                for (int i = 0; i < objs.Count; i++)
                    oldrcts[i] = objs[i].PageBounds;

                VectorRectangle boundingRectangle;
                switch (this.alignControl.AlignBoundKind)
                {
                    case AlignBoundKind.Band:
                        // For Band the frame is the bounds of the main item's parent control; when
                        // the main item is a Page, the current page's internal rectangle is used
                        // instead, as for Page.
                        if (!(designer.Selection.Main is Page))
                            boundingRectangle = (designer.Selection.Main.Parent as ReportControl).PageBounds;
                        else
                            boundingRectangle = designer.CurrentPage.GetInternalRectangle();
                        break;
                    case AlignBoundKind.Page:
                        boundingRectangle = designer.CurrentPage.GetInternalRectangle();
                        break;
                    default://AlignBoundKind.Selection:
                        boundingRectangle = designer.Selection.SelectionBounds;
                        break;
                }

                VectorRectangle[] rcts = Aligner.Align(oldrcts, this.alignControl.HAlign, this.alignControl.VAlign, boundingRectangle);

                for (int i = 0; i < rcts.Length; i++)
                {
                    // The command is built before the assignment, so its last argument still holds
                    // the old PageBounds that Undo restores.
                    designer.AddCommand(new ChangePropertyCommand(objs[i], "PageBounds", rcts[i], objs[i].PageBounds));
                    objs[i].PageBounds = rcts[i];
                }

                designer.EndCommand();
                designer.UpdateView();
            }
        }

        /// <summary>
        /// Обновить предпросмотра.
        /// </summary>
        private void UpdatePreview()
        {
            // The previous preview is undone first so alignments don't stack: choosing Left and
            // then Center aligns the original positions to Center, not the already left-aligned
            // ones.
            if (this.isShowingPreview)
            {
                designer.Undo();
            }
            // With both directions None, or nothing selected, only the flag is dropped and the
            // original positions remain after the Undo above.
            if ((this.alignControl.VAlign != AlignAction.None || this.alignControl.HAlign != AlignAction.None) && !designer.Selection.IsEmpty)
            {
                this.isShowingPreview = true;
                this.Apply();
            }
            else
            {
                this.isShowingPreview = false;
            }
        }

        /// <summary>
        /// Подготовиться к предпросмотру.
        /// </summary>
        private void PreparePreview()
        {
            // Starts every load with no alignment chosen and no preview applied.
            this.SetEmptyPreview();
        }

        /// <summary>
        /// Отменить превпросмотр.
        /// </summary>
        private void CancelPreview()
        {
            // Undo runs only when a preview was applied, so cancelling without a choice does not
            // revert an unrelated earlier edit.
            if (this.isShowingPreview)
            {
                designer.Undo();
            }
        }


        /// <summary>
        /// Clears the flag without calling Undo, so any preview already on the designer is kept as
        /// applied, then resets both directions to None.
        /// </summary>
        private void SetEmptyPreview()
        {
            this.isShowingPreview = false;
            this.alignControl.VAlign = AlignAction.None;
            this.alignControl.HAlign = AlignAction.None;
        }

        void applyButton_Click(object sender, EventArgs e)
        {
            // The preview is already applied as a command, so accepting only hides the form.
            this.Hide();
        }

        void closeButton_Click(object sender, EventArgs e)
        {
            this.CancelPreview();
            this.Hide();
        }

        void AlignForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is turned into hiding so the same instance, with its designer, can be shown
            // again.
            e.Cancel = true;
            this.Hide();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Applies the localization bindings set up in InitializeComponent to the form and its
            // buttons.
            this.lp.Localize();
            FormsHelper.TrySetDesignerIcon(this);
            this.PreparePreview();
        }

        void AlignForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Ctrl+Enter before its child controls and gives
            // the OK result.
            if (e.KeyData == (Keys.Control | Keys.Enter))
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void alignControl_AlignChanged(object sender, EventArgs e)
        {
            this.internalUpdating = true;
            this.UpdatePreview();
            this.internalUpdating = false;
        }

        #region IDesignerTool Members

        public void UpdateTool(DesignerToolArgs arg)
        {
            if (arg.DocumentChanged || arg.SelectionChange)
            {
                // A change made elsewhere keeps the current preview as a permanent edit and resets
                // the choices, so a later UpdatePreview or Cancel will not undo that other change.
                if (!this.internalUpdating)
                {
                    this.SetEmptyPreview();
                }
            }
        }

        /// <summary>
        /// The form has no status text to show, so this does nothing.
        /// </summary>
        public void SetStatusText(string text)
        {
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModernAlignForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.applyButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.closeButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lp = new LocalizationProvider(this.components);
            this.alignControl = new GarteTo.Reporting.Designer.ModernAlignControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.alignControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.applyButton, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.closeButton, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));

            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(455, 225);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); ;
            this.applyButton.AutoSize = true;
            this.applyButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.applyButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.lp.SetLocalization(this.applyButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "OK", "Text", "OK")}));
            this.applyButton.Location = new System.Drawing.Point(296, 197);
            this.applyButton.Margin = new System.Windows.Forms.Padding(6, 3, 3, 6);
            this.applyButton.MinimumSize = new System.Drawing.Size(75, 22);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 1;
            this.applyButton.Text = "OK";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left))); 
            this.closeButton.AutoSize = true;
            this.closeButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.lp.SetLocalization(this.closeButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                new GarteTo.Framework.Localization.LocalizationBind("Common.Dialogs", "Cancel", "Text", "&Cancel")}));
            this.closeButton.Location = new System.Drawing.Point(377, 197);
            this.closeButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.closeButton.MinimumSize = new System.Drawing.Size(75, 22);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "&Cancel";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);

            this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));

            // 
            // alignControl
            // 
            this.alignControl.AutoSize = true;
            this.alignControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.alignControl, 2);
            this.alignControl.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.alignControl, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.alignControl.Location = new System.Drawing.Point(3, 3);
            this.alignControl.Name = "alignControl";
            this.alignControl.Size = new System.Drawing.Size(449, 188);
            this.alignControl.TabIndex = 0;
            this.alignControl.AlignChanged += new System.EventHandler(this.alignControl_AlignChanged);
            // 
            // AlignForm
            // 
            this.AcceptButton = this.applyButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(455, 225);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                new GarteTo.Framework.Localization.LocalizationBind("Reporting.Designer.AlignForm", "Align", "Text", "Align")}));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlignForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Align";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AlignForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AlignForm_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region IAlignForm Members

        /// <summary>
        /// These IAlignForm members forward to the form's own Owner, BringToFront and Visible.
        /// </summary>
        Form IAlignForm.Owner
        {
            get
            {
                return this.Owner;
            }
            set
            {
                this.Owner = value;
            }
        }

        void IAlignForm.BringToFront()
        {
            this.BringToFront();
        }

        bool IAlignForm.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        #endregion

        #region IFormBase Members

        /// <summary>
        /// These IFormBase members forward to the Form methods of the same name.
        /// </summary>
        DialogResult GarteTo.Framework.Windows.Forms.IFormBase.ShowDialog()
        {
            return this.ShowDialog();
        }

        DialogResult GarteTo.Framework.Windows.Forms.IFormBase.ShowDialog(IWin32Window owner)
        {
            return this.ShowDialog(owner);
        }

        void GarteTo.Framework.Windows.Forms.IFormBase.Show()
        {
            this.Show();
        }

        void GarteTo.Framework.Windows.Forms.IFormBase.Show(IWin32Window owner)
        {
            this.Show(owner);
        }

        void GarteTo.Framework.Windows.Forms.IFormBase.Close()
        {
            // AlignForm_FormClosing cancels the close, so this hides the form instead.
            this.Close();
        }

        #endregion

    }
}
