/*
 * A modal dialog that wraps a pivot appearance editor control and passes StyleSheet, Styles and
 * StyleNamePrefix straight through to it, so the form keeps no style state of its own. When shown,
 * it localizes its captions and sets the library buttons from the shared
 * PivotTableStylesLibrary.Current. The open button loads the library, lets the user pick a style
 * sheet and copies it into the editor. The add button asks for a name and stores the editor's
 * current set in the library. OK and Cancel close the dialog with the matching result.
 */
#region Using directives
using System;
using System.Text;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.DOM.Olap.Design;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Localization;
using ComponentFactory.Krypton.Toolkit;
#endregion

namespace GarteTo.Reporting.DOM.Olap.Design
{
	/// <summary>
	/// Summary description for ModernPivotAppearanceForm.
	/// </summary>
	public class ModernPivotAppearanceForm : KryptonForm, IPivotAppearanceForm
	{
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private PivotAppearanceEditorControl appearanceEditor;
        private ComponentFactory.Krypton.Toolkit.KryptonButton okButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton cancelButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton addToLibraryButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton openLibraryButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ModernPivotAppearanceForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent sets this to null on the editor, so callers assign it after
		/// construction and before showing the dialog.
		/// </summary>
		public StyleSheet StyleSheet
		{
			get
			{
				return this.appearanceEditor.StyleSheet;
			}
			set
			{
				this.appearanceEditor.StyleSheet = value;
			}
		}

        /// <summary>
        /// The designer starts the editor with a PivotTableStyles whose style names are all empty
        /// strings until a caller replaces it.
        /// </summary>
        public PivotTableStyles Styles
		{
			get
			{
				return this.appearanceEditor.Styles;
			}
			set
			{
				this.appearanceEditor.Styles = value;
			}
		}

		#region Service methods

		/// <summary>
		/// Initializes the form.
		/// </summary>
		/// <param name="e">Parameters of the event.</param>
		protected override void OnLoad(EventArgs e)
		{
			FormsHelper.TrySetDesignerIcon( this );
			base.OnLoad(e);
		}

		protected override void OnShown(EventArgs e)
		{
			// Captions are set on every show; the third GetString argument is the text used when
			// the current language has no entry.
			Localize();

            // Example: an empty, read-only library hides the button; an empty, writable one shows
            // it disabled so it can become usable after an add; a non-empty library shows it
            // enabled.
            this.openLibraryButton.Visible = !PivotTableStylesLibrary.Current.IsEmpty || !PivotTableStylesLibrary.Current.IsReadOnly;
            this.openLibraryButton.Enabled = !PivotTableStylesLibrary.Current.IsEmpty;
            // A read-only library cannot accept new sets, so the add button is hidden.
            this.addToLibraryButton.Visible = !PivotTableStylesLibrary.Current.IsReadOnly;
		}

		/// <summary>
		/// Localizes strings.
		/// </summary>
		private void Localize()
		{
			this.okButton.Text = Language.CurrentLanguage.GetString( "Common.Dialogs", "OK", "OK" );
			this.cancelButton.Text = Language.CurrentLanguage.GetString( "Common.Dialogs", "Cancel", "Cancel" );
            this.Text = Language.CurrentLanguage.GetString("Reporting.DOM.Design.PivotAppearanceForm", "Text", "Pivot Table Appearance Editor");
            this.openLibraryButton.Text = Language.CurrentLanguage.GetString("Reporting.DOM.Design.PivotAppearanceForm", "OpenLibrary", "Pivot Styles Library");
            this.addToLibraryButton.Text = Language.CurrentLanguage.GetString("Reporting.DOM.Design.PivotAppearanceForm", "AddToLibrary", "Add Current Set To The Library");
		}

		#endregion

        #region Properties

        public string StyleNamePrefix
        {
            get
            {
                return this.appearanceEditor.StyleNamePrefix;
            }
            set
            {
                this.appearanceEditor.StyleNamePrefix = value;
            }
        }

        #endregion

        private void openLibraryButton_Click(object sender, EventArgs e)
        {
            PivotTableStylesLibrary library = PivotTableStylesLibrary.Current;
            // Init runs before the count check so the item list is loaded; if it is still empty,
            // no dialog opens and the editor is unchanged.
            library.Init();
            if (library.Items.Count > 0)
            {
                // The library form is disposed by the using block whether it is accepted or
                // cancelled; only OK copies the selection into the editor.
                using (IPivotStylesLibraryForm form = ReportingFormFactory.Factory.CreatePivotStylesLibraryForm())
                {
                    form.Library = library;
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        this.appearanceEditor.GetStylesFromTemplate(form.SelectedStyleSheet);
                    }
                }
            }
        }

        private void addToLibraryButton_Click(object sender, EventArgs e)
        {
            using (INameEditorForm form = ReportingFormFactory.Factory.CreateNameEditorForm())
            {
                form.Caption = Language.CurrentLanguage.GetString("Reporting.DOM.Design.PivotAppearanceForm", "AddPivotStyleSet", "Add new style set to the pivot table styles library");
                // Default name offered in the name editor, which the user can overwrite.
                form.NameText = "Style Set";
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    PivotTableStylesLibrary library = PivotTableStylesLibrary.Current;
                    // The editor builds a new style sheet from its current settings, and the
                    // entered name becomes its title before it is stored.
                    StyleSheet styleSheet = this.appearanceEditor.CreateTemplateStyleSet();
                    styleSheet.Title = form.NameText;
                    library.AddStyleSet(styleSheet);
                    // After an add the library is no longer empty, so the open button, which may
                    // have been shown disabled, is enabled again.
                    this.openLibraryButton.Enabled = !library.IsEmpty;
                }
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on explicit disposal, not when called from the
			// finalizer.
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
            PivotTableStyles pivotTableStyles1 = new PivotTableStyles();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.openLibraryButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.appearanceEditor = new GarteTo.Reporting.DOM.Olap.Design.PivotAppearanceEditorControl();
            this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.okButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.addToLibraryButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.openLibraryButton, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.appearanceEditor, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.okButton, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.addToLibraryButton, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(789, 630);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // openLibraryButton
            // 
            this.openLibraryButton.AutoSize = true;
            this.openLibraryButton.Location = new System.Drawing.Point(10, 595);
            this.openLibraryButton.Margin = new System.Windows.Forms.Padding(10, 3, 3, 10);
            this.openLibraryButton.MinimumSize = new System.Drawing.Size(0, 28);
            this.openLibraryButton.Name = "openLibraryButton";
            this.openLibraryButton.Size = new System.Drawing.Size(113, 28);
            this.openLibraryButton.TabIndex = 3;
            this.openLibraryButton.Values.Text = "Pivot Styles Library";
            this.openLibraryButton.Click += new System.EventHandler(this.openLibraryButton_Click);
            // 
            // appearanceEditor
            // 
            this.appearanceEditor.AutoSize = true;
            this.appearanceEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.appearanceEditor, 4);
            this.appearanceEditor.Location = new System.Drawing.Point(3, 3);
            this.appearanceEditor.MaximumSize = new System.Drawing.Size(784, 586);
            this.appearanceEditor.MinimumSize = new System.Drawing.Size(784, 586);
            this.appearanceEditor.Name = "appearanceEditor";
            this.appearanceEditor.Size = new System.Drawing.Size(784, 586);
            this.appearanceEditor.StyleNamePrefix = null;
            pivotTableStyles1.EvenRowFactStyle = "";
            pivotTableStyles1.FieldCaptionStyle = "";
            pivotTableStyles1.GroupTotalStyle = "";
            pivotTableStyles1.MainTotalStyle = "";
            pivotTableStyles1.OddRowFactStyle = "";
            pivotTableStyles1.TableCaptionStyle = "";
            pivotTableStyles1.TotalStyle = "";
            pivotTableStyles1.XDimensionStyle = "";
            pivotTableStyles1.YDimensionStyle = "";
            this.appearanceEditor.Styles = pivotTableStyles1;
            this.appearanceEditor.StyleSheet = null;
            this.appearanceEditor.TabIndex = 0;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(701, 595);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 3, 13, 10);
            this.cancelButton.MinimumSize = new System.Drawing.Size(75, 28);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 28);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Values.Text = "Cancel";
            // 
            // okButton
            // 
            this.okButton.AutoSize = true;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(620, 595);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.okButton.MinimumSize = new System.Drawing.Size(75, 28);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 28);
            this.okButton.TabIndex = 1;
            this.okButton.Values.Text = "OK";
            // 
            // addToLibraryButton
            // 
            this.addToLibraryButton.AutoSize = true;
            this.addToLibraryButton.Location = new System.Drawing.Point(136, 595);
            this.addToLibraryButton.Margin = new System.Windows.Forms.Padding(10, 3, 3, 10);
            this.addToLibraryButton.MinimumSize = new System.Drawing.Size(0, 28);
            this.addToLibraryButton.Name = "addToLibraryButton";
            this.addToLibraryButton.Size = new System.Drawing.Size(155, 28);
            this.addToLibraryButton.TabIndex = 4;
            this.addToLibraryButton.Values.Text = "Add Current Set To Library";
            this.addToLibraryButton.Click += new System.EventHandler(this.addToLibraryButton_Click);
            // 
            // ModernPivotAppearanceForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(789, 630);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModernPivotAppearanceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pivot Table Appearance Editor";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
