/*
 * Hosts a report designer's property grid, with a combo box above it for picking objects.
 * UpdateTool is called by the designer, or by this control when it becomes visible. It rebuilds a
 * name-sorted list of report components when the document changes, and it pushes the designer's
 * selection into the grid. Choosing a combo box entry writes that object back as the designer's
 * selection. While the combo box is filled or repositioned in code, updateFlag stops its change
 * event from echoing the selection back. Grid edits and change notifications from selected objects
 * both ask the designer to refresh its view.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using IContainerControl = GarteTo.Reporting.DOM.IContainerControl;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.DOM.Design;

namespace GarteTo.Reporting.Designer
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(DesignerPropertyGrid))]
	public class DesignerPropertyGrid : DesignerToolControl
	{
		public DesignerPropertyGrid()
		{
			InitializeComponent();
			// Init must follow InitializeComponent because it reads the grid's default SelectedTab
			// in order to remove it.
			Init();
			TrackPropertyEdits(propertyGrid);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.propertyGrid = new GarteTo.Framework.Windows.Forms.LocalizablePropertyGrid();
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.CommandsVisibleIfAvailable = true;
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.propertyGrid, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.propertyGrid.LargeButtons = false;
            this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid.Location = new System.Drawing.Point(2, 23);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(188, 223);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.Text = "PropertyGrid";
            this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // comboBox
            // 
            this.comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.lp.SetLocalization(this.comboBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.Location = new System.Drawing.Point(2, 2);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(188, 21);
            this.comboBox.TabIndex = 1;
            this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            // 
            // DesignerPropertyGrid
            // 
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.comboBox);
            this.DockPadding.All = 2;
            this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.Name = "DesignerPropertyGrid";
            this.Size = new System.Drawing.Size(192, 248);
            this.VisibleChanged += new System.EventHandler(this.DesignerPropertyGrid_VisibleChanged);
            this.ResumeLayout(false);

		}

		public override ReportDesigner Designer
		{
			set
			{
				// The grid gets a new provider only when the designer actually changes, and not at
				// design time, but base.Designer is always set.
				if ( !DesignMode && Designer!=value )
				{
					propertyGrid.Provider = value;
				}
				base.Designer = value;
			}
			get
			{
				return base.Designer;
			}
		}

		private SelectionGroup Selection
		{
			get { return Designer.Selection; }
		}

		/// <summary>
		/// Items are added in objectsArray order, so an item's index equals its position in
		/// objects. Each item is the component name plus its localized type name, with the type
		/// name as fallback.
		/// </summary>
		private void UpdateComboBox() 
		{
			if (Designer.Document.IsTemplate)
			{
				updateFlag = true;
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				foreach (ReportComponent comp in objectsArray)
				{
					comboBox.Items.Add(comp.Name + " " + GarteTo.Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Controls", comp.GetType().Name, comp.GetType().Name));
				}
				comboBox.EndUpdate();
				updateFlag = false;
			}
		}
		/// <summary>
		/// Flattens the tree depth-first: the container comes first, then its children, recursing
		/// into nested containers. Names and objects are kept at matching positions.
		/// </summary>
		private void BuildList(IContainerControl container) 
		{
			objectsNames.Add((container as ReportComponent).Name);
			objects.Add(container);
			foreach (ReportComponent obj in container.Controls)
			{
				if (obj is IContainerControl)
					BuildList(obj as IContainerControl);
				else
				{
					objectsNames.Add(obj.Name);
					objects.Add(obj);
				}
			}
		}

		private void UpdateControlList() 
		{
			objects.Clear();
			objectsNames.Clear();
			if (Designer.Document != null)
			{
				objectsNames.Add(Designer.Document.Name);
				objects.Add(Designer.Document);
				// Template documents list every component in the designer's name list, while other
				// documents are walked page by page.
				if (Designer.Document.IsTemplate)
				{
					foreach (ReportComponent control in Designer.NameList.Values)
					{
						objectsNames.Add(control.Name);
						objects.Add(control);
					}
				}
				else
				{
					foreach (Page page in Designer.Document.Pages)
					{
						BuildList(page);
					}
				}
				namesArray = (string[])objectsNames.ToArray(typeof(string));
				objectsArray = (ReportComponent[])objects.ToArray(typeof(ReportComponent));
				// Sorting the names reorders objectsArray with them. Copying it back keeps objects
				// in the same order as the combo box items. Example: names "b","a" with objects
				// B,A become "a","b" with A,B.
				Array.Sort(namesArray, objectsArray);
				objects.Clear();
				objects.AddRange(objectsArray);
			}
			UpdateComboBox();
		}

		private void UnsubscribeUpdateEvents()
		{
			// This must run before SelectedObjects is replaced, or the outgoing objects would keep
			// triggering view updates.
			foreach ( object o in propertyGrid.SelectedObjects )
			{
				if ( o is INotifyObjectChanged )
				{
					( (INotifyObjectChanged) o ).ObjectChanged -= new EventHandler( HandleObjectChanged );
				}
			}
		}

		private void HandleObjectChanged(object sender, EventArgs e)
		{
			Designer.UpdateView();
		}

		private void SubscribeUpdateEvents()
		{
			foreach ( object o in propertyGrid.SelectedObjects )
			{
				if ( o is INotifyObjectChanged )
				{
					( (INotifyObjectChanged) o ).ObjectChanged += new EventHandler( HandleObjectChanged );
				}
			}
		}

		private void UpdateSelectedObject() 
		{
			updateFlag = true;
			CultureInfo cult = Thread.CurrentThread.CurrentUICulture;
			// The UI culture is "en" only while the grid takes its new objects, and it is restored
			// right after.
			Thread.CurrentThread.CurrentUICulture = (CultureInfo) new CultureInfo( "en" );
			UnsubscribeUpdateEvents();
			propertyGrid.SelectedObjects = Designer.Selection.SelectedObjects;
			SubscribeUpdateEvents();
			Thread.CurrentThread.CurrentUICulture = cult;
			if (comboBox.Visible)
			{
				// IndexOf gives -1 when the object is not in the list, which leaves no combo box
				// item selected.
				int index = objects.IndexOf(propertyGrid.SelectedObject);
				comboBox.SelectedIndex = index;
			}
			updateFlag = false;
		}

		public override void UpdateTool(DesignerToolArgs args)
		{
			if (Visible)
			{
				UpdateTabVisible();
				if (Designer != null && Designer.Document != null)
				{
					comboBox.Visible = Designer.Document.IsTemplate;
					// The list is rebuilt before the selection is refreshed so the index lookup
					// sees new components. With Init set, both blocks run.
					if (args.Init || args.DocumentChanged)
					{
						UpdateControlList();
						UpdateSelectedObject();
					}
					if (args.Init || args.SelectionChange)
					{
						UpdateSelectedObject();
					}
				}

			}
		}

		private void UpdateTabVisible()
		{
			if (Designer != null && Designer.Document != null)
				if (Designer.Document.IsTemplate)
				{
					// The tab count serves as state. One tab means the bindings tab must be added
					// for templates, and two means it must be removed for other documents.
					if (propertyGrid.PropertyTabs.Count == 1)
					{
						propertyGrid.PropertyTabs.AddTabType(typeof(BindingsPropertyTab), PropertyTabScope.Static);
						propertyGrid.Update();
					}
				}
				else
				{
					if (propertyGrid.PropertyTabs.Count == 2)
					{
						propertyGrid.PropertyTabs.RemoveTabType(typeof(BindingsPropertyTab));
					}
				}
		}

		private void Init()
		{
			propertyGrid.PropertyTabs.RemoveTabType(propertyGrid.SelectedTab.GetType());
			propertyGrid.PropertyTabs.AddTabType(typeof(ReportPropertyTab), PropertyTabScope.Static);
			propertyGrid.PropertyTabs.AddTabType(typeof(BindingsPropertyTab), PropertyTabScope.Static);
		}

		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			Designer.UpdateView();
		}

		private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Ignores changes made by this control's own updates. Otherwise it maps the chosen
			// index into objects and selects that object under the same temporary "en" culture.
			if (!updateFlag)
			{
				updateFlag = true;
				CultureInfo cult = Thread.CurrentThread.CurrentUICulture;
				Thread.CurrentThread.CurrentUICulture = (CultureInfo) new CultureInfo( "en" );
				Designer.Selection.SelectedObject = objects[comboBox.SelectedIndex];
				Thread.CurrentThread.CurrentUICulture = cult;
				updateFlag = false;
			}
		}

		private void DesignerPropertyGrid_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible && Designer != null)
			{
				// UpdateTool does nothing while hidden, so becoming visible forces a full refresh
				// of the list and selection.
				DesignerToolArgs args = new DesignerToolArgs();
				args.Init = true;
				args.SelectionChange = true;
				UpdateTool(args);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			try
			{
				// A localization failure is shown in a message box instead of aborting the load.
				lp.Localize();
			}
			catch(LocalizationException ex)
			{
				FrameworkFormFactory.Factory.ShowMessage(ex.Message, ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		GarteTo.Framework.Windows.Forms.LocalizablePropertyGrid propertyGrid;
		System.Windows.Forms.ComboBox comboBox;
		private ArrayList objects = new ArrayList();
		private ArrayList objectsNames = new ArrayList();
		GarteTo.Framework.Localization.LocalizationProvider lp;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// True while code fills or repositions the combo box, so comboBox_SelectedIndexChanged
		/// ignores those events.
		/// </summary>
		private bool updateFlag = false;
		private string[] namesArray;
		private ReportComponent[] objectsArray;
	}

	/// <summary>
	/// Flags describing what changed, passed to tools. Every flag starts false, and
	/// DesignerPropertyGrid reads only Init, DocumentChanged and SelectionChange.
	/// </summary>
	public class DesignerToolArgs
	{
		public bool UpdateErrorList
		{
			set { updateErrorList = value; }
			get { return updateErrorList; }
		}

		public bool DocumentChanged 
		{ 
			set { documentChanged = value; }
			get { return documentChanged; }
		}

		public bool SelectionChange 
		{ 
			set { selectionChange = value; }
			get { return selectionChange; }
		}

		public bool UpdateView 
		{ 
			set { updateView = value; }
			get { return updateView; }
		}

		public bool UpdateActions
		{ 
			set { updateActions = value; }
			get { return updateActions; }
		}

		public bool UpdateScrolls
		{ 
			set { updateScrolls = value; }
			get { return updateScrolls; }
		}

		public bool Init
		{ 
			set { init = value; }
			get { return init; }
		}

		bool updateErrorList;
		bool documentChanged;
		bool selectionChange;
		bool updateView;
		bool updateActions;
		bool updateScrolls;
		bool init;
	}
}
