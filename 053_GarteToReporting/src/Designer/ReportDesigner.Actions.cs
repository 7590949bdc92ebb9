/*
 * Part of the report designer that keeps toolbar and menu actions in step with the designer state
 * and handles what those actions do. UpdateActions recomputes every action's Enabled and Checked
 * flags from the document, selection, undo history, clipboard, view controller and mouse mode. The
 * event handlers mostly forward to designer methods, or flip a document or view flag and record an
 * undoable ChangePropertyCommand. Property edits reported through IReportDesignerService pile up
 * in the shared propsUpdate composite command, with ObjectPropertyChanged wrapping its work in
 * BeginCommand and EndCommand. The Insert methods switch the mouse mode to an AddMouseMode and
 * remember the mode that was active before.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.View;
using GarteTo.Reporting.Windows.Forms;
using Action = GarteTo.Reporting.Windows.Forms.Action;

namespace GarteTo.Reporting.Designer
{
	public partial class ReportDesigner
	{
		#region private

		/// <summary>
		/// Recomputes the Enabled and Checked state of all actions from the current designer state,
		/// so it must run again after anything that changes the document, selection, zoom, mouse
		/// mode or clipboard.
		/// </summary>
		private void UpdateActions()
		{
			// This is the master gate. Each later expression puts enabled before any Document
			// member, so short-circuiting keeps a null Document from being dereferenced.
			bool enabled = Document != null;
			selectModeAction.Enabled = enabled;
			panModeAction.Enabled = enabled;
			zoomInModeAction.Enabled = enabled;
			zoomOutModeAction.Enabled = enabled;
			windowZoomModeAction.Enabled = enabled;
			dynamicZoomModeAction.Enabled = enabled;
			undoAction.Enabled = commands.CanUndo() && enabled;
			redoAction.Enabled = commands.CanRedo() && enabled;

			// && binds tighter than ||, so Save is on when the document is modified, or when it
			// has never had a target (no file name and no report slot). Example: a new, unmodified
			// document with an empty docFileName and a null reportSlot still enables Save.
			saveAction.Enabled = enabled && (IsModified || docFileName == string.Empty && reportSlot == null);
			saveAsAction.Enabled = enabled;
			documentPropertiesAction.Enabled = enabled;
			pagePropertiesAction.Enabled = enabled;

			addPageAction.Enabled = enabled;
			// At least two pages are required, so deleting can never leave the document with no
			// pages.
			deletePageAction.Enabled = enabled && Document.Pages != null && Document.Pages.Count > 1;
			// Delete works on any selection whose main object is not the current page, or on a
			// page selected alone while more than one page exists.
			deleteObjectsAction.Enabled = enabled && Document.Pages != null && (Selection.Selection.Count > 0 && Selection.Main != Document.Pages[PageNumber] || Selection.Single is Reporting.DOM.Page && Document.Pages.Count > 1);
			// Cut and copy are refused when the main selected object is the current page itself.
			cutObjectsAction.Enabled = enabled && Document.Pages != null && Selection.Selection.Count > 0 && Selection.Main != Document.Pages[PageNumber];
			copyObjectsAction.Enabled = enabled && Document.Pages != null && Selection.Selection.Count > 0 && Selection.Main != Document.Pages[PageNumber];
			
			// Clipboard access throws ExternalException when the clipboard cannot be opened. Paste
			// is then simply disabled, as it is when there is no data (Mono gives null then).
			try
			{
				IDataObject clipboardData = Clipboard.GetDataObject();
				// Only string clipboard data counts as pasteable.
				pasteObjectsAction.Enabled = enabled && clipboardData != null && clipboardData.GetDataPresent(typeof(string));
			}
			catch (System.Runtime.InteropServices.ExternalException)
			{
				pasteObjectsAction.Enabled = false;
			}

			showGridAction.Enabled = enabled;
			snapToGridAction.Enabled = enabled;
			showObjectBoundsAction.Enabled = enabled;
			layoutBandsAction.Enabled = enabled && Document.IsTemplate;

			dataSourcesAction.Enabled = enabled;

			// The z-order actions need exactly one selected object whose parent is a container.
			// After the &= below, a true singleNoMain guarantees container is non-null, and the
			// short-circuit protects the IndexOf calls.
			bool singleNoMain = Selection.IsSingle && enabled;
			Reporting.DOM.IContainerControl container = null;
			if (singleNoMain)
			{
				container = Selection.Single.Parent as Reporting.DOM.IContainerControl;
			}
			singleNoMain &= container != null;

			// Example: with three children and the selection at index 2, bring-to-front and
			// move-forward are disabled because it is already last, while send-to-back and
			// move-back stay enabled.
			bringToFrontAction.Enabled = singleNoMain && container.Controls.IndexOf(Selection.Single) != container.Controls.Count - 1;
			sendToBackAction.Enabled = singleNoMain && container.Controls.IndexOf(Selection.Single) != 0;
			moveBackAction.Enabled = singleNoMain && container.Controls.IndexOf(Selection.Single) != 0;
			moveForwardAction.Enabled = singleNoMain && container.Controls.IndexOf(Selection.Single) != container.Controls.Count - 1;
			
			previewAction.Enabled = enabled && Document.IsTemplate;
			testScriptAction.Enabled = enabled && Document.IsTemplate;
			actionByItem["ScriptBrowser"].Enabled = enabled && Document.IsTemplate;

			showAlignFormAction.Enabled = enabled;
			showRulersAction.Enabled = enabled;
			fitToContainerBoundsAction.Enabled = enabled;
			wholePageAction.Enabled = enabled;
			pageWidthAction.Enabled = enabled;
			actualSizeAction.Enabled = enabled;

			zoomContextMenuStrip.Enabled = enabled;
			// Each standard zoom has an action keyed "Zoom" plus its percent. It is checked only
			// in Scale mode at exactly percent/100; for example, "Zoom150" is checked at scale
			// 1.5.
			foreach (int zoom in standardZooms)
			{
				Actions["Zoom" + zoom.ToString()].Checked = enabled && Zoom.Scale == zoom / 100f && Zoom.Mode == ZoomMode.Scale;
			}
			
			metricUnitContextMenuStrip.Enabled = enabled;
			Action unitAction;
			// Unit actions are keyed "Unit" plus the unit name and carry their Unit in Tag. The
			// one equal to the document's metric unit gets checked.
			foreach (Unit unit in standardUnits)
			{
				unitAction = Actions["Unit" + unit.Name];
				unitAction.Checked = enabled && Document.MetricUnit == (Unit)unitAction.Tag;
			}
			
			wholePageAction.Checked = enabled && ViewController.Zoom.Mode == ZoomMode.WholePage;
			pageWidthAction.Checked = enabled && ViewController.Zoom.Mode == ZoomMode.PageWidth;
			actualSizeAction.Checked = enabled && ViewController.Zoom.Scale == 1d && ViewController.Zoom.Mode == ZoomMode.Scale;

			showRulersAction.Checked = enabled && ShowRulers;
			fitToContainerBoundsAction.Checked = enabled && FitToContainerBounds;

			// Select uses an exact type comparison, so a subclass of SelectMouseMode does not
			// check Select. The other modes use "is", so derived modes match their base action.
			selectModeAction.Checked = MouseMode.GetType() == typeof(SelectMouseMode) && enabled;
			panModeAction.Checked = MouseMode is PanMouseMode && enabled;
			zoomInModeAction.Checked = MouseMode is ZoomInMouseMode && enabled;
			zoomOutModeAction.Checked = MouseMode is ZoomOutMouseMode && enabled;
			windowZoomModeAction.Checked = MouseMode is WindowZoomMouseMode && enabled;
			dynamicZoomModeAction.Checked = MouseMode is DynamicZoomMouseMode && enabled;

			showGridAction.Checked = enabled && Document.ShowGrid;
			showObjectBoundsAction.Checked = enabled && Document.ShowObjectBounds;
			snapToGridAction.Checked = enabled && Document.SnapToGrid;
			layoutBandsAction.Checked = enabled && autoLayoutBands;

			// The final Checked state of show-object-bounds comes from the DesignerViewController
			// and replaces the document-based value set above. It is false for any other
			// controller, whatever enabled is.
			if (ViewController is DesignerViewController)
			{
				showObjectBoundsAction.Checked = (ViewController as DesignerViewController).ShowObjectBounds;
			}
			else
			{
				showObjectBoundsAction.Checked = false;
			}
		}

		/// <summary>
		/// Builds a composite command through assignerService that sets Margins on CurrentPage,
		/// using a merge delegate that keeps the new value as is. The command goes into the history
		/// as one step, then the view and tools are refreshed.
		/// </summary>
		internal void SetPageMargins(Margins margins)
		{
			GarteTo.Framework.Model.CommandsModel.CompositeCommand cmd = new GarteTo.Framework.Model.CommandsModel.CompositeCommand();
			assignerService.SetPropertyValue(
				"Margins", typeof(Margins), 
				delegate(object oldO, object newO) { return newO; } , 
				this, margins, CurrentPage, cmd);
			AddCommand(cmd);
			UpdateView();
			UpdateTools();
		}
		#endregion

		#region actions events

		private void CopyPageEvent(object sender, EventArgs e)
		{
			CopyPage();
		}

		private void SelectModeEvent(object sender, EventArgs e)
		{
			MouseMode = DesignerMouseMode.Select;
		}

		/// <summary>
		/// The mode handlers toggle: choosing the mode that is already active returns to Select,
		/// otherwise the chosen mode is switched on.
		/// </summary>
		private void PanModeEvent(object sender, EventArgs e)
		{
			if (DesignerMouseMode.Pan.Equals(MouseMode))
			{
				MouseMode = DesignerMouseMode.Select;
			}
			else
			{
				MouseMode = DesignerMouseMode.Pan;
			}
		}

		private void ZoomInModeEvent(object sender, EventArgs e)
		{
			if (DesignerMouseMode.ZoomIn.Equals(MouseMode))
			{
				MouseMode = DesignerMouseMode.Select;
			}
			else
			{
				MouseMode = DesignerMouseMode.ZoomIn;
			}
		}

		private void ZoomOutModeEvent(object sender, EventArgs e)
		{
			if (DesignerMouseMode.ZoomOut.Equals(MouseMode))
			{
				MouseMode = DesignerMouseMode.Select;
			}
			else
			{
				MouseMode = DesignerMouseMode.ZoomOut;
			}
		}

		private void WindowZoomModeEvent(object sender, EventArgs e)
		{
			if (DesignerMouseMode.WindowZoom.Equals(MouseMode))
			{
				MouseMode = DesignerMouseMode.Select;
			}
			else
			{
				MouseMode = DesignerMouseMode.WindowZoom;
			}
		}

		private void DynamicZoomModeEvent(object sender, EventArgs e)
		{
			if (DesignerMouseMode.DynamicZoom.Equals(MouseMode))
			{
				MouseMode = DesignerMouseMode.Select;
			}
			else
			{
				MouseMode = DesignerMouseMode.DynamicZoom;
			}
		}

		/// <summary>
		/// Checked is set on the sender straight away rather than waiting for UpdateActions, so the
		/// sender must be an Action or the cast throws.
		/// </summary>
		private void ShowRulersActionEvent(object sender, EventArgs e)
		{
			ShowRulers = !ShowRulers;
			((Action)sender).Checked = ShowRulers;
		}

		private void FitToContainerBoundsActionEvent(object sender, EventArgs e)
		{
			FitToContainerBounds = !FitToContainerBounds;
			((Action)sender).Checked = FitToContainerBounds;
		}

		private void ShowAlignFormActionEvent(object sender, EventArgs e)
		{
			ShowAlignForm();
		}

		private void SelectLanguageEvent(object sender, EventArgs e)
		{
			SelectLanguage();
		}

		private void ShowObjectBoundsEvent(object sender, EventArgs e)
		{
			if (Document != null)
			{
				// The flag is flipped first, so the command receives the current value as the new
				// value and its negation as the old one, the same new-then-old order used in
				// ObjectPropertyChanged.
				Document.ShowObjectBounds = !Document.ShowObjectBounds;
				AddCommand(new GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand(Document, "ShowObjectBounds", Document.ShowObjectBounds, !Document.ShowObjectBounds));
				UpdateView();
			}
		}

		private void ShowControlImagesEvent(object sender, EventArgs e)
		{
			// ShowControlImages exists only on DesignerViewController. With any other controller
			// the action does nothing.
			if (viewController is DesignerViewController)
			{
				(viewController as DesignerViewController).ShowControlImages = !(viewController as DesignerViewController).ShowControlImages;
				((Action)sender).Checked = (viewController as DesignerViewController).ShowControlImages;
				UpdateView();
			}
		}

		private void PageWidthEvent(object sender, EventArgs e)
		{
			ViewController.Zoom = new Zoom(ZoomMode.PageWidth);
		}

		private void WholePageEvent(object sender, EventArgs e)
		{
			ViewController.Zoom = new Zoom(ZoomMode.WholePage);
		}

		private void ActualSizeEvent(object sender, EventArgs e)
		{
			// A scale of 1.0 is 100 percent, which is what UpdateActions checks for
			// actualSizeAction.
			ViewController.Zoom = new Zoom(1.0);
		}

		private void PreviewEvent(object sender, EventArgs e)
		{
			Preview();
		}

		internal void CheckScriptEvent(object sender, EventArgs e)
		{
			// Nothing is shown here when CheckScript returns false; the success message only
			// appears for a correct script.
			if (CheckScript())
			{
				string msg = Language.CurrentLanguage.GetString("Reporting.CommonScripts", "ScriptIsCorrect", "Script is correct");
				FrameworkFormFactory.Factory.ShowMessage(msg, productName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void CustomZoomEvent(object sender, EventArgs e)
		{
			ShowCustomZoomDialog();
		}

		private void ZoomEvent(object sender, EventArgs e)
		{
			// Tag holds the percent as a boxed int. For example, Tag 200 gives a scale of 2.0, and
			// any other Tag type makes the cast throw.
			double zoom = ((int) ((Action) sender).Tag)/100f;
			ViewController.Zoom = new Zoom(zoom);
		}

		private void UnitEvent(object sender, EventArgs e)
		{
			if (Document != null)
			{
				Unit newUnit = (Unit)((Action)sender).Tag;
				Unit oldUnit = Document.MetricUnit;
				// The change is routed through ObjectPropertyChanged so it is recorded as an
				// undoable command with dependency validation. Picking the current unit does
				// nothing.
				if (newUnit != oldUnit)
				{
					Document.MetricUnit = newUnit;
					((IReportDesignerService)this).ObjectPropertyChanged(Document, "MetricUnit", oldUnit, newUnit);
					UpdateView();
					UpdateTools();
				}
			}
		}

		private void DocumentPropertiesEvent(object sender, EventArgs e)
		{
			Selection.SelectedObject = Document;
			// Marks the selection as changed so the tools refresh for the document that is now
			// selected.
			toolsArgs.SelectionChange = true;
			UpdateView();
		}

		private void PagePropertiesEvent(object sender, EventArgs e)
		{
			// Selects the page the view controller is showing, guarded against a document that has
			// no pages.
			if (Document != null && Document.Pages != null && Document.Pages.Count > 0)
			{
				Selection.Select(Document.Pages[ViewController.PageNumber]);
			}
			UpdateView();
		}

		private void NewDocumentEvent(object sender, EventArgs e)
		{
			NewDocument();
		}

		private void OpenEvent(object sender, EventArgs e)
		{
			OpenTemplate();
		}

		private void SaveEvent(object sender, EventArgs e)
		{
			SaveDocument();
		}

		private void SaveAsEvent(object sender, EventArgs e)
		{
			SaveDocumentAs();
		}

		private void UndoEvent(object sender, EventArgs e)
		{
			Undo();
		}

		private void RedoEvent(object sender, EventArgs e)
		{
			Redo();
		}

		private void AddPageEvent(object sender, EventArgs e)
		{
			AddPage();
		}

		private void DeletePageEvent(object sender, EventArgs e)
		{
			DeletePage();
		}

		private void DeleteObjectsEvent(object sender, EventArgs e)
		{
			DeleteSelectedObjects();
		}

		private void CutObjectsEvent(object sender, EventArgs e)
		{
			CutToClipboard();
		}

		private void CopyObjectsEvent(object sender, EventArgs e)
		{
			CopyToClipboard();
		}

		private void PasteObjectsEvent(object sender, EventArgs e)
		{
			System.Collections.Generic.List<GarteTo.Framework.Model.CommandsModel.Command> compositeCommands = new System.Collections.Generic.List<GarteTo.Framework.Model.CommandsModel.Command>();
			// All commands created by the paste are collected in one list and added as a single
			// composite, so one undo reverses the whole paste.
			PasteFromClipboard(GetSelectContainer() as Reporting.DOM.IContainerControl, -1, compositeCommands);
			this.AddCompositeCommand(compositeCommands);
		}

		private void SendToBackEvent(object sender, EventArgs e)
		{
			SendSelectionToBack();
		}

		private void BringToFrontEvent(object sender, EventArgs e)
		{
			BringSelectionToFront();
		}

		private void MoveBackEvent(object sender, EventArgs e)
		{
			MoveSelectionBack();
		}

		private void MoveForwardEvent(object sender, EventArgs e)
		{
			MoveSelectionForward();
		}

		private void ShowGridEvent(object sender, EventArgs e)
		{
			if (Document != null)
			{
				Document.ShowGrid = !Document.ShowGrid;
				AddCommand(new GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand(Document, "ShowGrid", Document.ShowGrid, !Document.ShowGrid));
				UpdateView();
			}
		}

		private void SnapToGridEvent(object sender, EventArgs e)
		{
			// Unlike ShowGrid, there is no null check here; UpdateActions disables this action
			// when there is no document.
			Document.SnapToGrid = !Document.SnapToGrid;
			AddCommand(new GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand(Document, "SnapToGrid", Document.SnapToGrid, !Document.SnapToGrid));
			UpdateView();
		}

		private void LayoutBandsEvent(object sender, EventArgs e)
		{
			try
			{
				// The toggle and the relayout run between BeginCommand and EndCommand. The
				// AutoLayoutBands change is recorded only when the layout produced commands in
				// compositeCommnad.
				BeginCommand();
				autoLayoutBands = !autoLayoutBands;
				LayoutBands();
				if (compositeCommnad.Commands.Count > 0)
				{
					AddCommand(new GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand(this, "AutoLayoutBands", autoLayoutBands, !autoLayoutBands));
				}
				EndCommand();
				UpdateView();
			}
			catch (Exception ex)
			{
				// On failure the stack trace is shown to the user and the exception is rethrown.
				string str = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "PleaseSendScreenShoot", "Please do the screenshot and send it me!");
				GarteTo.Framework.Windows.Forms.FrameworkFormFactory.Factory.ShowMessage
					(ex.StackTrace, str);
				throw ex;
			}
		}

		private void DataSourcesEvent(object sender, EventArgs e)
		{
			ShowDataSourcesEditor();
		}


		#endregion

		#region IServiceProvider Members

		/// <summary>
		/// The designer itself serves as both IReportDesignerService and IMeasureUnitService; every
		/// other service type gets null.
		/// </summary>
		object IServiceProvider.GetService(Type serviceType)
		{
			if (serviceType == typeof(IReportDesignerService) ||
				serviceType == typeof(IMeasureUnitService))
			{
				return this;
			}
			return null;
		}

		#endregion

		#region IReportDesignerService Members

		Components.IEditableTemplateSource IReportDesignerService.ReportSource
		{
			get { return reportSlot; }
		}

		void IReportDesignerService.ObjectBindingChanged(object component, string name, string oldValue, string newValue)
		{
			// Binding changes pile up in propsUpdate, which is created lazily. A component that is
			// not a ReportControl gives a null rc.
			if (propsUpdate == null)
			{
				propsUpdate = new GarteTo.Framework.Model.CommandsModel.CompositeCommand();
			}
			Reporting.DOM.ReportControl rc = component as Reporting.DOM.ReportControl;
			propsUpdate.Commands.Add(new GarteTo.Reporting.CommandModel.BindingChangedCommand(rc, name, oldValue, newValue));
			UpdateView();
		}

		/// <summary>
		/// Reads every dependent property before validation, lets the component validate (which may
		/// change them), then records one ChangePropertyCommand per dependent property with its new
		/// and old values. Example: dependencies Width and Height produce two commands. Properties
		/// are found by reflection by name, so a name with no public property throws.
		/// </summary>
		public void ValidateDependencyProperties(object component, string name,
			GarteTo.Framework.Model.CommandsModel.CompositeCommand propsUpdate)
		{
			Reporting.DOM.IDepencyProperties deppend = component as Reporting.DOM.IDepencyProperties;
			if (deppend != null)
			{
				string[] deppProps = deppend.GetDependencyProperties(name);
				if (deppProps != null)
				{
					object[] oldVals = new object[deppProps.Length];
					for (int i = 0; i < deppProps.Length; i++)
					{
						oldVals[i] = component.GetType().GetProperty(deppProps[i]).GetValue(component, null);
					}
					// An empty dependency list skips validation and adds no commands.
					if (deppProps.Length > 0)
					{
						deppend.ValidateDependencyProperties(name);
					}
					int idx = 0;
					foreach (string deppProp in deppProps)
					{
						Type t = component.GetType();
						System.Reflection.PropertyInfo pi = t.GetProperty(deppProp);
						// The values are read before and after validation, so the side effect on
						// each dependent property is recorded with new and old values.
						object val = oldVals[idx++];
						object newVal = pi.GetValue(component, null);
						propsUpdate.Commands.Add(new GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand(
							component, deppProp, newVal, val));
					}
				}
			}			
		}

		/// <summary>
		/// The whole change runs between BeginCommand and EndCommand. EndCommand sits in finally,
		/// so it runs even when a follow-up throws, while UpdateView runs only on success.
		/// </summary>
		void IReportDesignerService.ObjectPropertyChanged(object component, string name, object oldValue, object newValue)
		{
			BeginCommand();
			try
			{
				bool update = true;
				if (component is Reporting.DOM.ReportComponent && name == "Name")
				{
					Reporting.DOM.ReportComponent rc = component as Reporting.DOM.ReportComponent;
					string newName = (string)newValue;
					// The old name is restored before the checks, so a name that fails either
					// check leaves the component unchanged and records no command.
					rc.Name = (string)oldValue;
					if (CheckName((string)newValue))
					{
						if (CheckExistName(newName))
						{
							rc.Name = newName;
						}
						else
						{
							string msg = Language.CurrentLanguage.GetString(
								"Reporting.Designer.ReportDesigner", "NameAlreadyExists", "Name \"{0}\" already exists.");
							msg = string.Format(msg, newName);
							FrameworkFormFactory.Factory.ShowMessage(msg, productName, MessageBoxButtons.OK, MessageBoxIcon.Error);
							update = false;
						}
					}
					else
					{
						string msg = Language.CurrentLanguage.GetString(
							"Reporting.Designer.ReportDesigner", "NameIsBadName", "Name \"{0}\" is bad name.");
						msg = string.Format(msg, newName);
						FrameworkFormFactory.Factory.ShowMessage(msg, productName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						update = false;
					}
				}
				if (update)
				{
					if (propsUpdate == null)
					{
						propsUpdate = new GarteTo.Framework.Model.CommandsModel.CompositeCommand();
					}
					// Commands for dependent properties are added ahead of the command for the
					// property itself.
					ValidateDependencyProperties(component, name, propsUpdate);
					propsUpdate.Commands.Add(new GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand(component, name, newValue, oldValue));
				}
				// These follow-ups run for GridStep and MasterReport even when update is false.
				if (component is Reporting.DOM.Document && name == "GridStep")
				{
					LayoutBands();
				}
				if (component is Reporting.DOM.Document && name == "MasterReport")
				{
					ResolveMasterReport();
				}
			}
			finally
			{
				 EndCommand();
			}
			UpdateView();
		}

		void IReportDesignerService.AddCommand(GarteTo.Framework.Model.CommandsModel.Command command)
		{
			if (propsUpdate == null)
			{
				propsUpdate = new GarteTo.Framework.Model.CommandsModel.CompositeCommand();
			}
			// Commands added through the service interface join propsUpdate, created lazily,
			// alongside the property and binding changes.
			propsUpdate.Commands.Add(command);
			UpdateView();
		}

        public void InsertControl(Type type)
		{
			if (!type.IsSubclassOf(typeof(Reporting.DOM.ReportControl)))
			{
				throw ExceptionBuilder.TypeMustBeDerrivedFrom(
					typeof(Reporting.DOM.ReportControl).Name);
			}
			// PrevMouseMode is saved only when leaving a non-add mode, so repeated inserts keep
			// the first mode. Example: Select, then insert A, then insert B still leaves
			// PrevMouseMode as Select.
			if (!(MouseMode is AddMouseMode))
			{
				PrevMouseMode = MouseMode;
			}
			MouseMode = new AddMouseMode(type);
		}

        /// <summary>
        /// Works like InsertControl but without the ReportControl type check; the shape is passed
        /// on to the AddMouseMode.
        /// </summary>
        public void InsertShape(Type type, ShapeBase typeShape)
		{
			if (!(MouseMode is AddMouseMode))
			{
				PrevMouseMode = MouseMode;
			}
            MouseMode = new AddMouseMode(type, typeShape);            
		}

		#endregion

	}
}
