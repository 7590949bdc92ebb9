/*
 * A dialog that lists the titles of a pivot table styles library and previews the selected style.
 * Setting Library fills the list, and showing the form selects the first entry, which raises the
 * selection handler. That handler loads the matching style sheet into the preview and turns the OK
 * button on. SelectedStyleSheet then reads the library at the list's selected index, so list order
 * must match the order of Library.Items.
 */
using System;
using System.Windows.Forms;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Framework;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	public class PivotStylesLibraryForm : Form, IPivotStylesLibraryForm
	{
		private PivotTableStylesLibrary _library;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.ListBox stylesListBox;
		private OlapAppearanceControl pivotPreview;

		public PivotStylesLibraryForm()
		{
			InitializeComponent();
			SetupPivotPreview();
			// OK starts disabled and only the selection handler enables it, so the dialog can't be
			// accepted before a valid entry is chosen.
			this.okButton.Enabled = false;

		}

		protected override void OnLoad( EventArgs e )
		{
			this.TrySetDesignerIcon();
			this.Text = Language.CurrentLanguage.GetString( "Reporting.DOM.Design.PivotAppearanceForm", "LibraryText", "Pivot Table Styles Library" );
			okButton.Text = Language.CurrentLanguage.GetString( "Common.Dialogs", "OK", "OK" );
			cancelButton.Text = Language.CurrentLanguage.GetString( "Common.Dialogs", "Cancel", "Cancel" );
			base.OnLoad( e );
		}

		protected override void OnShown( EventArgs e )
		{
			// Setting index 0 raises SelectedIndexChanged, which loads the first style and enables
			// OK; an empty list leaves OK disabled.
			if ( stylesListBox.Items.Count > 0 )
				stylesListBox.SelectedIndex = 0;
			base.OnShown( e );
		}

        private void SetupPivotPreview()
        {
            Array a = Enum.GetValues(typeof(PivotTableStyleRegion));
            foreach (object o in a)
            {
                // Each region is given a style name equal to its enum member's text, e.g.
                // PivotTableStyleRegion.TableCaption maps to "TableCaption".
                this.pivotPreview.PivotStyles[(PivotTableStyleRegion) o] = o.ToString();
            }
        }

		private void FillStyleList()
		{
			// Clearing before adding keeps list positions one-to-one with _library.Items, which
			// SelectedStyleSheet and the selection handler index by.
			this.stylesListBox.Items.Clear();
			foreach ( var item in _library.Items )
				stylesListBox.Items.Add( item.Title );
		}

		public PivotTableStylesLibrary Library
		{
			get
			{
				return _library;
			}
			set
			{
				_library = value;
				FillStyleList();
			}
		}

		public StyleSheet SelectedStyleSheet
		{
			get
			{
				// The list index is used directly as the library index, which is meaningful only
				// while an entry is selected, the same state in which OK is enabled.
				return _library.Items[ stylesListBox.SelectedIndex ];
			}
		}

		private void stylesListBox_SelectedIndexChanged( object sender, EventArgs e )
		{
            // Clearing the list can report index -1, so the bounds check keeps that from reaching
            // Items and disables OK instead.
            if (this.stylesListBox.SelectedIndex >= 0 && this.stylesListBox.SelectedIndex < _library.Items.Count)
            {
                this.pivotPreview.StyleSheet = _library.Items[this.stylesListBox.SelectedIndex];
                okButton.Enabled = true;
            }
            else
                okButton.Enabled = false;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			StyleSheet styleSheet1 = new StyleSheet();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.stylesListBox = new System.Windows.Forms.ListBox();
			this.pivotPreview = new OlapAppearanceControl();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 29.57747F ) );
			this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 70.42253F ) );
			this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
			this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
			this.tableLayoutPanel1.Controls.Add( this.okButton, 2, 1 );
			this.tableLayoutPanel1.Controls.Add( this.cancelButton, 3, 1 );
			this.tableLayoutPanel1.Controls.Add( this.stylesListBox, 0, 0 );
			this.tableLayoutPanel1.Controls.Add( this.pivotPreview, 1, 0 );
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point( 0, 0 );
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.tableLayoutPanel1.Size = new System.Drawing.Size( 695, 477 );
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point( 535, 451 );
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size( 75, 23 );
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point( 616, 451 );
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size( 75, 23 );
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// stylesListBox
			// 
			this.stylesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.stylesListBox.FormattingEnabled = true;
			this.stylesListBox.Location = new System.Drawing.Point( 3, 3 );
			this.stylesListBox.Name = "stylesListBox";
			this.stylesListBox.Size = new System.Drawing.Size( 151, 442 );
			this.stylesListBox.TabIndex = 2;
			this.stylesListBox.SelectedIndexChanged += new System.EventHandler( this.stylesListBox_SelectedIndexChanged );
			// 
			// pivotPreview
			// 
			this.pivotPreview.AllowSelection = false;
			this.tableLayoutPanel1.SetColumnSpan( this.pivotPreview, 3 );
			this.pivotPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pivotPreview.Location = new System.Drawing.Point( 160, 3 );
			this.pivotPreview.Name = "pivotPreview";
			this.pivotPreview.SelectedRegion = PivotTableStyleRegion.TableCaption;
			this.pivotPreview.Size = new System.Drawing.Size( 532, 442 );
			this.pivotPreview.StyleNamePrefix = "";
			styleSheet1.Description = "";
			styleSheet1.Title = "";
			this.pivotPreview.StyleSheet = styleSheet1;
			this.pivotPreview.TabIndex = 3;
			// 
			// PivotStylesLibraryForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size( 695, 477 );
			this.Controls.Add( this.tableLayoutPanel1 );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "PivotStylesLibraryForm";
			this.Text = "PivotStylesLibrary";
			this.tableLayoutPanel1.ResumeLayout( false );
			this.ResumeLayout( false );
		}
	}
}
