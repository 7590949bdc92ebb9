/*
 * A grouped list of fields with a toolbar to move up, move down, add and remove (removal asks for
 * confirmation first). Fields can be dragged between instances of this control. The IsActive flag
 * sets the mode: an active list shows the toolbar, keeps items in the order the user sets, and
 * moves dragged fields out of the source list. An inactive list hides the toolbar, sorts its
 * items, and hands out clones when dragged from. Every selection change goes through UpdateState,
 * which enables or disables the buttons and raises Selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using GarteTo.Framework.Licensing;
using GarteTo.Framework.Localization;

namespace GarteTo.Olap.Windows.Forms
{
	internal class FieldsCollectionControl : UserControl
	{
		private GroupBox groupBox;

		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton upToolBarButton;
		private System.Windows.Forms.ToolBarButton downToolBarButton;
		private System.Windows.Forms.ToolBarButton addToolBarButton;
		private System.Windows.Forms.ToolBarButton delToolBarButton;
		private System.Windows.Forms.ListBox fieldsList;
		private System.Windows.Forms.ToolBarButton separator;
		private GarteTo.Framework.Localization.LocalizationProvider localizationProvider1;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;

		#region Initialize

		public FieldsCollectionControl()
		{
			InitializeComponent();	
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldsCollectionControl));
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.fieldsList = new System.Windows.Forms.ListBox();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.upToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.downToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.separator = new System.Windows.Forms.ToolBarButton();
			this.addToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.delToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.localizationProvider1 = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.fieldsList);
			this.groupBox.Controls.Add(this.toolBar1);
			this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.localizationProvider1.SetLocalization(this.groupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.groupBox.Location = new System.Drawing.Point(0, 0);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(190, 217);
			this.groupBox.TabIndex = 0;
			this.groupBox.TabStop = false;
			// 
			// fieldsList
			// 
			this.fieldsList.AllowDrop = true;
			this.fieldsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.localizationProvider1.SetLocalization(this.fieldsList, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.fieldsList.Location = new System.Drawing.Point(3, 16);
			this.fieldsList.Name = "fieldsList";
			this.fieldsList.Size = new System.Drawing.Size(160, 186);
			this.fieldsList.TabIndex = 2;
			this.fieldsList.DragDrop += new System.Windows.Forms.DragEventHandler(this.fieldsList_DragDrop);
			this.fieldsList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fieldsList_MouseMove);
			this.fieldsList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fieldsList_MouseDown);
			this.fieldsList.SelectedValueChanged += new System.EventHandler(this.fieldsList_SelectedValueChanged);
			this.fieldsList.DragOver += new System.Windows.Forms.DragEventHandler(this.fieldsList_DragOver);
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.upToolBarButton,
																						this.downToolBarButton,
																						this.separator,
																						this.addToolBarButton,
																						this.delToolBarButton});
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.localizationProvider1.SetLocalization(this.toolBar1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.toolBar1.Location = new System.Drawing.Point(163, 16);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(24, 198);
			this.toolBar1.TabIndex = 1;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// upToolBarButton
			// 
			this.upToolBarButton.ImageIndex = 0;
			this.localizationProvider1.SetLocalization(this.upToolBarButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																											new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.FieldsCollectionControl", "MoveUp", "ToolTipText", "Move up")}));
			this.upToolBarButton.Name = "upToolBarButton";
			this.upToolBarButton.ToolTipText = "Move up";
			// 
			// downToolBarButton
			// 
			this.downToolBarButton.ImageIndex = 1;
			this.localizationProvider1.SetLocalization(this.downToolBarButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																												new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.FieldsCollectionControl", "MoveDown", "ToolTipText", "Move down")}));
			this.downToolBarButton.Name = "downToolBarButton";
			this.downToolBarButton.ToolTipText = "Move down";
			// 
			// separator
			// 
			this.localizationProvider1.SetLocalization(this.separator, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.separator.Name = "separator";
			this.separator.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// addToolBarButton
			// 
			this.addToolBarButton.ImageIndex = 2;
			this.localizationProvider1.SetLocalization(this.addToolBarButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																										   new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.FieldsCollectionControl", "AddField", "ToolTipText", "Add field")}));
			this.addToolBarButton.Name = "addToolBarButton";
			this.addToolBarButton.ToolTipText = "Add field";
			// 
			// delToolBarButton
			// 
			this.delToolBarButton.ImageIndex = 3;
			this.localizationProvider1.SetLocalization(this.delToolBarButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
																																											new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.FieldsCollectionControl", "RemoveField", "ToolTipText", "Remove field")}));
			this.delToolBarButton.Name = "delToolBarButton";
			this.delToolBarButton.ToolTipText = "Remove field";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.localizationProvider1.SetLocalization(this.imageList1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			// 
			// localizationProvider1
			// 
			this.localizationProvider1.SetLocalization(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
			// 
			// FieldsCollectionControl
			// 
			this.Controls.Add(this.groupBox);
			this.localizationProvider1.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
			this.Name = "FieldsCollectionControl";
			this.Size = new System.Drawing.Size(190, 217);
			this.groupBox.ResumeLayout(false);
			this.groupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Props

		/// <summary>
		/// Toolbar visibility doubles as the mode flag, so hiding the toolbar also switches the
		/// list to sorted, copy-only behaviour.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.DefaultValue(true)]
		public bool IsActive
		{
			get
			{
				return this.toolBar1.Visible;
			}
			set
			{
				this.toolBar1.Visible = value;
				this.fieldsList.Sorted = !value; 
			}
		}
		

		/// <summary>
		/// Builds a new collection in the list's current display order; each item is cast to Field.
		/// </summary>
		public FieldsCollection GetFields()
		{
			FieldsCollection fields = new FieldsCollection();
			for(int i=0; i<this.fieldsList.Items.Count; i++)
				fields.Add((Field)this.fieldsList.Items[i]);
			return fields;
		}
		
		/// <summary>
		/// Replaces the list contents, then refreshes button states and raises Selected.
		/// </summary>
		public void SetFields(FieldsCollection fields)
		{
			this.fieldsList.Items.Clear();
			for(int i=0; i<fields.Count; i++)
				this.fieldsList.Items.Add(fields[i]);
			this.UpdateState();
		}
		#endregion

		#region Public events

		public event EventHandler Selected;

		#endregion

		#region Private
		
		#region State

		/// <summary>
		/// Up is enabled only below the first row, and Down only on a selected row above the last.
		/// With three items and row 2 selected, Down is disabled.
		/// </summary>
		private void UpdateState()
		{
			this.delToolBarButton.Enabled = (this.SelectedField!=null);
			
			this.upToolBarButton.Enabled = this.fieldsList.SelectedIndex>0;
			this.downToolBarButton.Enabled = this.fieldsList.SelectedIndex>=0 && this.fieldsList.SelectedIndex<this.fieldsList.Items.Count-1;

			// The ignore flag lets ResetSelection clear the selection without notifying listeners.
			if (!this.ignore && this.Selected!=null)
				this.Selected(this, new EventArgs());
		}

		/// <summary>
		/// Swapping in an empty string and then the field again makes the list re-read the field's
		/// text after its caption changes. Selection is then restored to the same row.
		/// </summary>
		public void UpdateSelectedField()
		{
			if (this.SelectedField!=null)
			{
				Field field = this.SelectedField;
				int index = this.fieldsList.Items.IndexOf(field);
				this.fieldsList.Items[index] = "";
				this.fieldsList.Items[index] = field;
				this.fieldsList.SelectedIndex = index;
			}
		}

		private bool ignore = false;
		public void ResetSelection()
		{
			this.ignore = true;
			if (this.fieldsList.SelectedIndex>-1)
				this.fieldsList.SetSelected(this.fieldsList.SelectedIndex, false);
			this.ignore = false;
		}

		#endregion

		#region CRUD
		/// <summary>
		/// Removing the item and inserting it at index-1 swaps it with the row above.
		/// </summary>
		private void ToUp()
		{
			int index = this.fieldsList.SelectedIndex;
			if (index>0)
			{
				Field field = (Field)this.fieldsList.Items[index];
				this.fieldsList.Items.Remove(field);
				this.fieldsList.Items.Insert(index-1, field);
				this.fieldsList.SelectedIndex = index-1;
			}
			this.UpdateState();
		}

		private void ToDown()
		{
			int index = this.fieldsList.SelectedIndex;
			if (index<this.fieldsList.Items.Count-1)
			{
				Field field = (Field)this.fieldsList.Items[index];
				// Inserting a second reference two rows down before removing the first shifts the
				// item one row lower. For [A,B,C] with B selected: [A,B,C,B] becomes [A,C,B].
				this.fieldsList.Items.Insert(index+2, field);
				this.fieldsList.Items.Remove(field);
				this.fieldsList.SelectedIndex = index+1;
			}
			this.UpdateState();
		}

		/// <summary>
		/// The caption comes from the current language with a default fallback, and the expression
		/// starts empty; the new field is selected.
		/// </summary>
		private void Add()
		{
			string caption = Language.CurrentLanguage.GetString("Olap.Common", "NewField", "New field");
			Field field = new Field(caption, "");
			this.fieldsList.Items.Add(field);
			this.fieldsList.SelectedItem = field;
			this.UpdateState();
		}

		private void Delete()
		{
			int index = this.fieldsList.SelectedIndex;
			if (this.fieldsList.SelectedItem!=null)
				this.fieldsList.Items.Remove(this.fieldsList.SelectedItem);
			// Keeps the same row selected after removal, or the new last row when the removed item
			// was last. An emptied list ends at index -1.
			if (index < this.fieldsList.Items.Count)
				index = index;
			else 
				index = this.fieldsList.Items.Count-1;
			this.fieldsList.SelectedIndex = index;
			this.UpdateState();
		}

		#endregion

		#region SelectedField

		[Browsable(false)]
		public Field SelectedField
		{
			get
			{
				if (this.fieldsList.SelectedIndex>=0)
					return this.fieldsList.Items[this.fieldsList.SelectedIndex] as Field;
				return null;
			}
		}

		[DefaultValue("")]
		[Category("Appearance")]
		public string Caption
		{
			set
			{
				this.groupBox.Text = value;
			}
			get
			{
				return this.groupBox.Text;
			}
		}

		/// <summary>
		/// Inactive sources supply a new Field carrying only the caption and expression, so the
		/// source list keeps its own item.
		/// </summary>
		private Field GetClone(Field field)
		{
			return new Field(field.Caption, field.Expression);
		}
		#endregion

		#endregion

		#region Handlers

		private Point startDragPoint = Point.Empty;
		private void fieldsList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Row under the cursor, using whole-row division: with ItemHeight 13, Y 37 and
			// TopIndex 4, the row is 2+4=6.
			int index = (int)Math.Round((double)(e.Y/this.fieldsList.ItemHeight), 0) + this.fieldsList.TopIndex;

			if (index>-1 && index<this.fieldsList.Items.Count)
				this.fieldsList.SetSelected(index, true);

			if (index==this.fieldsList.SelectedIndex)
			{
				// A drag starts only when the clicked row is now selected. The control itself is
				// the drag payload, and the target reads SelectedField from it.
				this.startDragPoint = this.PointToScreen(new Point(e.X, e.Y));
				this.DoDragDrop(this, this.IsActive ? DragDropEffects.Move :  DragDropEffects.Copy);
			}
		}

		private void fieldsList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// Drops are accepted only from another FieldsCollectionControl that has a selection. Items
		/// dropped past the last row are appended.
		/// </summary>
		private void fieldsList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			FieldsCollectionControl source = e.Data.GetData(typeof(FieldsCollectionControl)) as FieldsCollectionControl;
				if (source!=null && source.SelectedField!=null)
				{
					Field field = null;
					// An active source gives up its field, so the item moves instead of being
					// duplicated.
					if (source.IsActive)
					{
						field = source.SelectedField;
						source.fieldsList.Items.Remove(source.SelectedField);
						source.UpdateState();
					}
					else
						field = this.GetClone(source.SelectedField);

					Point location = this.fieldsList.PointToClient(new Point(e.X, e.Y));
					int index = (int)Math.Round((double)(location.Y/this.fieldsList.ItemHeight), 0) + this.fieldsList.TopIndex;

					if (index>this.fieldsList.Items.Count-1)
						this.fieldsList.Items.Add(field);
					else
						this.fieldsList.Items.Insert(index, field);
					this.fieldsList.SelectedItem = field;

					this.UpdateState();
				}
		}

		/// <summary>
		/// Only active lists set an effect here; a payload that is not this control type gets None.
		/// </summary>
		private void fieldsList_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (this.IsActive)
			{
				FieldsCollectionControl source = e.Data.GetData(typeof(FieldsCollectionControl)) as FieldsCollectionControl;

				Point location = this.PointToClient(new Point(e.X, e.Y));
				int index = (int)Math.Round((double)(location.Y/this.fieldsList.ItemHeight), 0);
				if (source == null)
					e.Effect = DragDropEffects.None;
				else if (index-1 != this.fieldsList.SelectedIndex)
					e.Effect = source.IsActive ? DragDropEffects.Move :  DragDropEffects.Copy;
				else
					e.Effect = DragDropEffects.None;
			}
		}

		private void fieldsList_SelectedValueChanged(object sender, System.EventArgs e)
		{
			UpdateState();
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button==this.upToolBarButton)
				this.ToUp();
			else if (e.Button==this.downToolBarButton)
				this.ToDown();
			else if (e.Button==this.addToolBarButton)
				this.Add();
			else if (e.Button==this.delToolBarButton)
			{
				// Deletion needs a Yes in the confirmation box; any other answer leaves the list
				// unchanged.
				string caption = Language.CurrentLanguage.GetString("Olap.Windows.Forms.DataCubeWizard", "DeleteConfirmMessage", "Do you really want to delete?");
				if (MessageBox.Show(caption, "SharpShooter OLAP", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
					this.Delete();
			}
		}
	
		/// <summary>
		/// Localized texts are applied once the control loads, replacing the default tooltips set
		/// in InitializeComponent.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			this.localizationProvider1.Localize();
		}

		#endregion
	}
}
