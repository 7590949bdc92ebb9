/*
 * Shows a wizard step where the user picks a data source path and moves its fields between an
 * available list and a selected list, storing the results in the shared TableWizardData. Each time
 * the page becomes active it wraps the wizard data's selected fields in a binding list, builds a
 * fresh available list and starts listening for data source path changes. A successful Next stores
 * the path and drops these bindings again. A field is moved only by removing it from one binding
 * list; the ListChanged handlers then add it to the other list, rebuild the available list and
 * refresh the arrow buttons. Changing the data source clears both lists and reloads field names
 * and types by walking data navigators along the chosen path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Data;

namespace GarteTo.Reporting.Designer.Wizard
{
	/// <summary>
	/// The data source wizard page.
	/// </summary>
	public class DataSourceWizardPage : WizardPage
	{
		/// <summary>
		/// Shared with the other wizard pages; this page writes DataSource, SelectedFields and
		/// FieldTypes into it.
		/// </summary>
		private TableWizardData _wizardData;
		private IDataSourceManager _dataSourceManager;
		/// <summary>
		/// Every field name of the current data source, in navigator order; the available list is
		/// always rebuilt from this minus the selected fields.
		/// </summary>
		private readonly List<string> _dataSourceFields = new List<string>();
		/// <summary>
		/// Null outside the span from ActivateBindings to DeactivateBindings, which is why the
		/// selection handler checks for null before touching them.
		/// </summary>
		private BindingList<string> _availableFieldsBindingList;
		/// <summary>
		/// Wraps _wizardData.SelectedFields rather than copying it, so every add or remove here
		/// changes the wizard data directly.
		/// </summary>
		private BindingList<string> _selectedFieldsBindingList;
		/// <summary>
		/// Filled by Localize on Load and shown later by ProcessWizardNext when validation fails.
		/// </summary>
		private string _dataSourceMessage = "";
		private string _selectedFieldsMessage = "";

		private IContainer components;
		private TableLayoutPanel mainTableLayoutPanel;
		private KryptonLabel dataSourceLabel;
		private KryptonLabel availableFieldsLabel;
		private KryptonListBox availableFieldsListBox;
		private KryptonListBox selectedFieldsListBox;
		private KryptonLabel selectedFieldsLabel;
		private KryptonPanel buttonPanel;
		private KryptonButton selectButton;
		private KryptonButton selectAllButton;
		private KryptonButton deselectButton;
		private KryptonButton deselectAllButton;
		private ModernDataSourceComboBox dataSourceComboBox;

		/// <summary>
		/// Initializes a new instance of the <see cref="DataSourceWizardPage" /> class.
		/// </summary>
		/// <param name="wizardData">Wizard data.</param>
		/// <param name="dataSourceManager">Data source manager.</param>
		public DataSourceWizardPage (TableWizardData wizardData, IDataSourceManager dataSourceManager)
		{
			// Controls must exist before the fields below are used and the event handlers are
			// attached.
			InitializeComponent ();

			_wizardData = wizardData;
			_dataSourceManager = dataSourceManager;

			// The combo box needs the manager before it can list data sources, so this runs once
			// here rather than on each activation.
			dataSourceComboBox.InitializeDataSourceTreeView(_dataSourceManager);

			Load += DataSourceWizardPage_Load;
			SetActive += DataSourceWizardPage_SetActive;
			WizardNext += DataSourceWizardPage_WizardNext;

			selectButton.Click += selectButton_Click;
			selectAllButton.Click += selectAllButton_Click;
			// Handlers are attached to the inner ListBox controls because mouse and selection
			// events come from them, not from the wrapper controls.
			availableFieldsListBox.ListBox.MouseDoubleClick += availableFieldsListBox_MouseDoubleClick;
			availableFieldsListBox.ListBox.SelectedIndexChanged += fieldsListBox_SelectedIndexChanged;

			deselectButton.Click += deselectButton_Click;
			deselectAllButton.Click += deselectAllButton_Click;
			selectedFieldsListBox.ListBox.MouseDoubleClick += selectedFieldsListBox_MouseDoubleClick;
			selectedFieldsListBox.ListBox.SelectedIndexChanged += fieldsListBox_SelectedIndexChanged;
		}

		private void fieldsListBox_SelectedIndexChanged (object sender, EventArgs e)
		{
			// Both lists exist only while the bindings are active.
			if (_availableFieldsBindingList != null && _selectedFieldsBindingList != null)
			{
				UpdateSelectButtonState ();
			}
		}

		private void DataSourceWizardPage_Load (object sender, EventArgs e)
		{
			// Runs on Load, before the page is first shown, so labels, tooltips and the two
			// warning messages hold the current language's text.
			Localize ();
		}

		private void Localize ()
		{
			dataSourceLabel.Text = Language.CurrentLanguage.GetString (
				"GarteTo.Reporting.Designer.Wizard",
				"DataSourceLabel",
				"Data source");

			availableFieldsLabel.Text = Language.CurrentLanguage.GetString (
				"GarteTo.Reporting.Designer.Wizard",
				"AvailableFieldsLabel",
				"Available fields");

			selectedFieldsLabel.Text = Language.CurrentLanguage.GetString (
				"GarteTo.Reporting.Designer.Wizard",
				"SelectedFieldsLabel",
				"Selected fields");


			// Kept in fields instead of read on demand, so the warnings use the language active
			// when the page was loaded.
			_dataSourceMessage = Language.CurrentLanguage.GetString (
				"GarteTo.Reporting.Designer.Wizard",
				"DataSourceNotSetMessage",
				"Please, selecet data source.");

			_selectedFieldsMessage = Language.CurrentLanguage.GetString (
				"GarteTo.Reporting.Designer.Wizard",
				"DataMemberNotSelectedMessage",
				"Please, select field or fields.");



			ToolTipControl.SetToolTip (selectButton, Language.CurrentLanguage.GetString (
				"GarteTo.Reporting.Designer.Wizard",
				"Add.ToolTip",
				"Add selected"));

			ToolTipControl.SetToolTip (selectAllButton, Language.CurrentLanguage.GetString (
				"GarteTo.Reporting.Designer.Wizard",
				"AddAll.ToolTip",
				"Add all"));

			ToolTipControl.SetToolTip (deselectButton, Language.CurrentLanguage.GetString (
				"GarteTo.Reporting.Designer.Wizard",
				"Remove.ToolTip",
				"Remove selected"));

			ToolTipControl.SetToolTip (deselectAllButton, Language.CurrentLanguage.GetString (
				"GarteTo.Reporting.Designer.Wizard",
				"RemoveAll.ToolTip",
				"Remove all"));
		}

		private void DataSourceWizardPage_SetActive (object sender, CancelEventArgs e)
		{
			ProcessSetActive ();
		}

		private void ProcessSetActive ()
		{
			// Next is the only navigation button offered on this page.
			SetWizardButtons (WizardButtons.Next);

			// Must come before the two updates below, which dereference both binding lists.
			ActivateBindings ();

			// Rebuilds the available list from the cached source fields minus what is already
			// selected, then refreshes the selected list box.
			UpdateAvailableFields ();
			UpdateSelectedFields ();
		}

		private void DataSourceWizardPage_WizardNext (object sender, WizardPageEventArgs e)
		{
			ProcessWizardNext (e);
		}

		private void ProcessWizardNext (WizardPageEventArgs e)
		{
			// An empty path blocks the step; a non-empty one is copied into the wizard data before
			// the field check runs.
			if (!string.IsNullOrEmpty (dataSourceComboBox.DataSourcePath))
			{
				_wizardData.DataSource = dataSourceComboBox.DataSourcePath;
			}
			else
			{
				// Cancelling keeps the wizard on this page, and the early return leaves the
				// bindings active so the user can keep editing.
				e.Cancel = true;
				FrameworkFormFactory.Factory.ShowMessage (
					ParentForm,
					_dataSourceMessage,
					ParentForm.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}

			// SelectedFields is the list wrapped by the selected binding list, so this count
			// reflects the user's current choices.
			if (_wizardData.SelectedFields.Count == 0)
			{
				e.Cancel = true;
				FrameworkFormFactory.Factory.ShowMessage (
					ParentForm,
					_selectedFieldsMessage,
					ParentForm.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}

			// Reached only when both checks pass; the next SetActive creates new binding lists.
			DeactivateBindings ();
		}

		#region Bindings
		private void ActivateBindings ()
		{
			// A new empty list is made on every activation; UpdateAvailableFields fills it
			// afterwards.
			_availableFieldsBindingList = new BindingList<string> ();
			_availableFieldsBindingList.RaiseListChangedEvents = true;
			// The ListChanged handler is attached before the list becomes the DataSource, so it
			// runs before the list box reacts to a change and can still read the removed item from
			// the list box's Items.
			_availableFieldsBindingList.ListChanged += availableFieldsBindingList_ListChanged;
			availableFieldsListBox.DataSource = _availableFieldsBindingList;

			// The wrapper writes through, so moving fields updates _wizardData.SelectedFields
			// without any copy-back step.
			_selectedFieldsBindingList = new BindingList<string> (_wizardData.SelectedFields);
			_selectedFieldsBindingList.RaiseListChangedEvents = true;
			_selectedFieldsBindingList.ListChanged += selectedFieldsBindingList_ListChanged;
			selectedFieldsListBox.DataSource = _selectedFieldsBindingList;

			// Subscribed before the path is assigned, so if that assignment raises the event, the
			// page reloads the fields for the stored path.
			dataSourceComboBox.DataSourcePathChanged += dataSourceComboBox_DataSourcePathChanged;
			dataSourceComboBox.DataSourcePath = _wizardData.DataSource;
		}

		private void DeactivateBindings ()
		{
			// The list boxes are unbound first so they stop reading the lists before notifications
			// are switched off and the references are dropped.
			availableFieldsListBox.DataSource = null;
			_availableFieldsBindingList.RaiseListChangedEvents = false;
			_availableFieldsBindingList.ListChanged -= availableFieldsBindingList_ListChanged;
			_availableFieldsBindingList = null;

			selectedFieldsListBox.DataSource = null;
			_selectedFieldsBindingList.RaiseListChangedEvents = false;
			_selectedFieldsBindingList.ListChanged -= selectedFieldsBindingList_ListChanged;
			_selectedFieldsBindingList = null;

			// After this, path changes no longer reach ProcessDataSourceChanged, which would
			// otherwise dereference the null lists.
			dataSourceComboBox.DataSourcePathChanged -= dataSourceComboBox_DataSourcePathChanged;
		}
		#endregion //Bindings

		private void dataSourceComboBox_DataSourcePathChanged (object sender, EventArgs e)
		{
			ProcessDataSourceChanged ();
		}

		private void ProcessDataSourceChanged ()
		{
			// Clear raises a Reset notification rather than ItemDeleted, so the ListChanged
			// handlers only refresh the buttons and move nothing; clearing the selected list also
			// empties _wizardData.SelectedFields.
			_availableFieldsBindingList.Clear ();
			_selectedFieldsBindingList.Clear ();

			FillDataSourceFields ();
			UpdateAvailableFields ();
			UpdateSelectedFields ();
		}

		private void FillDataSourceFields ()
		{
			// FieldTypes is rebuilt together with the name cache, so both always describe the same
			// data source.
			_dataSourceFields.Clear ();
			_wizardData.FieldTypes.Clear ();

			// The path is parsed from the combo box's displayed text; the first segment names a
			// registered data source and each further segment names a child navigator one level
			// deeper.
			string[] paths = DataNavigationManager.StringToPath (dataSourceComboBox.Text);
			if (paths.Length > 0)
			{
				object dataSource = _dataSourceManager.GetDataSource (paths [0]);
				DataNavigator dataNavigator = DataNavigator.CreateNavigator (dataSource);

				// Example: segments "Sales" and "Items" fetch the Sales source, step into its
				// child named Items, and that child's own children become the fields.
				for (int i = 1; i < paths.Length; i++)
				{
					DataNavigator[] childNavigators = dataNavigator.GetChildNavigators ();

					foreach (DataNavigator nav in childNavigators)
					{
						// Names must match exactly, case included; if no child matches, the
						// navigator stays at the previous level and the walk continues from there.
						if (string.Compare (nav.Name, paths [i], StringComparison.Ordinal) == 0)
						{
							dataNavigator = nav;
							break;
						}
					}
				}

				// The children of the last navigator reached become the selectable fields, in the
				// order the navigator returns them.
				DataNavigator [] fieldNavigators = dataNavigator.GetChildNavigators ();

				foreach (DataNavigator nav in fieldNavigators)
				{
					_dataSourceFields.Add (nav.Name);

					// Each field name is mapped to its element type, or to null when
					// GetNavigatorType cannot tell.
					_wizardData.FieldTypes.Add (nav.Name, GetNavigatorType (nav));
				}
			}
		}

		private Type GetNavigatorType (DataNavigator childNavigator)
		{
			// A TypeNavigator reports its item type directly; a SingleObjectDataNavigator only
			// yields a type when it holds an object, whose runtime type is used.
			if (childNavigator is TypeNavigator)
			{
				return (childNavigator as TypeNavigator).ItemType;
			}
			else 
			if (childNavigator is SingleObjectDataNavigator && 
			    (childNavigator as SingleObjectDataNavigator).DataObject != null)
			{
				return (childNavigator as SingleObjectDataNavigator).DataObject.GetType ();
			}

			// Any other navigator kind, or an empty single-object navigator, gives null.
			return null;
		}

		private void deselectButton_Click (object sender, EventArgs e)
		{
			DeselectFields ();
		}

		private void deselectAllButton_Click (object sender, EventArgs e)
		{
			DeselectAllFields ();
		}

		private void selectButton_Click (object sender, EventArgs e)
		{
			SelectFields ();
		}

		private void selectAllButton_Click (object sender, EventArgs e)
		{
			SelectAllFields ();
		}

		private void selectedFieldsListBox_MouseDoubleClick (object sender, MouseEventArgs e)
		{
			// Only a left double-click moves items, so a right or middle double-click does
			// nothing.
			if (e.Button == MouseButtons.Left)
			{
				DeselectFields ();
			}
		}

		private void availableFieldsListBox_MouseDoubleClick (object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				SelectFields ();
			}
		}

		private void SelectFields ()
		{
			if (availableFieldsListBox.SelectedIndices.Count > 0)
			{
				// Strings are gathered first because each removal shifts the indices and changes
				// SelectedIndices while it is being read.
				List<string> items = new List<string> ();

				foreach (int i in availableFieldsListBox.SelectedIndices)
				{
				    items.Add (_availableFieldsBindingList [i]);
				}

				// Each Remove raises ItemDeleted, and ProcessAvailableListChanged then appends the
				// field to the selected list.
				foreach (string s in items)
				{
				    _availableFieldsBindingList.Remove (s);
				}
			}
		}

		private void SelectAllFields ()
		{
			// Removing index 0 repeatedly moves fields in list order; for A, B, C the selected
			// list gains A, then B, then C.
			while (_availableFieldsBindingList.Count != 0)
			{
				_availableFieldsBindingList.RemoveAt (0);
			}
		}

		private void DeselectFields ()
		{
			if (selectedFieldsListBox.SelectedIndices.Count > 0)
			{
				List<string> items = new List<string> ();

				// Same gathering step as SelectFields, for the same index-shifting reason.
				foreach (int i in selectedFieldsListBox.SelectedIndices)
				{
				    items.Add (_selectedFieldsBindingList [i]);
				}

				foreach (string s in items)
				{
				    _selectedFieldsBindingList.Remove (s);
				}
			}
		}

		private void DeselectAllFields ()
		{
			// Each removal adds the field back to the available list, which then rebuilds itself,
			// so the available list is rebuilt once per field moved.
			while (_selectedFieldsBindingList.Count != 0)
			{
				_selectedFieldsBindingList.RemoveAt (0);
			}
		}

		private void selectedFieldsBindingList_ListChanged (object sender, ListChangedEventArgs e)
		{
			ProcessSelectedListChanged (e);
		}

		private void availableFieldsBindingList_ListChanged (object sender, ListChangedEventArgs e)
		{
			ProcessAvailableListChanged (e);
		}

		private void ProcessAvailableListChanged (ListChangedEventArgs e)
		{
			// The binding list no longer holds the deleted item, so it is read from the list box's
			// Items at the old index, which still hold the previous contents when this handler
			// runs.
			if (e.ListChangedType == ListChangedType.ItemDeleted)
			{
				_selectedFieldsBindingList.Add ((string) availableFieldsListBox.Items [e.NewIndex]);
			}
			else
			if (e.ListChangedType == ListChangedType.ItemAdded)
			{
				// An added field is not left at the end: the list is rebuilt in source order.
				// Example: with source fields A, B, C and only B available, deselecting A yields
				// A, B rather than B, A.
				UpdateAvailableFields ();
			}

			UpdateSelectButtonState ();
		}

		private void ProcessSelectedListChanged (ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemDeleted)
			{
				// Fields returned from the selected list trigger ItemAdded on the available list,
				// which reorders it; the selected list itself just appends, keeping the order in
				// which fields were picked.
				_availableFieldsBindingList.Add ((string) selectedFieldsListBox.Items [e.NewIndex]);
			}

			UpdateSelectButtonState ();
		}

		private void UpdateAvailableFields ()
		{
			// Events are off while rebuilding, so Clear and Add neither recurse into
			// ProcessAvailableListChanged nor refresh the list box item by item.
			_availableFieldsBindingList.RaiseListChangedEvents = false;
			_availableFieldsBindingList.Clear ();
			
			foreach (string field in _dataSourceFields)
			{
				// The selected list has already lost a field being deselected when this runs, so
				// that field is included again.
				if (!_selectedFieldsBindingList.Contains(field))
				{
					_availableFieldsBindingList.Add (field);
				}
			}

			_availableFieldsBindingList.RaiseListChangedEvents = true;
			// One Reset notification refreshes the list box and, through the ListChanged handler,
			// the button states.
			_availableFieldsBindingList.ResetBindings ();
		}

		private void UpdateSelectedFields ()
		{
			// Only forces the list box to redraw; the selected list's contents are not changed
			// here.
			_selectedFieldsBindingList.ResetBindings ();
		}

		private void UpdateSelectButtonState ()
		{
			// The single-item buttons also need at least one highlighted row, so they are never
			// enabled when their list is empty.
			selectAllButton.Enabled = _availableFieldsBindingList.Count > 0;
			selectButton.Enabled = selectAllButton.Enabled && availableFieldsListBox.SelectedIndices.Count > 0;

			deselectAllButton.Enabled = _selectedFieldsBindingList.Count > 0;;
			deselectButton.Enabled = deselectAllButton.Enabled && selectedFieldsListBox.SelectedIndices.Count > 0;
		}

		/// <summary>
		/// Releases the resources used by the page.
		/// </summary>
		/// <param name="disposing">true to release managed resources.</param>
		protected override void Dispose (bool disposing)
		{
			// Only the components container is released here; the child controls are disposed by
			// the base class.
			if (disposing && components != null)
			{
				components.Dispose ();
			}

			base.Dispose (disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent ()
		{
			mainTableLayoutPanel = new TableLayoutPanel ();
			dataSourceLabel = new KryptonLabel ();
			availableFieldsLabel = new KryptonLabel ();
			availableFieldsListBox = new KryptonListBox ();
			selectedFieldsListBox = new KryptonListBox ();
			selectedFieldsLabel = new KryptonLabel ();
			buttonPanel = new KryptonPanel ();
			selectButton = new KryptonButton ();
			selectAllButton = new KryptonButton ();
			deselectButton = new KryptonButton ();
			deselectAllButton = new KryptonButton ();
			dataSourceComboBox = new ModernDataSourceComboBox ();
			// Layout is suspended while controls are created and configured, so the table lays out
			// once at the end instead of after every property change.
			mainTableLayoutPanel.SuspendLayout ();
			((ISupportInitialize) buttonPanel).BeginInit ();
			buttonPanel.SuspendLayout ();
			SuspendLayout ();
			// 
			// mainTableLayoutPanel
			// 
			mainTableLayoutPanel.AutoSize = true;
			mainTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			// The outer columns share width equally and the middle column sizes to the button
			// panel between the two lists.
			mainTableLayoutPanel.ColumnCount = 3;
			mainTableLayoutPanel.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 50F));
			mainTableLayoutPanel.ColumnStyles.Add (new ColumnStyle ());
			mainTableLayoutPanel.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 50F));
			mainTableLayoutPanel.Controls.Add (dataSourceLabel, 0, 0);
			mainTableLayoutPanel.Controls.Add (availableFieldsLabel, 0, 2);
			mainTableLayoutPanel.Controls.Add (availableFieldsListBox, 0, 3);
			mainTableLayoutPanel.Controls.Add (selectedFieldsListBox, 2, 3);
			mainTableLayoutPanel.Controls.Add (selectedFieldsLabel, 2, 2);
			mainTableLayoutPanel.Controls.Add (buttonPanel, 1, 3);
			mainTableLayoutPanel.Controls.Add (dataSourceComboBox, 0, 1);
			mainTableLayoutPanel.Dock = DockStyle.Fill;
			mainTableLayoutPanel.Location = new Point (0, 0);
			mainTableLayoutPanel.Margin = new Padding (0);
			mainTableLayoutPanel.Name = "mainTableLayoutPanel";
			mainTableLayoutPanel.RowCount = 4;
			mainTableLayoutPanel.RowStyles.Add (new RowStyle ());
			mainTableLayoutPanel.RowStyles.Add (new RowStyle ());
			mainTableLayoutPanel.RowStyles.Add (new RowStyle ());
			mainTableLayoutPanel.RowStyles.Add (new RowStyle (SizeType.Absolute, 20F));
			mainTableLayoutPanel.Size = new Size (653, 380);
			mainTableLayoutPanel.TabIndex = 0;
			// 
			// dataSourceLabel
			// 
			dataSourceLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			// The data source label spans all three columns.
			mainTableLayoutPanel.SetColumnSpan (dataSourceLabel, 3);
			dataSourceLabel.LabelStyle = LabelStyle.ItalicControl;
			dataSourceLabel.Location = new Point (0, 3);
			dataSourceLabel.Margin = new Padding (0, 3, 3, 0);
			dataSourceLabel.Name = "dataSourceLabel";
			dataSourceLabel.Size = new Size (650, 20);
			dataSourceLabel.TabIndex = 0;
			dataSourceLabel.Values.Text = "Data source:";
			// 
			// availableFieldsLabel
			// 
			availableFieldsLabel.LabelStyle = LabelStyle.ItalicControl;
			availableFieldsLabel.Location = new Point (0, 50);
			availableFieldsLabel.Margin = new Padding (0, 3, 3, 0);
			availableFieldsLabel.Name = "availableFieldsLabel";
			availableFieldsLabel.Size = new Size (95, 20);
			availableFieldsLabel.TabIndex = 2;
			availableFieldsLabel.Values.Text = "Available fields:";
			// 
			// availableFieldsListBox
			// 
			availableFieldsListBox.Dock = DockStyle.Fill;
			availableFieldsListBox.Location = new Point (3, 70);
			availableFieldsListBox.Margin = new Padding (3, 0, 3, 3);
			availableFieldsListBox.Name = "availableFieldsListBox";
			// Multi-selection is why SelectFields and DeselectFields loop over SelectedIndices.
			availableFieldsListBox.SelectionMode = SelectionMode.MultiExtended;
			availableFieldsListBox.Size = new Size (294, 307);
			availableFieldsListBox.TabIndex = 3;
			// 
			// selectedFieldsListBox
			// 
			selectedFieldsListBox.Dock = DockStyle.Fill;
			selectedFieldsListBox.Location = new Point (355, 70);
			selectedFieldsListBox.Margin = new Padding (3, 0, 3, 3);
			selectedFieldsListBox.Name = "selectedFieldsListBox";
			selectedFieldsListBox.SelectionMode = SelectionMode.MultiExtended;
			selectedFieldsListBox.Size = new Size (295, 307);
			selectedFieldsListBox.TabIndex = 4;
			// 
			// selectedFieldsLabel
			// 
			selectedFieldsLabel.LabelStyle = LabelStyle.ItalicControl;
			selectedFieldsLabel.Location = new Point (352, 50);
			selectedFieldsLabel.Margin = new Padding (0, 3, 3, 0);
			selectedFieldsLabel.Name = "selectedFieldsLabel";
			selectedFieldsLabel.Size = new Size (92, 20);
			selectedFieldsLabel.TabIndex = 5;
			selectedFieldsLabel.Values.Text = "Selected fields:";
			// 
			// buttonPanel
			// 
			buttonPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			buttonPanel.AutoSize = true;
			buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			buttonPanel.Controls.Add (selectButton);
			buttonPanel.Controls.Add (selectAllButton);
			buttonPanel.Controls.Add (deselectButton);
			buttonPanel.Controls.Add (deselectAllButton);
			buttonPanel.Location = new Point (303, 154);
			buttonPanel.Name = "buttonPanel";
			buttonPanel.Size = new Size (46, 142);
			buttonPanel.TabIndex = 6;
			// 
			// selectButton
			// 
			selectButton.Enabled = false;
			selectButton.Location = new Point (3, 3);
			selectButton.Name = "selectButton";
			selectButton.Size = new Size (40, 28);
			selectButton.TabIndex = 0;
			selectButton.Values.Text = ">";
			// 
			// selectAllButton
			// 
			selectAllButton.Enabled = false;
			selectAllButton.Location = new Point (3, 34);
			selectAllButton.Margin = new Padding (3, 3, 3, 12);
			selectAllButton.Name = "selectAllButton";
			selectAllButton.Size = new Size (40, 28);
			selectAllButton.TabIndex = 1;
			selectAllButton.Values.Text = ">>";
			// 
			// deselectButton
			// 
			deselectButton.Enabled = false;
			deselectButton.Location = new Point (3, 83);
			deselectButton.Margin = new Padding (3, 12, 3, 3);
			deselectButton.Name = "deselectButton";
			deselectButton.Size = new Size (40, 28);
			deselectButton.TabIndex = 2;
			deselectButton.Values.Text = "<";
			// 
			// deselectAllButton
			// 
			deselectAllButton.Enabled = false;
			deselectAllButton.Location = new Point (3, 114);
			deselectAllButton.Name = "deselectAllButton";
			deselectAllButton.Size = new Size (40, 28);
			deselectAllButton.TabIndex = 3;
			deselectAllButton.Values.Text = "<<";
			// 
			// dataSourceComboBox
			// 
			dataSourceComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			dataSourceComboBox.DataSourcePath = "";
			dataSourceComboBox.DropDownHeight = 200;
			dataSourceComboBox.Location = new Point (3, 23);
			dataSourceComboBox.Margin = new Padding (3, 0, 3, 3);
			dataSourceComboBox.Name = "dataSourceComboBox";
			// The path can only be chosen from the combo box's tree, not typed in.
			dataSourceComboBox.ReadOnly = true;
			dataSourceComboBox.Size = new Size (294, 21);
			dataSourceComboBox.TabIndex = 8;
			// 
			// DataSourceWizardPage
			// 
			AutoScaleDimensions = new SizeF (6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add (mainTableLayoutPanel);
			Name = "DataSourceWizardPage";
			Padding = new Padding (0, 0, 0, 3);
			Size = new Size (653, 383);
			// Layout resumes in reverse order of suspension, and the layout pass then applies the
			// sizes set above.
			mainTableLayoutPanel.ResumeLayout (false);
			mainTableLayoutPanel.PerformLayout ();
			((ISupportInitialize) buttonPanel).EndInit ();
			buttonPanel.ResumeLayout (false);
			ResumeLayout (false);
			PerformLayout ();
		}
		#endregion
	}
}
