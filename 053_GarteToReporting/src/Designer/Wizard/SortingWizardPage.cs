/*
 * Lets the user choose which of the wizard's data-source fields the table is sorted by, in what
 * order and in which direction. On each activation the page resolves the data-source path to a
 * list of field names. It then binds the list box to a fresh list of available names and the grid
 * to a BindingList that wraps the wizard data's SortingInfoList, so grid edits land directly in
 * the wizard data. Fields move between the two lists through list-change events: removing a name
 * from the available list adds a SortingInfo, and any change to the sorting list rebuilds the
 * available list. On finish the bindings and their handlers are torn down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarteTo.Reporting.Designer.Wizard 
{
	/// <summary>
	/// Страница выбора сортировки покомпонентного мастера TableWizardComponent.
	/// </summary>
	public partial class SortingWizardPage : WizardPage
	{
		/// <summary>
		/// Field names found under the data-source path, in navigator order. The list is rebuilt on
		/// every activation and fixes the order in which the available list is refilled.
		/// </summary>
		private List<string> _dataSourceFields = new List<string>();

		/// <summary>
		/// Shared wizard state; its SortingInfoList is the list the grid edits.
		/// </summary>
		private TableWizardData _wizardData;
		private GarteTo.Reporting.Data.IDataSourceManager _dataSourceManager;

		/// <summary>
		/// Prefix for the data-source label. It is replaced by the localized text in Localize.
		/// </summary>
		private string _dataSourceText = "DataSource";
		/// <summary>
		/// Each column name serves three purposes: grid column Name, DataPropertyName bound to
		/// SortingInfo, and localization key for the header text.
		/// </summary>
		private string _dataMemberColumnName = "DataMember";
		private string _sortDirectionColumnName = "SortDirection";

		/// <summary>
		/// Both binding lists are created in ActivateBindings and set to null in
		/// DeactivateBindings, so they exist only while the page is active.
		/// </summary>
		private BindingList<string> _availableFieldsBindingList;
		private BindingList<SortingInfo> _sortingFieldsBindingList;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="wizardData">Данные мастера шаблона компонента таблицы.</param>
		/// <param name="dataSourceManager">Менеджер источников данных.</param>
		public SortingWizardPage(TableWizardData wizardData, GarteTo.Reporting.Data.IDataSourceManager dataSourceManager) 
		{
			InitializeComponent();
			// Must follow InitializeComponent, because the grid is created there.
			InitializeSortingDataGridView();

			_wizardData = wizardData;
			_dataSourceManager = dataSourceManager;

			Load += SortingWizardPage_Load;

			SetActive += SortingWizardPage_SetActive;
			WizardFinish += SortingWizardPage_WizardFinish;

			// Only the button and list-box handlers are attached here; the selection and
			// list-change handlers are attached per activation in ActivateBindings.
			moveUpButton.Click += moveUpButton_Click;
			moveDownButton.Click += moveDownButton_Click;

			selectButton.Click						+= selectButton_Click;
			selectAllButton.Click					+= selectAllButton_Click;
			availableFieldsListBox.ListBox.MouseDoubleClick += availableFieldsListBox_MouseDoubleClick;	
			deselectButton.Click					+= deselectButton_Click;
			deselectAllButton.Click					+= deselectAllButton_Click;
		}
		
		private void InitializeSortingDataGridView()
		{
			// With auto-generation off, the grid shows only the two columns built below, even if
			// SortingInfo has other public properties.
			sortingFieldsDataGridView.AutoGenerateColumns = false;
			sortingFieldsDataGridView.Columns.Clear();

			sortingFieldsDataGridView.Columns.Add(CreateTextBoxColumn(_dataMemberColumnName, true));
			sortingFieldsDataGridView.Columns.Add(CreateComboBoxColumn(_sortDirectionColumnName));

			sortingFieldsDataGridView.CellContentClick += sortingFieldsDataGridView_CellContentClick;
		}

		/// <summary>
		/// A click on cell content puts the cell straight into edit mode, so the direction combo
		/// opens without a second click.
		/// </summary>
		private void sortingFieldsDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			sortingFieldsDataGridView.BeginEdit(false);
		}

		private DataGridViewColumn CreateTextBoxColumn(string name, bool readOnly)
		{
			var column = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
			column.Name = name;
			column.ValueType = typeof(string);
			column.ReadOnly = readOnly;
			// Binding by the column's own name means the name must match a SortingInfo property.
			column.DataPropertyName = name;
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
			
			return column;
		}

		private DataGridViewColumn CreateComboBoxColumn(string name)
		{
			var column = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewComboBoxColumn();
			column.Name = name;
			column.ValueType = typeof(ListSortDirection);
			column.DataPropertyName = name;
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
			column.DropDownStyle = ComboBoxStyle.DropDownList;

			// The combo items are the enum member names as strings, one per ListSortDirection
			// value.
			var directionValues = Enum.GetValues(typeof(ListSortDirection));
			foreach (ListSortDirection direction in directionValues)
				column.Items.Add(direction.ToString());

			return column;
		}

		private void SortingWizardPage_Load(object sender, EventArgs e)
		{
			Localize();
		}

		private void Localize()
		{
			// Stored rather than applied, because ProcessSetActive combines it with the
			// data-source path when the page is shown.
			_dataSourceText = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "DataSourceLabel", "Data source");
			availableLabel.Text = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "AvailableFieldsLabel", "Available fields");
			sortingFieldsLabel.Text = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "SortingFieldsLabel", "Sort by fields");
			sortingFieldsDataGridView.Columns[_dataMemberColumnName].HeaderText = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", _dataMemberColumnName, "Field name");
			sortingFieldsDataGridView.Columns[_sortDirectionColumnName].HeaderText = GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", _sortDirectionColumnName, "Sort direction");

            ToolTipControl.SetToolTip(selectButton, GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "Add.ToolTip", "Add selected"));
			ToolTipControl.SetToolTip(selectAllButton, GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "AddAll.ToolTip", "Add all"));
			ToolTipControl.SetToolTip(deselectButton, GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "Remove.ToolTip", "Remove selected"));
			ToolTipControl.SetToolTip(deselectAllButton, GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "RemoveAll.ToolTip", "Remove all"));
			ToolTipControl.SetToolTip(moveUpButton, GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "MoveUp.ToolTip", "Move row up"));
			ToolTipControl.SetToolTip(moveDownButton, GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "MoveDown.ToolTip", "Move row down"));
		}

		private void SortingWizardPage_SetActive(object sender, CancelEventArgs e)
		{
			ProcessSetActive();
		}

		private void ProcessSetActive()
		{
			// Only Back and Finish are offered from this page.
			SetWizardButtons(WizardButtons.Back | WizardButtons.Finish);

			dataSourceLabel.Text = String.Format("{0}: {1}", _dataSourceText, _wizardData.DataSource);

			// Field discovery must happen before the bindings are built, because
			// UpdateAvailableFields filters _dataSourceFields.
			FillDataSourceFields();

			ActivateBindings();
			UpdateAvailableFields();
			UpdateSortingFields();
			UpdateSelectButtonState();
			UpdateMoveButtonState();
		}

		/// <summary>
		/// The path is split into names. The first name is looked up as a data source, and each
		/// later name selects the child navigator with exactly that name (ordinal, case-sensitive).
		/// The children of the final navigator become the field list. For example, ["A","B"] lists
		/// the children of child "B" of data source "A". A name with no match leaves the navigator
		/// at the current level. An empty path yields no fields.
		/// </summary>
		private void FillDataSourceFields()
		{
			_dataSourceFields.Clear();
			string path = _wizardData.DataSource;

			string[] names = GarteTo.Reporting.Data.DataNavigationManager.StringToPath(path);
			if (names.Length > 0)
			{
				var dataSource = _dataSourceManager.GetDataSource(names[0]);
				var navigator = GarteTo.Reporting.Data.DataNavigator.CreateNavigator(dataSource);
				for (var i = 1; i < names.Length; ++i)
				{
					var navigators = navigator.GetChildNavigators();
					foreach (var childNavigator in navigators)
					{
						if (String.Compare(childNavigator.Name, names[i], StringComparison.Ordinal) == 0)
						{
							navigator = childNavigator;
							break;
						}
					}
				}

				var fieldNavigators = navigator.GetChildNavigators();
				foreach (var childNavigator in fieldNavigators)
				{
					_dataSourceFields.Add(childNavigator.Name);
				}
			}
		}

		/// <summary>
		/// Tears the bindings down when the wizard finishes; edits already live in SortingInfoList.
		/// </summary>
		private void SortingWizardPage_WizardFinish(object sender, CancelEventArgs e)
		{
			DeactivateBindings();
		}

		private void ActivateBindings()
		{
			_availableFieldsBindingList = new BindingList<string>();
			_availableFieldsBindingList.RaiseListChangedEvents = true;
			_availableFieldsBindingList.ListChanged += _availableFieldsBindingList_ListChanged;
            availableFieldsListBox.DataSource = _availableFieldsBindingList;
			
			// The BindingList wraps the wizard's list instead of copying it, so additions,
			// removals and moves change _wizardData directly.
			_sortingFieldsBindingList = new BindingList<SortingInfo>(_wizardData.SortingInfoList);
			_sortingFieldsBindingList.RaiseListChangedEvents = true;
			_sortingFieldsBindingList.ListChanged += _sortingFieldsBindingList_ListChanged;
			sortingFieldsDataGridView.DataSource = _sortingFieldsBindingList;

			sortingFieldsDataGridView.SelectionChanged += sortingFieldsDataGridView_SelectionChanged;
			// The list-box selection shares the grid's handler, because both simply refresh the
			// enabled state of all buttons.
			availableFieldsListBox.ListBox.SelectedIndexChanged += sortingFieldsDataGridView_SelectionChanged;
			sortingFieldsDataGridView.RowsAdded += sortingFieldsDataGridView_RowsAdded;
		}

		private void DeactivateBindings()
		{
			sortingFieldsDataGridView.SelectionChanged -= sortingFieldsDataGridView_SelectionChanged;
			availableFieldsListBox.ListBox.SelectedIndexChanged -= sortingFieldsDataGridView_SelectionChanged;
			sortingFieldsDataGridView.RowsAdded -= sortingFieldsDataGridView_RowsAdded;

			// Data sources are detached before the lists are silenced and dropped, so the controls
			// no longer refer to lists being discarded.
			availableFieldsListBox.DataSource = null;
			_availableFieldsBindingList.RaiseListChangedEvents = false;
			_availableFieldsBindingList.ListChanged -= _availableFieldsBindingList_ListChanged;
			_availableFieldsBindingList = null;

			sortingFieldsDataGridView.DataSource = null;
			_sortingFieldsBindingList.RaiseListChangedEvents = false;
			_sortingFieldsBindingList.ListChanged -= _sortingFieldsBindingList_ListChanged;
			_sortingFieldsBindingList = null;
		}

		private void sortingFieldsDataGridView_SelectionChanged(object sender, EventArgs e)
		{
			UpdateSelectButtonState();
			UpdateMoveButtonState();
		}

		private void deselectButton_Click(object sender, EventArgs e)
		{
			DeselectFields();
		}

		private void deselectAllButton_Click(object sender, EventArgs e)
		{
			DeselectAllFields();
		}

		private void selectButton_Click(object sender, EventArgs e)
		{
			SelectFields();
		}

		private void selectAllButton_Click(object sender, EventArgs e)
		{
			SelectAllFields();
		}

		private void availableFieldsListBox_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				SelectFields();
		}

		/// <summary>
		/// Names are collected first and then removed by value. Each Remove triggers a rebuild of
		/// the available list, which would invalidate the selected indices.
		/// </summary>
		private void SelectFields()
		{
			if (availableFieldsListBox.SelectedIndices.Count > 0)
			{
				var selectedList = new List<string>();
				foreach (int selected in availableFieldsListBox.SelectedIndices)
				{
					selectedList.Add(_availableFieldsBindingList[selected]);
				}

				foreach (var selected in selectedList)
				{
					_availableFieldsBindingList.Remove(selected);
				}
			}
		}

		/// <summary>
		/// Each RemoveAt(0) moves the first name into the sorting list, and the resulting rebuild
		/// drops that name from the available list. The count therefore shrinks by one per pass
		/// until it reaches zero.
		/// </summary>
		private void SelectAllFields()
		{
			while (_availableFieldsBindingList.Count != 0)
				_availableFieldsBindingList.RemoveAt(0);
		}

		/// <summary>
		/// The SortingInfo objects are captured before removal, because each Remove rebuilds the
		/// lists and shifts the row indices.
		/// </summary>
		private void DeselectFields()
		{
			if (sortingFieldsDataGridView.SelectedRows.Count > 0)
			{
				var selectedList = new List<SortingInfo>();
				foreach (DataGridViewRow selected in sortingFieldsDataGridView.SelectedRows)
				{
					selectedList.Add(_sortingFieldsBindingList[selected.Index]);
				}

				foreach (var selected in selectedList)
				{
					_sortingFieldsBindingList.Remove(selected);
				}
			}
		}

		private void DeselectAllFields()
		{
			while (_sortingFieldsBindingList.Count != 0)
				_sortingFieldsBindingList.RemoveAt(0);
		}

		/// <summary>
		/// ItemDeleted means a field was chosen. The binding list no longer holds the name, so it
		/// is read from the list box's Items at e.NewIndex and appended as a new SortingInfo.
		/// Rebuilds raise Reset, which matches neither branch and only refreshes the buttons.
		/// </summary>
		private void ProcessAvailableListChanged(ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemDeleted)
				_sortingFieldsBindingList.Add(new SortingInfo((string)availableFieldsListBox.Items[e.NewIndex]));
			else
				if (e.ListChangedType == ListChangedType.ItemAdded)
					UpdateAvailableFields();

			UpdateSelectButtonState();
		}

		/// <summary>
		/// Any change to the sorting list — add, remove or move — recomputes which fields remain
		/// available.
		/// </summary>
		private void ProcessSortingListChanged(ListChangedEventArgs e)
		{
			UpdateAvailableFields();
			UpdateSelectButtonState();
		}

		private void _availableFieldsBindingList_ListChanged(object sender, ListChangedEventArgs e)
		{
			ProcessAvailableListChanged(e);
		}

		private void _sortingFieldsBindingList_ListChanged(object sender, ListChangedEventArgs e)
		{
			ProcessSortingListChanged(e);
		}

		/// <summary>
		/// Events are off while refilling, so Clear and Add do not re-enter
		/// ProcessAvailableListChanged. ResetBindings then raises a single Reset, which redraws the
		/// list box. The refill follows _dataSourceFields order, so a removed sort field returns to
		/// its original position.
		/// </summary>
		private void UpdateAvailableFields()
		{
			_availableFieldsBindingList.RaiseListChangedEvents = false;
			_availableFieldsBindingList.Clear();

			foreach (string field in _dataSourceFields)
			{
				if (!IsContainsInSortingField(field))
					_availableFieldsBindingList.Add(field);
			}

			_availableFieldsBindingList.RaiseListChangedEvents = true;
			_availableFieldsBindingList.ResetBindings();
		}

		private void UpdateSortingFields()
		{
			_sortingFieldsBindingList.ResetBindings();
		}

		/// <summary>
		/// The comparison ignores case, so a field that differs from a sorted field only in letter
		/// case is also hidden from the available list.
		/// </summary>
		private bool IsContainsInSortingField(string dataMember)
		{
			foreach (SortingInfo sortingInfo in _sortingFieldsBindingList)
			{
				if (String.Compare(sortingInfo.DataMember, dataMember, StringComparison.OrdinalIgnoreCase) == 0)
					return true;
			}
			return false;
		}

		private void sortingFieldsDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			ProcessRowsAdded(e);
		}

		/// <summary>
		/// Selects the new row, which after a move is the moved row, and scrolls so that a
		/// neighbour stays visible. With FirstDisplayedScrollingRowIndex 5 and a row added at 5,
		/// the view scrolls to 4. With 10 displayed rows, a top row of 0 and a row added at 9, the
		/// top becomes 9-10+2=1, leaving one row below it visible.
		/// </summary>
		private void ProcessRowsAdded(DataGridViewRowsAddedEventArgs e)
		{
			int addedRowIndex = e.RowIndex;
			sortingFieldsDataGridView.Rows[addedRowIndex].Selected = true;
			int displayedRowsCount = sortingFieldsDataGridView.DisplayedRowCount(false);
			if ((addedRowIndex - sortingFieldsDataGridView.FirstDisplayedScrollingRowIndex < 1) && 
				(addedRowIndex > 0))
			{
				sortingFieldsDataGridView.FirstDisplayedScrollingRowIndex = addedRowIndex - 1;
				return;
			}
			
			if ((addedRowIndex - sortingFieldsDataGridView.FirstDisplayedScrollingRowIndex >= (displayedRowsCount - 1)) && 
				addedRowIndex < sortingFieldsDataGridView.Rows.Count &&
				addedRowIndex - displayedRowsCount + 2 > 0 &&
				addedRowIndex - displayedRowsCount + 2 < sortingFieldsDataGridView.Rows.Count)
				sortingFieldsDataGridView.FirstDisplayedScrollingRowIndex = addedRowIndex - displayedRowsCount + 2;
		}

		private void UpdateSelectButtonState()
		{
			// The null check matters because this can run when the available list is not bound.
			selectAllButton.Enabled = (_availableFieldsBindingList != null && _availableFieldsBindingList.Count > 0);
			selectButton.Enabled = selectAllButton.Enabled && availableFieldsListBox.SelectedIndices.Count > 0;

			deselectAllButton.Enabled = _sortingFieldsBindingList.Count > 0;
			deselectButton.Enabled = deselectAllButton.Enabled && sortingFieldsDataGridView.SelectedRows.Count > 0;
			
		}

		private void moveUpButton_Click(object sender, EventArgs e)
		{
			// A shift of 1 moves the row one index up (index - 1); -1 moves it one index down.
			MoveSelectedRow(1);
		}

		private void moveDownButton_Click(object sender, EventArgs e)
		{
			MoveSelectedRow(-1);
		}

		/// <summary>
		/// Only the first selected row is moved; a target outside 0..Count-1 does nothing. RemoveAt
		/// followed by Insert makes the grid raise RowsAdded, and ProcessRowsAdded reselects the
		/// row.
		/// </summary>
		private void MoveSelectedRow(int shift)
		{
			if (sortingFieldsDataGridView.SelectedRows.Count > 0)
			{
				int selectedRowIndex = sortingFieldsDataGridView.SelectedRows[0].Index;
				int newSelectedRowIndex = selectedRowIndex - shift;
				if (newSelectedRowIndex >= 0 && newSelectedRowIndex < _sortingFieldsBindingList.Count)
				{
					var item = _sortingFieldsBindingList[selectedRowIndex];
					_sortingFieldsBindingList.RemoveAt(selectedRowIndex);
					_sortingFieldsBindingList.Insert(newSelectedRowIndex, item);
				}
			}
		}

		private void UpdateMoveButtonState()
		{
			// Up is disabled on the first row and Down on the last, matching the bounds check in
			// MoveSelectedRow.
			moveUpButton.Enabled = (sortingFieldsDataGridView.SelectedRows.Count > 0) && (sortingFieldsDataGridView.SelectedRows[0].Index != 0);
			moveDownButton.Enabled = (sortingFieldsDataGridView.SelectedRows.Count > 0) && 
									(sortingFieldsDataGridView.SelectedRows[0].Index != sortingFieldsDataGridView.Rows.Count - 1);
		}
	}
}
