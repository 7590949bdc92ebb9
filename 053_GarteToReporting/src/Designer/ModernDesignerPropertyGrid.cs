/*
 * Shows a property grid for the report designer's current selection, plus a drop-down of
 * components that is visible only for template documents. UpdateTool drives refreshes: on init or
 * a document change it rebuilds a name-sorted component list, and on init or a selection change it
 * loads the designer's selection into the grid and moves the combo to the matching entry. Choosing
 * a combo entry writes back into the designer's selection. The shared updateFlag keeps combo
 * changes made by the code from being read as user picks. Grid edits and object change
 * notifications both call Designer.UpdateView.
 */
namespace GarteTo.Reporting.Designer
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Threading;
    using GarteTo.Framework.Localization;

	public partial class ModernDesignerPropertyGrid : DesignerToolControl, ILocalize
	{
		/// <summary>
		/// After UpdateControlList, objects is in the same order as the combo items, so a combo
		/// index is also an index into objects; objectsNames only serves as the sort key list.
		/// </summary>
		private ArrayList objects = new ArrayList();
		private ArrayList objectsNames = new ArrayList();
		/// <summary>
		/// Set while this code changes the combo or the grid selection, so
		/// comboBox_SelectedIndexChanged ignores the events that result.
		/// </summary>
		private bool updateFlag;
		private string[] namesArray;
		private GarteTo.Reporting.DOM.ReportComponent[] objectsArray; 
		public ModernDesignerPropertyGrid()
		{
			InitializeComponent();
			Init();
			TrackPropertyEdits(propertyGrid);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public override ReportDesigner Designer
		{
			set
			{
				// The grid's Provider is updated only outside design mode and only when a
				// different designer is assigned.
				if (!DesignMode && Designer != value)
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
			get
			{
				return Designer.Selection;
			}
		}

		private void UpdateComboBox()
		{
			if (Designer.Document.IsTemplate)
			{
				updateFlag = true;
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				foreach (GarteTo.Reporting.DOM.ReportComponent item in objectsArray)
				{
					// Each item shows the component name followed by its localized type name, with
					// the type name itself as the fallback text.
					comboBox.Items.Add(item.Name + " " + Language.CurrentLanguage.GetString("Reporting.Controls", item.GetType().Name, item.GetType().Name));				
				}
				comboBox.EndUpdate();				
				updateFlag = false;
			}
		}

		private void BuildList(GarteTo.Reporting.DOM.IContainerControl container)
		{
			// Depth-first walk: a container is listed before its children, and nested containers
			// recurse. The cast assumes each container is also a ReportComponent.
			objectsNames.Add((container as GarteTo.Reporting.DOM.ReportComponent).Name);
			objects.Add(container);
			foreach (GarteTo.Reporting.DOM.ReportComponent item in container.Controls)
			{
				if (item is GarteTo.Reporting.DOM.IContainerControl)
				{
					BuildList(item as GarteTo.Reporting.DOM.IContainerControl);
				}
				else
				{
					objectsNames.Add(item.Name);
					objects.Add(item);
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
				// Templates take their components from the designer's name list, while other
				// documents are walked page by page.
				if (Designer.Document.IsTemplate)
				{
					foreach (GarteTo.Reporting.DOM.ReportComponent item in Designer.NameList.Values)
					{
						objectsNames.Add(item.Name);
						objects.Add(item);
					}
				}
				else
				{
					foreach (GarteTo.Reporting.DOM.Page page in Designer.Document.Pages)
					{
						BuildList(page);
					}
				}
				namesArray = (string[])objectsNames.ToArray(typeof(string));
				objectsArray =  (GarteTo.Reporting.DOM.ReportComponent[])objects.ToArray(typeof(GarteTo.Reporting.DOM.ReportComponent));
				// Sorts objectsArray in step with the names. For example, names [b, a] with
				// objects [B, A] become [a, b] and [A, B]. objects is then refilled in that order
				// so indexes match the combo.
				Array.Sort(namesArray, objectsArray);
				objects.Clear();
				objects.AddRange(objectsArray);
			}
			UpdateComboBox();
		}

		private void UnsubscribeUpdateEvents()
		{
			foreach (object item in propertyGrid.SelectedObjects)
			{
				if (item is INotifyObjectChanged)
				{
					(item as INotifyObjectChanged).ObjectChanged -= new System.EventHandler(HandleObjectChanged);
				}
			}
		}

		private void HandleObjectChanged(object sender, System.EventArgs e)
		{
			Designer.UpdateView();
		}

		private void SubscribeUpdateEvents()
		{
			foreach (object item in propertyGrid.SelectedObjects)
			{
				if (item is INotifyObjectChanged)
				{
					(item as INotifyObjectChanged).ObjectChanged += new System.EventHandler(HandleObjectChanged);
				}
			}
		}

		private void UpdateSelectedObject()
		{
			updateFlag = true;
			System.Globalization.CultureInfo originalCI = Thread.CurrentThread.CurrentUICulture;
			// The UI culture is set to "en" only while the selection is handed to the grid, then
			// restored.
			Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
			// Handlers come off the outgoing selection before it is replaced, so objects no longer
			// shown stop triggering view updates.
			UnsubscribeUpdateEvents();
			propertyGrid.SelectedObjects = Designer.Selection.SelectedObjects;
			SubscribeUpdateEvents();
			Thread.CurrentThread.CurrentUICulture = originalCI;
			if (comboBox.Visible)
			{
				// If the selected object is not in the list, IndexOf returns -1, which leaves the
				// combo with no selection.
				int index = objects.IndexOf(propertyGrid.SelectedObject);
				comboBox.SelectedIndex = index;				
			}
			updateFlag = false;
		}

		public override void UpdateTool(DesignerToolArgs args)
		{
			// Work is skipped while hidden; DesignerPropertyGrid_VisibleChanged runs a full
			// refresh once the control is shown.
			if (Visible)
			{
				UpdateTabVisible();
				if (Designer != null && Designer.Document != null)
				{
					comboBox.Visible = Designer.Document.IsTemplate;
					if (args.Init == true || args.DocumentChanged == true)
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
			{
				if (Designer.Document.IsTemplate)
				{
					// A count of 1 means the bindings tab is absent and must be added for
					// templates; a count of 2 means it is present and is removed for other
					// documents.
					if (propertyGrid.PropertyTabs.Count == 1)
					{
						propertyGrid.PropertyTabs.AddTabType(typeof(GarteTo.Reporting.DOM.Design.BindingsPropertyTab), PropertyTabScope.Static);
						propertyGrid.Update();
					}
				}
				else
				{
					if (propertyGrid.PropertyTabs.Count == 2)
					{
						propertyGrid.PropertyTabs.RemoveTabType(typeof(GarteTo.Reporting.DOM.Design.BindingsPropertyTab));
					}
				}
			}
		}

		private void Init()
		{
			// Replaces the grid's default tab with the report and bindings tabs, giving the
			// two-tab state that UpdateTabVisible checks.
			propertyGrid.PropertyTabs.RemoveTabType(propertyGrid.SelectedTab.GetType());
			propertyGrid.PropertyTabs.AddTabType(typeof(GarteTo.Reporting.DOM.Design.ReportPropertyTab), PropertyTabScope.Static);
			propertyGrid.PropertyTabs.AddTabType(typeof(GarteTo.Reporting.DOM.Design.BindingsPropertyTab), PropertyTabScope.Static);
		}

		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			Designer.UpdateView();
		}

		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!updateFlag)
			{
				updateFlag = true;
				System.Globalization.CultureInfo originalCI = Thread.CurrentThread.CurrentUICulture;
				Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
				// Works only while objects matches the combo order set by UpdateControlList.
				Designer.Selection.SelectedObject = objects[comboBox.SelectedIndex];
				Thread.CurrentThread.CurrentUICulture = originalCI;
				updateFlag = false;
			}
		}

		private void DesignerPropertyGrid_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible && Designer != null)
			{
				DesignerToolArgs args = new DesignerToolArgs();
				args.Init = true;
				args.SelectionChange = true;
				UpdateTool(args);
			}
		}

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad (e);

            try
            {
                // A localization failure is shown in a message box instead of being thrown out of
                // OnLoad.
                Localize();
            }

            catch(LocalizationException ex)
            {
                Framework.Windows.Forms.FrameworkFormFactory.Factory.ShowMessage(ex.Message, ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
		}
	
		public void Localize()
		{
			lp.Localize();
		}
	}
}
