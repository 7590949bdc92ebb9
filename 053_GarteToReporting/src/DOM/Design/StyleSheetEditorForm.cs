using System;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.DOM.Design
{
	/// <summary>
	/// Edits a copy of a style sheet: its styles are listed, added, deleted and edited in a
	/// property grid. The sheet read back is the copy, so the one passed in stays as it was.
	/// </summary>
	internal class StyleSheetEditorForm : Form, IStyleSheetEditorForm
	{
		private const string section = "Reporting.DOM.Design.StyleSheetEditorForm";

		/// <summary>
		/// Starts as an empty sheet, so StyleSheet never returns null, even before it is set.
		/// </summary>
		private StyleSheet styleSheet = new StyleSheet();
		private ListBox styleList = new ListBox();
		private Button addButton = new Button();
		private Button deleteButton = new Button();
		private PropertyGrid styleGrid = new PropertyGrid();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public StyleSheetEditorForm()
		{
			Language lang = Language.CurrentLanguage;
			Text = lang.GetString(section, "Title", "Style sheet");
			ShowInTaskbar = false;
			MinimizeBox = false;
			MaximizeBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(560, 380);
			styleList.Name = "styleList";
			styleList.SetBounds(8, 8, 180, 300);
			styleList.SelectedIndexChanged += new EventHandler(StyleListSelectedIndexChanged);
			addButton.Name = "addButton";
			addButton.Text = lang.GetString(section, "Add", "Add");
			addButton.SetBounds(8, 314, 87, 24);
			addButton.Click += new EventHandler(AddButtonClick);
			deleteButton.Name = "deleteButton";
			deleteButton.Text = lang.GetString(section, "Delete", "Delete");
			deleteButton.SetBounds(101, 314, 87, 24);
			deleteButton.Click += new EventHandler(DeleteButtonClick);
			styleGrid.Name = "styleGrid";
			styleGrid.SetBounds(196, 8, 356, 330);
			styleGrid.ToolbarVisible = false;
			styleGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(StyleGridPropertyValueChanged);
			okButton.Text = lang.GetString("Common.Dialogs", "OK", "OK");
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(396, 348, 75, 24);
			cancelButton.Text = lang.GetString("Common.Dialogs", "Cancel", "Cancel");
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(477, 348, 75, 24);
			Controls.AddRange(new Control[] { styleList, addButton, deleteButton, styleGrid, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>
		/// Gets the edited copy, or sets the sheet to copy and edit.
		/// </summary>
		public StyleSheet StyleSheet
		{
			get { return styleSheet; }
			set
			{
				// A null value gives an empty sheet. Otherwise the title, the description and a
				// clone of each style are copied, so edits never reach the caller's styles.
				styleSheet = new StyleSheet();
				if (value != null)
				{
					styleSheet.Title = value.Title;
					styleSheet.Description = value.Description;
					foreach (Style style in value.Styles)
						styleSheet.Styles.Add((Style)style.Clone());
				}
				// Selects the first style, or nothing when the sheet is empty.
				FillList(0);
			}
		}

		private void FillList(int selected)
		{
			styleList.Items.Clear();
			foreach (Style style in styleSheet.Styles)
				styleList.Items.Add(style);
			// Clamps to the last item, e.g. deleting index 2 of 3 styles selects index 1. An empty
			// list gives -1, meaning no selection.
			styleList.SelectedIndex = Math.Min(selected, styleList.Items.Count - 1);
			// Called directly because the index may not change, e.g. an empty list staying at -1,
			// and then no event would update the grid and Delete.
			StyleListSelectedIndexChanged(styleList, EventArgs.Empty);
		}

		private void StyleListSelectedIndexChanged(object sender, EventArgs e)
		{
			styleGrid.SelectedObject = styleList.SelectedItem;
			deleteButton.Enabled = styleList.SelectedItem != null;
		}

		/// <summary>
		/// Adds a style named "Style" with the first number no style of the sheet has.
		/// </summary>
		private void AddButtonClick(object sender, EventArgs e)
		{
			string name = Language.CurrentLanguage.GetString(section, "NewStyle", "Style");
			int number = 1;
			// The name indexer gives null for a name no style has. With Style1 and Style3 present
			// the new style is Style2.
			while (styleSheet.Styles[name + number] != null)
				number++;
			Style style = new Style();
			style.Name = name + number;
			styleSheet.Styles.Add(style);
			// The new style is last, so it is the one selected.
			FillList(styleSheet.Styles.Count - 1);
		}

		private void DeleteButtonClick(object sender, EventArgs e)
		{
			Style style = styleList.SelectedItem as Style;
			if (style != null)
			{
				int index = styleList.SelectedIndex;
				styleSheet.Styles.Remove(style);
				FillList(index);
			}
		}

		/// <summary>
		/// A renamed style shows its new name in the list.
		/// </summary>
		private void StyleGridPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// The list shows the names its items had when they were added, so the items are
			// rebuilt; the selection keeps its index.
			FillList(styleList.SelectedIndex);
		}

		#region IFormBase Members

		/// <summary>
		/// The IFormBase members forward to the Form members of the same name.
		/// </summary>
		DialogResult IFormBase.ShowDialog()
		{
			return ShowDialog();
		}

		DialogResult IFormBase.ShowDialog(IWin32Window owner)
		{
			return ShowDialog(owner);
		}

		void IFormBase.Show()
		{
			Show();
		}

		void IFormBase.Show(IWin32Window owner)
		{
			Show(owner);
		}

		void IFormBase.Close()
		{
			Close();
		}

		#endregion
	}
}
