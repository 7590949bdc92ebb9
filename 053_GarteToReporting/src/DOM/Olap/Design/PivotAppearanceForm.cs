/*
 * Modal dialog around a PivotAppearanceEditorControl. Its StyleSheet, Styles and StyleNamePrefix
 * properties pass straight through to that editor, and the OK and Cancel buttons close it through
 * their DialogResult. Two buttons work with the shared PivotTableStylesLibrary. One applies a
 * template style sheet chosen from the library to the editor, and the other saves the editor's
 * current set under a name the user enters. Button visibility is set when the form is shown, from
 * whether the library is empty or read-only.
 */
using System;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Utilities;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Windows.Forms;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	/// <summary>
	/// Provides the form of the pivot table appearance setting.
	/// </summary>
	public partial class PivotAppearanceForm : Form, IPivotAppearanceForm, IFormBase
	{
	    /// <summary>
		/// Initializes a new instance of the PivotAppearanceForm class. 
		/// </summary>
		public PivotAppearanceForm()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Gets or sets a style sheet.
        /// </summary>
        public StyleSheet StyleSheet
        {
            // The form keeps no copy of its own, so values read after ShowDialog are the editor's
            // current state.
            get { return appearanceEditor.StyleSheet; }
            set { appearanceEditor.StyleSheet = value; }
        }

        /// <summary>
        /// Gets or sets current styles of the pivot table.
        /// </summary>
        public PivotTableStyles Styles
        {
            get { return appearanceEditor.Styles; }
            set { appearanceEditor.Styles = value; }
        }

        protected override void OnShown(EventArgs e)
        {
            // Localizing here replaces the designer's default texts just before the form first
            // appears.
            Localize();
            // The open button is visible when the library has items or can be written to, and is
            // enabled only when it has items. An empty, writable library shows it disabled, and an
            // empty, read-only library hides it.
            openLibraryButton.Visible = !PivotTableStylesLibrary.Current.IsEmpty || !PivotTableStylesLibrary.Current.IsReadOnly;
            openLibraryButton.Enabled = !PivotTableStylesLibrary.Current.IsEmpty;
            // Saving is offered only when the library can be written to.
            addToLibraryButton.Visible = !PivotTableStylesLibrary.Current.IsReadOnly;
        }

        protected override void OnLoad(EventArgs e)
        {
            FormsHelper.TrySetDesignerIcon(this);
            base.OnLoad(e);
        }


        private void Localize()
        {
            // Each lookup passes a section, a key and an English text that matches the designer's
            // default caption.
            okButton.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "OK", "OK");
            cancelButton.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "Cancel", "Cancel");

            Text = Language.CurrentLanguage.GetString("Reporting.DOM.Design.PivotAppearanceForm", "Text", "Pivot Table Appearance Editor");
            openLibraryButton.Text = Language.CurrentLanguage.GetString("Reporting.DOM.Design.PivotAppearanceForm", "OpenLibrary", "Pivot Styles Library");
            addToLibraryButton.Text = Language.CurrentLanguage.GetString("Reporting.DOM.Design.PivotAppearanceForm", "AddToLibrary", "Add Current Set To The Library");
        }

        /// <summary>
        /// Gets or sets the string creating for the new style names.
        /// </summary>
        public string StyleNamePrefix
        {
            get { return appearanceEditor.StyleNamePrefix; }
            set { appearanceEditor.StyleNamePrefix = value; }
        }

        private void openLibraryButton_Click(object sender, EventArgs e)
        {
            var library = PivotTableStylesLibrary.Current;
            // The library is initialized before it is counted; if it then holds no items, no
            // dialog opens.
            library.Init();
            if (library.Items.Count > 0)
            {
                using (var form = ReportingFormFactory.Factory.CreatePivotStylesLibraryForm())
                {
                    form.Library = library;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // Replaces the editor's styles with the chosen template. The caller
                        // receives them only if this dialog itself closes with OK.
                        appearanceEditor.GetStylesFromTemplate(form.SelectedStyleSheet);
                    }
                }
            }
        }

        private void addToLibraryButton_Click(object sender, EventArgs e)
        {
            using (var form = Windows.Forms.ReportingFormFactory.Factory.CreateNameEditorForm())
            {
                form.Caption = Language.CurrentLanguage.GetString("Reporting.DOM.Design.PivotAppearanceForm", "AddPivotStyleSet", "Add new style set to the pivot table styles library");
                // Offers "Style Set" as the default name, which the user can change before
                // confirming.
                form.NameText = "Style Set";
                if (form.ShowDialog() == DialogResult.OK)
                {
                    var library = PivotTableStylesLibrary.Current;
                    // Builds a template from the editor's current styles, titles it with the
                    // entered name, and adds it to the library.
                    var styles = appearanceEditor.CreateTemplateStyleSet();
                    styles.Title = form.NameText;
                    library.AddStyleSet(styles);
                    // Refreshes the open button's enabled state, which was fixed in OnShown, now
                    // that the library has changed.
                    openLibraryButton.Enabled = !library.IsEmpty;
                }
            }
        }
    }
}
