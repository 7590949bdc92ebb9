using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.Designer;
using GarteTo.Reporting.DOM.Olap.Design;

namespace GarteTo.Reporting.Windows.Forms
{
	/// <summary>
	/// Lays a pivot table out: the fields of its data source (and of its nested lists) are put
	/// into the rows (Y dimensions), the columns (X dimensions) or the values (facts), or kept
	/// aside as inactive fields; the property grid edits the chosen field. The layout travels in
	/// and out as the serialized text <see cref="DataCubeSettings"/>.
	/// </summary>
	internal class LayoutEditorForm : StandardDialog, ILayoutEditorForm
	{
		/// <summary>
		/// The section under which this dialog's texts are looked up in the current language. The
		/// second argument of GetString is the text used when the language has none.
		/// </summary>
		private const string Section = "Reporting.DOM.Olap.Design.LayoutEditorForm";

		private IReportDesignerService designer;
		private DataCubeLayout layout = new DataCubeLayout();
		private DataNavigator dataNavigator;
		private string dataSource = string.Empty;
		private NestedFieldCollection nestedFields = new NestedFieldCollection();

		private ComboBox dataSourceComboBox = new ComboBox();
		private ListBox fieldsListBox = new ListBox();
		private ListBox rowsListBox = new ListBox();
		private ListBox columnsListBox = new ListBox();
		private ListBox valuesListBox = new ListBox();
		private ListBox inactiveListBox = new ListBox();
		private PropertyGrid fieldPropertyGrid = new PropertyGrid();
		private Button toRowsButton, toColumnsButton, toValuesButton, toInactiveButton, upButton, downButton, removeButton;

		/// <summary>
		/// The list last chosen from: the data fields or one of the layout's areas.
		/// </summary>
		private ListBox activeList;
		/// <summary>
		/// Set while the form fills its lists or sets the combo box text itself. The selection and
		/// text events this raises are then ignored by ListSelected and ChangeDataSource.
		/// </summary>
		private bool filling;

		public LayoutEditorForm(IReportDesignerService designer)
		{
			this.designer = designer;
			Text = GetString("Caption", "Pivot Table Layout");
			ClientSize = new Size(640, 520);
			MinimumSize = new Size(520, 420);

			TableLayoutPanel top = new TableLayoutPanel();
			top.ColumnCount = 2;
			top.RowCount = 1;
			top.Dock = DockStyle.Top;
			top.Height = 30;
			top.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			top.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			Label dataSourceLabel = new Label();
			dataSourceLabel.Text = GetString("DataSource", "Data source:");
			dataSourceLabel.AutoSize = true;
			dataSourceLabel.Anchor = AnchorStyles.Left;
			dataSourceComboBox.Dock = DockStyle.Fill;
			dataSourceComboBox.DropDownStyle = ComboBoxStyle.DropDown;
			// Both choosing from the list and typing then leaving take the data source.
			// ChangeDataSource ignores a path equal to the current one, so a Leave after a choice
			// does nothing.
			dataSourceComboBox.SelectedIndexChanged += delegate { ChangeDataSource(dataSourceComboBox.Text); };
			dataSourceComboBox.Leave += delegate { ChangeDataSource(dataSourceComboBox.Text); };
			top.Controls.Add(dataSourceLabel, 0, 0);
			top.Controls.Add(dataSourceComboBox, 1, 0);

			TableLayoutPanel areas = new TableLayoutPanel();
			areas.ColumnCount = 2;
			areas.RowCount = 2;
			areas.Dock = DockStyle.Fill;
			areas.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			areas.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			areas.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
			areas.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
			areas.Controls.Add(Group(GetString("Rows", "Rows"), rowsListBox), 0, 0);
			areas.Controls.Add(Group(GetString("Columns", "Columns"), columnsListBox), 1, 0);
			areas.Controls.Add(Group(GetString("Values", "Values"), valuesListBox), 0, 1);
			areas.Controls.Add(Group(GetString("InactiveFields", "Inactive fields"), inactiveListBox), 1, 1);

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.TopDown;
			buttons.Dock = DockStyle.Fill;
			buttons.WrapContents = false;
			toRowsButton = AddButton(buttons, GetString("ToRows", "Rows >"), delegate { MoveTo(layout.YDimensions); });
			toColumnsButton = AddButton(buttons, GetString("ToColumns", "Columns >"), delegate { MoveTo(layout.XDimensions); });
			toValuesButton = AddButton(buttons, GetString("ToValues", "Values >"), delegate { MoveTo(layout.Facts); });
			toInactiveButton = AddButton(buttons, GetString("ToInactive", "Inactive >"), delegate { MoveTo(layout.InactiveFields); });
			upButton = AddButton(buttons, GetString("Up", "Up"), delegate { MoveBy(-1); });
			downButton = AddButton(buttons, GetString("Down", "Down"), delegate { MoveBy(1); });
			removeButton = AddButton(buttons, GetString("Remove", "Remove"), delegate { RemoveSelected(); });

			TableLayoutPanel lists = new TableLayoutPanel();
			lists.ColumnCount = 3;
			lists.RowCount = 1;
			lists.Dock = DockStyle.Fill;
			lists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34));
			lists.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96));
			lists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 66));
			lists.Controls.Add(Group(GetString("Fields", "Fields"), fieldsListBox), 0, 0);
			lists.Controls.Add(buttons, 1, 0);
			lists.Controls.Add(areas, 2, 0);

			fieldPropertyGrid.Dock = DockStyle.Bottom;
			fieldPropertyGrid.Height = 170;
			fieldPropertyGrid.ToolbarVisible = false;
			fieldPropertyGrid.HelpVisible = false;
			// Editing a caption in the grid changes the text the field shows in its list.
			fieldPropertyGrid.PropertyValueChanged += delegate { RefreshAreaTexts(); };

			Panel content = new Panel();
			// Docking is laid out from the last control added to the first. The Fill panel is
			// therefore added first and takes the room the top row and the grid leave.
			content.Controls.Add(lists);
			content.Controls.Add(fieldPropertyGrid);
			content.Controls.Add(top);
			SetContent(content);

			dataSourceComboBox.Name = "dataSourceComboBox";
			fieldsListBox.Name = "fieldsListBox";
			rowsListBox.Name = "rowsListBox";
			columnsListBox.Name = "columnsListBox";
			valuesListBox.Name = "valuesListBox";
			inactiveListBox.Name = "inactiveListBox";
			fieldPropertyGrid.Name = "fieldPropertyGrid";
			toRowsButton.Name = "toRowsButton";
			toColumnsButton.Name = "toColumnsButton";
			toValuesButton.Name = "toValuesButton";
			toInactiveButton.Name = "toInactiveButton";
			upButton.Name = "upButton";
			downButton.Name = "downButton";
			removeButton.Name = "removeButton";
			foreach (ListBox list in new ListBox[] { fieldsListBox, rowsListBox, columnsListBox, valuesListBox, inactiveListBox })
			{
				// Each handler captures its own current, so it reports the list it was attached
				// to.
				ListBox current = list;
				list.IntegralHeight = false;
				list.Dock = DockStyle.Fill;
				list.SelectedIndexChanged += delegate { ListSelected(current); };
				// Enter and Click also report the list, so going back to a list whose selection
				// has not changed makes it the active list again.
				list.Enter += delegate { ListSelected(current); };
				list.Click += delegate { ListSelected(current); };
			}
			// Double-clicking a data field puts it into the rows.
			fieldsListBox.DoubleClick += delegate { MoveTo(layout.YDimensions); };

			FillDataSources();
			UpdateButtons();
		}

		#region ILayoutEditorForm

		/// <summary>
		/// Gets or sets the layout as the text the serializer writes.
		/// </summary>
		public string DataCubeSettings
		{
			get
			{
				StringBuilder text = new StringBuilder();
				XSerializationManager.Write(layout, new StringWriter(text));
				return text.ToString();
			}
			set
			{
				// Empty text, or text that does not read as a DataCubeLayout, gives an empty
				// layout.
				DataCubeLayout read = string.IsNullOrEmpty(value) ? null : XSerializationManager.Read(new StringReader(value)) as DataCubeLayout;
				layout = read != null ? read : new DataCubeLayout();
				// Every list and the button logic read all four areas, so a layout with a null
				// area is rejected before the lists are filled.
				foreach (FieldsCollection collection in Areas)
					if (collection == null)
						throw new ArgumentException("The layout lacks an area.");
				FillAreas();
			}
		}

		/// <summary>
		/// Gets or sets the navigator over the data source whose fields are offered.
		/// </summary>
		public DataNavigator DataNavigator
		{
			get { return dataNavigator; }
			set
			{
				dataNavigator = value;
				FillFields();
			}
		}

		/// <summary>
		/// Gets or sets the path of the data source the field expressions read.
		/// </summary>
		public string DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value == null ? string.Empty : value;
				// Setting the combo box text would otherwise run ChangeDataSource, which replaces
				// the navigator with one found through the designer. The navigator stays the one
				// set through DataNavigator.
				filling = true;
				try
				{
					dataSourceComboBox.Text = dataSource;
				}
				finally
				{
					filling = false;
				}
				FillFields();
			}
		}

		/// <summary>
		/// Gets or sets the nested lists whose fields are offered too.
		/// </summary>
		public NestedFieldCollection NestedFields
		{
			get { return nestedFields; }
			set
			{
				// Null becomes an empty collection so FillFields can always enumerate it.
				nestedFields = value == null ? new NestedFieldCollection() : value;
				FillFields();
			}
		}

		/// <summary>
		/// Gets the layout as it now stands.
		/// </summary>
		public DataCubeLayout GetDataCubeSetings()
		{
			return layout;
		}

		#endregion

		#region Lists

		/// <summary>
		/// Areas and AreaLists are parallel: one index pairs an area with its list, so their orders
		/// must match. Both are built anew on each read, so they follow a replaced layout.
		/// </summary>
		private FieldsCollection[] Areas
		{
			get { return new FieldsCollection[] { layout.YDimensions, layout.XDimensions, layout.Facts, layout.InactiveFields }; }
		}

		private ListBox[] AreaLists
		{
			get { return new ListBox[] { rowsListBox, columnsListBox, valuesListBox, inactiveListBox }; }
		}

		/// <summary>
		/// Gives null for the data fields list or any list that is no area.
		/// </summary>
		private FieldsCollection AreaOf(ListBox list)
		{
			int index = Array.IndexOf(AreaLists, list);
			return index >= 0 ? Areas[index] : null;
		}

		private ListBox ListOf(FieldsCollection area)
		{
			int index = Array.IndexOf(Areas, area);
			return index >= 0 ? AreaLists[index] : null;
		}

		private void FillAreas()
		{
			// The refill raises selection events, which are ignored. No item is selected
			// afterwards, so the grid is cleared and callers reselect through Select.
			filling = true;
			try
			{
				for (int i = 0; i < AreaLists.Length; i++)
				{
					ListBox list = AreaLists[i];
					list.Items.Clear();
					foreach (Field field in Areas[i])
						list.Items.Add(field);
				}
			}
			finally
			{
				filling = false;
			}
			fieldPropertyGrid.SelectedObject = null;
			UpdateButtons();
		}

		/// <summary>
		/// Lists the data source names the designer's manager knows, with their nested tables.
		/// </summary>
		private void FillDataSources()
		{
			dataSourceComboBox.Items.Clear();
			// Without a designer or manager the list stays empty; a path can still be typed.
			IDataSourceManager manager = designer != null ? designer.DataSourceManager : null;
			if (manager == null)
				return;
			foreach (string name in manager.GetKnownDataSourceNames())
			{
				dataSourceComboBox.Items.Add(name);
				DataNavigator navigator;
				try
				{
					navigator = DataNavigator.CreateNavigator(manager.GetDataSource(name));
					// Only child navigators that are collections are offered, as a path below
					// their source.
					foreach (DataNavigator child in navigator.GetChildNavigators())
						if (child.IsCollection)
							dataSourceComboBox.Items.Add(DataNavigationManager.CombinePathItem(name, DataNavigationManager.PathItemToString(child.Name)));
				}
				catch (Exception)
				{
					// A source that cannot be read now is still offered by its name.
				}
			}
		}

		/// <summary>
		/// Takes the data source typed or chosen: its navigator comes from the designer's manager.
		/// </summary>
		private void ChangeDataSource(string path)
		{
			// A null path, a path equal to the current one, or text the form sets itself changes
			// nothing.
			if (filling || path == null || path == dataSource)
				return;
			dataSource = path;
			dataNavigator = FindNavigator(path);
			FillFields();
		}

		private DataNavigator FindNavigator(string path)
		{
			IDataSourceManager manager = designer != null ? designer.DataSourceManager : null;
			// The first path item names a data source of the manager. Each further item names a
			// child navigator or, failing that, a field navigator. Any failure gives null, and
			// then no fields are offered.
			if (manager == null || path.Length == 0)
				return null;
			DataNavigator navigator = null;
			try
			{
				foreach (string name in DataNavigationManager.StringToPath(path))
					navigator = navigator == null ? DataNavigator.CreateNavigator(manager.GetDataSource(name)) : FindChild(navigator, name);
			}
			catch (Exception)
			{
				return null;
			}
			return navigator;
		}

		/// <summary>
		/// Offers the fields of the data source and of the nested lists ("Lines.Qty").
		/// </summary>
		private void FillFields()
		{
			// Cleared first, so a missing navigator leaves the list empty.
			fieldsListBox.Items.Clear();
			if (dataNavigator == null)
				return;
			foreach (string name in GetFieldNames(dataNavigator))
				fieldsListBox.Items.Add(name);
			foreach (NestedField nested in nestedFields)
			{
				// A nested list with an empty path, or one whose path cannot be followed, is left
				// out.
				if (nested.Path.Length == 0)
					continue;
				DataNavigator navigator = dataNavigator;
				try
				{
					foreach (string name in DataNavigationManager.StringToPath(nested.Path))
						navigator = FindChild(navigator, name);
				}
				catch (Exception)
				{
					continue;
				}
				foreach (string name in GetFieldNames(navigator))
					fieldsListBox.Items.Add(DataNavigationManager.CombinePathItem(nested.Path, name));
			}
			UpdateButtons();
		}

		private static DataNavigator FindChild(DataNavigator navigator, string name)
		{
			// Child navigators are matched by name before a field navigator is asked for.
			foreach (DataNavigator child in navigator.GetChildNavigators())
				if (child.Name == name)
					return child;
			return navigator.GetFieldNavigator(name);
		}

		/// <summary>
		/// The names of the fields of a navigator's records: its child navigators that are no
		/// lists, or else the entries, columns or properties of its first record.
		/// </summary>
		private static List<string> GetFieldNames(DataNavigator navigator)
		{
			List<string> names = new List<string>();
			try
			{
				DataNavigator[] children = navigator.GetChildNavigators();
				// When a navigator has children, only those count and no record is read. Children
				// that are collections are lists, not fields, and are left out.
				if (children.Length > 0)
				{
					foreach (DataNavigator child in children)
						if (!child.IsCollection)
							names.Add(DataNavigationManager.PathItemToString(child.Name));
					return names;
				}
				object record = navigator.ValidRecord;
				// A DataRowView is unwrapped so the columns of the row's table are named.
				if (record is DataRowView)
					record = ((DataRowView)record).Row;
				if (record is DataRow)
				{
					foreach (DataColumn column in ((DataRow)record).Table.Columns)
						names.Add(DataNavigationManager.PathItemToString(column.ColumnName));
				}
				else if (record is IDictionary)
				{
					foreach (object key in ((IDictionary)record).Keys)
						names.Add(DataNavigationManager.PathItemToString(Convert.ToString(key)));
				}
				else if (record != null)
				{
					foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(record))
						if (property.PropertyType == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(property.PropertyType))
							names.Add(DataNavigationManager.PathItemToString(property.Name));
				}
			}
			catch (Exception)
			{
				// A source that cannot be read offers no fields; fields can still be typed into
				// the expressions of the layout's fields.
			}
			return names;
		}

		#endregion

		#region Editing

		private void ListSelected(ListBox list)
		{
			if (filling)
				return;
			// The active list changes only when the list has a selection, so entering an empty
			// list keeps the previous one for the buttons.
			if (list.SelectedIndex >= 0)
				activeList = list;
			fieldPropertyGrid.SelectedObject = list != fieldsListBox ? list.SelectedItem as Field : null;
			UpdateButtons();
		}

		private Field SelectedField
		{
			get { return activeList != null && activeList != fieldsListBox ? activeList.SelectedItem as Field : null; }
		}

		/// <summary>
		/// Puts the chosen data field into an area as a new field, or moves the chosen layout field
		/// there.
		/// </summary>
		private void MoveTo(FieldsCollection target)
		{
			Field field;
			if (activeList == fieldsListBox && fieldsListBox.SelectedItem != null)
			{
				string name = (string)fieldsListBox.SelectedItem;
				// The caption is the last path item, made unique.
				string path = DataNavigationManager.CombinePathItem(dataSource, name);
				string caption = UniqueCaption(DataNavigationManager.StringToPath(name)[DataNavigationManager.StringToPath(name).Length - 1]);
				// Backslashes are doubled before quotes are escaped so the path fits in a string
				// literal. Doing it the other way round would double the backslashes added for
				// quotes. A path C:\a"b becomes "C:\\a\"b".
				field = new Field(caption, "GetData(\"" + path.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\")");
			}
			else
			{
				field = SelectedField;
				if (field == null)
					return;
				// A field moved to its own area stays where it is. Otherwise it leaves its area
				// before it joins the target, so a field is in one area only.
				FieldsCollection source = AreaOf(activeList);
				if (source == target)
					return;
				source.Remove(field);
			}
			target.Add(field);
			FillAreas();
			// The refill cleared the selection, so the moved field is selected again.
			Select(target, field);
		}

		private void MoveBy(int step)
		{
			Field field = SelectedField;
			if (field == null)
				return;
			FieldsCollection area = AreaOf(activeList);
			// A step past either end does nothing; the first field with step -1 gives index -1.
			int index = area.IndexOf(field) + step;
			if (index < 0 || index >= area.Count)
				return;
			area.Remove(field);
			area.Insert(index, field);
			FillAreas();
			Select(area, field);
		}

		private void RemoveSelected()
		{
			Field field = SelectedField;
			if (field == null)
				return;
			FieldsCollection area = AreaOf(activeList);
			int index = area.IndexOf(field);
			area.Remove(field);
			FillAreas();
			// The field now at the removed index is selected, or the last one when the last was
			// removed. Removing index 2 of 3 selects index 1.
			if (area.Count > 0)
				Select(area, area[Math.Min(index, area.Count - 1)]);
		}

		private void Select(FieldsCollection area, Field field)
		{
			ListBox list = ListOf(area);
			activeList = list;
			list.SelectedItem = field;
			fieldPropertyGrid.SelectedObject = field;
			UpdateButtons();
		}

		/// <summary>
		/// The cube finds field values by caption, so no two fields of the layout share one.
		/// </summary>
		private string UniqueCaption(string name)
		{
			// Brackets are trimmed from the ends, so "[Qty]" gives "Qty". A taken caption gets a
			// counter from 1: "Qty1", "Qty2".
			name = name.Trim('[', ']');
			string caption = name;
			for (int i = 1; CaptionUsed(caption); i++)
				caption = name + i;
			return caption;
		}

		private bool CaptionUsed(string caption)
		{
			foreach (FieldsCollection area in Areas)
				foreach (Field field in area)
					if (field.Caption == caption)
						return true;
			return false;
		}

		/// <summary>
		/// The lists show the fields' captions, which the property grid may have changed.
		/// </summary>
		private void RefreshAreaTexts()
		{
			filling = true;
			try
			{
				foreach (ListBox list in AreaLists)
					for (int i = 0; i < list.Items.Count; i++)
						list.Items[i] = list.Items[i];
			}
			finally
			{
				filling = false;
			}
		}

		private void UpdateButtons()
		{
			bool dataField = activeList == fieldsListBox && fieldsListBox.SelectedItem != null;
			Field field = SelectedField;
			FieldsCollection area = field != null ? AreaOf(activeList) : null;
			toRowsButton.Enabled = dataField || (field != null && area != layout.YDimensions);
			toColumnsButton.Enabled = dataField || (field != null && area != layout.XDimensions);
			toValuesButton.Enabled = dataField || (field != null && area != layout.Facts);
			// Data fields can go to rows, columns or values, but not straight to the inactive
			// fields.
			toInactiveButton.Enabled = field != null && area != layout.InactiveFields;
			// area is set whenever field is, so the short circuit keeps these from reading a null
			// area.
			upButton.Enabled = field != null && area.IndexOf(field) > 0;
			downButton.Enabled = field != null && area.IndexOf(field) < area.Count - 1;
			removeButton.Enabled = field != null;
		}

		#endregion

		private static GroupBox Group(string text, Control control)
		{
			GroupBox group = new GroupBox();
			group.Text = text;
			group.Dock = DockStyle.Fill;
			control.Dock = DockStyle.Fill;
			group.Controls.Add(control);
			return group;
		}

		private static Button AddButton(FlowLayoutPanel panel, string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Width = 86;
			button.Click += click;
			panel.Controls.Add(button);
			return button;
		}

		private static string GetString(string key, string text)
		{
			return Language.CurrentLanguage.GetString(Section, key, text);
		}
	}
}
