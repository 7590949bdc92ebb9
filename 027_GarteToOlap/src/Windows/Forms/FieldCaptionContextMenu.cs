/*
 * A context menu for one field caption. It sorts the field, toggles its totals, collapses or
 * expands all of its items, aligns its width, moves it between the fact, row, column and ignore
 * areas, and opens group settings. Items and handlers are built once. FieldCaption must be
 * assigned before the menu is shown, because the assignment enables items for that field and every
 * handler acts on it. Item texts come from the current language and are reloaded whenever the
 * language changes.
 */
namespace GarteTo.Olap.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using GarteTo.Framework.Localization;

	internal class FieldCaptionContextMenu : ContextMenu
	{
		/// <summary>
		/// The grid that performs every action and decides which ones are allowed.
		/// </summary>
		DataCubeGrid dataCubeGrid;
		FieldCaption fieldCaption;

		MenuItem ascent = new MenuItem();
		MenuItem descent = new MenuItem();

		MenuItem collapse = new MenuItem();
		MenuItem expand = new MenuItem();

		MenuItem showTotal = new MenuItem();

		MenuItem moveToFact = new MenuItem();
		MenuItem moveToRow = new MenuItem();
		MenuItem moveToColumn = new MenuItem();
		MenuItem moveToIgnore = new MenuItem();

		MenuItem alignField = new MenuItem();

		MenuItem editGroups = new MenuItem();

		public FieldCaptionContextMenu(DataCubeGrid dataCubeGrid)
		{
			this.dataCubeGrid = dataCubeGrid;
			InitItems();
			Language.CurrentLangugeChanged += new EventHandler(Language_CurrentLangugeChanged);
		}

		public FieldCaption FieldCaption
		{
			get
			{
				return fieldCaption;
			}
			set
			{
				// Null cannot be assigned, because Update reads the caption's Field at once.
				fieldCaption = value;
				Update();
			}
		}

		void SetText()
		{
			// Called at construction and on each language change so the texts follow the current
			// language.
			ascent.Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.FieldCaptionContextMenu", "Ascent", "Ascent");
			descent.Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.FieldCaptionContextMenu", "Descent", "Descent");
			collapse.Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.FieldCaptionContextMenu", "CollapseAll", "Collapse all");
			expand.Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.FieldCaptionContextMenu", "ExpandAll", "Expand all");
			alignField.Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.FieldCaptionContextMenu", "AlignFieldWidth", "Align field width");
			moveToFact.Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.FieldCaptionContextMenu", "MoveToFacts", "Move to facts");
			moveToRow.Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.FieldCaptionContextMenu", "MoveToRows", "Move to rows");
			moveToColumn.Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.FieldCaptionContextMenu", "MoveToColumns", "Move to columns");
			moveToIgnore.Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.FieldCaptionContextMenu", "MoveToIgnore", "Move to ignore");
			editGroups.Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.FieldCaptionContextMenu", "GroupSettings", "Group settings");
			showTotal.Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.FieldCaptionContextMenu", "ShowTotal", "Show total");
		}

		/// <summary>
		/// The order of the adds sets the menu order; "-" items are separators. SetText runs last,
		/// so every item already exists.
		/// </summary>
		void InitItems()
		{
			ascent.Click += new EventHandler(ascent_Click);
			MenuItems.Add(ascent);

			descent.Click += new EventHandler(descent_Click);
			MenuItems.Add(descent);

			showTotal.Click += new EventHandler(showTotal_Click);
			MenuItems.Add(showTotal);

			MenuItems.Add(new MenuItem("-"));

			collapse.Click += new EventHandler(collapse_Click);
			MenuItems.Add(collapse);

			expand.Click += new EventHandler(expand_Click);
			MenuItems.Add(expand);

			MenuItems.Add(new MenuItem("-"));

			alignField.Click += new EventHandler(alignField_Click);
			MenuItems.Add(alignField);

			MenuItems.Add(new MenuItem("-"));

			moveToFact.Click += new EventHandler(moveToFact_Click);
			MenuItems.Add(moveToFact);

			moveToRow.Click += new EventHandler(moveToRow_Click);
			MenuItems.Add(moveToRow);

			moveToColumn.Click += new EventHandler(moveToColumn_Click);
			MenuItems.Add(moveToColumn);

			moveToIgnore.Click += new EventHandler(moveToIgnore_Click);
			MenuItems.Add(moveToIgnore);

			MenuItems.Add(new MenuItem("-"));

			editGroups.Click += new EventHandler(editGroups_Click);
			MenuItems.Add(editGroups);

			SetText();
		}

		void Update()
		{
			Field field = FieldCaption.Field;

			// Only the opposite direction is enabled, so the item for the current order is greyed
			// out; both are disabled when the caption's EnableSort is false.
			ascent.Enabled = (field.SortOrder == SortOrder.Descending && FieldCaption.EnableSort);
			descent.Enabled = (field.SortOrder == SortOrder.Ascending && FieldCaption.EnableSort);

			collapse.Enabled = dataCubeGrid.CanSetCollapse(field);
			expand.Enabled = dataCubeGrid.CanSetCollapse(field);

			// A move target is disabled when the field is already in that area; the ignore target
			// depends on CanMoveToIgnore alone.
			moveToFact.Enabled = dataCubeGrid.CanMoveToFact(field) && !dataCubeGrid.Source.Facts.Contains(field);
			moveToRow.Enabled = dataCubeGrid.CanMoveToYDimension(field) && !dataCubeGrid.Source.YDimensions.Contains(field);
			moveToColumn.Enabled = dataCubeGrid.CanMoveToXDimension(field) && !dataCubeGrid.Source.XDimensions.Contains(field);
			moveToIgnore.Enabled = dataCubeGrid.CanMoveToIgnore(field);

			alignField.Enabled = dataCubeGrid.CanAlignmentField(field);

			// Show total can be checked and enabled only when the caption allows totals to be
			// hidden.
			showTotal.Checked = fieldCaption.Field.ShowTotal && FieldCaption.EnableTotalHiding;
			showTotal.Enabled = FieldCaption.EnableTotalHiding;
		}

		void showTotal_Click(object sender, EventArgs e)
		{
			fieldCaption.Field.ShowTotal = !fieldCaption.Field.ShowTotal;
			// Recalculates after the toggle so total rows appear or disappear.
			dataCubeGrid.Recalculate();
		}

		void ascent_Click(object sender, EventArgs e)
		{
			// Writes through FieldCaption.SortOrder to the field's SortOrder.
			FieldCaption.SortOrder = SortOrder.Ascending;
		}

		void descent_Click(object sender, EventArgs e)
		{
			FieldCaption.SortOrder = SortOrder.Descending;
		}

		void collapse_Click(object sender, EventArgs e)
		{
			// Passing true collapses all of the field's items; Invalidate repaints the grid.
			dataCubeGrid.SetCollapsedAllItems(FieldCaption.Field, true);
			dataCubeGrid.Invalidate();
		}

		void expand_Click(object sender, EventArgs e)
		{
			dataCubeGrid.SetCollapsedAllItems(FieldCaption.Field, false);
			dataCubeGrid.Invalidate();
		}

		void moveToFact_Click(object sender, EventArgs e)
		{
			// The whole caption is passed to the move call, followed by a repaint of the new
			// layout.
			dataCubeGrid.MoveToFacts(FieldCaption, 0);
			dataCubeGrid.Invalidate();
		}

		void moveToRow_Click(object sender, EventArgs e)
		{
			dataCubeGrid.MoveToYDimension(FieldCaption, 0);
			dataCubeGrid.Invalidate();
		}

		void moveToColumn_Click(object sender, EventArgs e)
		{
			dataCubeGrid.MoveToXDimension(FieldCaption, 0);
			dataCubeGrid.Invalidate();
		}

		void moveToIgnore_Click(object sender, EventArgs e)
		{
			dataCubeGrid.MoveToOther(FieldCaption, 0);
			dataCubeGrid.Invalidate();
		}

		void alignField_Click(object sender, EventArgs e)
		{
			dataCubeGrid.AlignmentField(FieldCaption.Field);
		}

		void Language_CurrentLangugeChanged(object sender, System.EventArgs e)
		{
			SetText();
		}
	

		void editGroups_Click(object sender, System.EventArgs e)
		{
			// Follows the same show, handled and shown pattern as filter editing, with Point.Empty
			// because the menu gives no anchor point. RaiseDataCubeChanged is raised only when the
			// dialog returns OK.
			FieldExecutingEventArgs args = new FieldExecutingEventArgs(fieldCaption.Field, Point.Empty);
			dataCubeGrid.DoGroupSettingsShow(args);
			if (!args.Handled)
			{
				if (GroupDialog.ShowGroupsDialog(dataCubeGrid.Source, fieldCaption.Field) == DialogResult.OK)
				{
					dataCubeGrid.Source.RaiseDataCubeChanged();
				}
			}
			dataCubeGrid.DoGroupSettingsShown(new FieldEventArgs(fieldCaption.Field));
		}
	}
}
