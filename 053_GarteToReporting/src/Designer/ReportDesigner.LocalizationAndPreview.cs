/*
 * Sets the designer's localized action labels, opens the align and language dialogs, attaches
 * documents, and checks or previews report scripts. Script checking goes through
 * GenerateTemplateScript, which generates and compiles the script for a template. It then follows
 * every SubReport control and the master report, and keeps a list of processed template names so
 * that each template is compiled once even when templates refer to each other. Preview calls
 * CheckScript first, then loads the current Document into a fresh InlineReportSlot under a new
 * ReportManager and prepares it. Both paths store any ScriptException's CompilerResults in
 * compilerResults, set toolsArgs.UpdateErrorList and call UpdateView, so the error list shows the
 * latest outcome.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Rendering;
using GarteTo.Framework;
using GarteTo.Reporting.Designer.Actions;
using ComponentFactory.Krypton.Toolkit;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.CodeDom.Compiler;
using System.Resources;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.View;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Logging;
using GarteTo.Framework.Windows.Forms;
using ContainerControl = GarteTo.Reporting.DOM.ContainerControl;
#region using GarteTo.Reporting.*; directives

using GarteTo.Reporting.Properties;
using GarteTo.Reporting.Licensing;

#endregion

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// Provides a designer for reports.
	/// </summary>
	public partial class ReportDesigner : UserControl, IReportDesignerService, IServiceProvider, IMeasureUnitService, ILocalize, IUniqueNameService
	{
		#region others members

		/// <summary>
		/// Localizes the actions.
		/// </summary>
		private void LocalizeActions()
		{
			// Each action gets its Text and ToolTip from the "Reporting.Designer.ReportDesigner"
			// section of the current language, under the keys "<ActionName>.ActionText" and
			// "<ActionName>.ActionToolTip". The third argument is the English fallback used when
			// the language has no entry, so the designer still shows readable labels with no
			// localization file loaded.
			actions["SelectMode"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "SelectMode.ActionText", "&Select");
			actions["SelectMode"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "SelectMode.ActionToolTip", "Select mode");
			actions["PanMode"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "PanMode.ActionText", "&Pan");
			actions["PanMode"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "PanMode.ActionToolTip", "Pan mode");
			actions["ZoomInMode"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ZoomInMode.ActionText", "Zoom &In");
			actions["ZoomInMode"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ZoomInMode.ActionToolTip", "ZoomIn");
			actions["ZoomOutMode"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ZoomOutMode.ActionText", "Zoom &Out");
			actions["ZoomOutMode"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ZoomOutMode.ActionToolTip", "ZoomOut");
			actions["WindowZoomMode"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "WindowZoomMode.ActionText", "Zoom to &Rectangle");
			actions["WindowZoomMode"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "WindowZoomMode.ActionToolTip", "Zoom to rectangle");
			actions["DynamicZoomMode"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "DynamicZoomMode.ActionText", "&Dynamic Zoom");
			actions["DynamicZoomMode"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "DynamicZoomMode.ActionToolTip", "Dynamic zoom mode");
			actions["DocumentProperties"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "DocumentProperties.ActionText", "D&ocument Properties");
			actions["DocumentProperties"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "DocumentProperties.ActionToolTip", "Show template properties");
			actions["PageProperties"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "PageProperties.ActionText", "&Page Properies");
			actions["PageProperties"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "PageProperties.ActionToolTip", "Show page properies");
			actions["Open"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Open.ActionText", "&Open");
			actions["Open"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Open.ActionToolTip", "Open");
			actions["Save"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Save.ActionText", "&Save");
			actions["Save"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Save.ActionToolTip", "Save");
			actions["SaveAs"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "SaveAs.ActionText", "S&ave As...");
			actions["SaveAs"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "SaveAs.ActionToolTip", "Save template as...");
			actions["Undo"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Undo.ActionText", "&Undo");
			actions["Undo"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Undo.ActionToolTip", "Undo");
			actions["Redo"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Redo.ActionText", "&Redo");
			actions["Redo"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Redo.ActionToolTip", "Redo");
			actions["NewDocument"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "NewDocument.ActionText", "&New");
			actions["NewDocument"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "NewDocument.ActionToolTip", "New document");
			actions["AddPage"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "AddPage.ActionText", "&Add Page");
			actions["AddPage"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "AddPage.ActionToolTip", "Add new page");
			actions["DeletePage"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "DeletePage.ActionText", "&Delete Page");
			actions["DeletePage"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "DeletePage.ActionToolTip", "Delete current page");
			// The "&" in a fallback text marks the mnemonic letter in menus, so the CopyPage text
			// has no access key unless a localization file adds one.
			actions["CopyPage"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "CopyPage.ActionText", "Copy Page");
			actions["CopyPage"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "CopyPage.ActionToolTip", "Copy current page");
			actions["DeleteObjects"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "DeleteObjects.ActionText", "&Delete Objects");
			actions["DeleteObjects"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "DeleteObjects.ActionToolTip", "Delete selected objects");
			actions["CutObjects"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "CutObjects.ActionText", "Cu&t Objects");
			actions["CutObjects"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "CutObjects.ActionToolTip", "Cut selected objects to clipboard");
			actions["CopyObjects"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "CopyObjects.ActionText", "&Copy Objects");
			actions["CopyObjects"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "CopyObjects.ActionToolTip", "Copy selected objects to clipboard");
			actions["PasteObjects"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "PasteObjects.ActionText", "&Paste Objects");
			actions["PasteObjects"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "PasteObjects.ActionToolTip", "Paste objects from clipboard");
			actions["SendToBack"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "SendToBack.ActionText", "Send to B&ack");
			actions["SendToBack"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "SendToBack.ActionToolTip", "Send selected objects to back");
			actions["BringToFront"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "BringToFront.ActionText", "Bring to F&ront");
			actions["BringToFront"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "BringToFront.ActionToolTip", "Bring selected objects to front");
			actions["MoveBack"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "MoveBack.ActionText", "Move &Back");
			actions["MoveBack"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "MoveBack.ActionToolTip", "Move selected objects to back");
			actions["MoveForward"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "MoveForward.ActionText", "Move &Forward");
			actions["MoveForward"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "MoveForward.ActionToolTip", "Move selected objects to forward");
			actions["ShowGrid"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ShowGrid.ActionText", "Show &Grid");
			actions["ShowGrid"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ShowGrid.ActionToolTip", "Show grid");
			actions["SnapToGrid"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "SnapToGrid.ActionText", "S&nap to Grid");
			actions["SnapToGrid"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "SnapToGrid.ActionToolTip", "Snap to grid");
			actions["LayoutBands"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "LayoutBands.ActionText", "&Layout Bands");
			actions["LayoutBands"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "LayoutBands.ActionToolTip", "Layout bands");
			actions["DataSources"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "DataSources.ActionText", "Data sources");
			actions["DataSources"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "DataSources.ActionToolTip", "Data sources");
			actions["Preview"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Preview.ActionText", "Pre&view Report");
			actions["Preview"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Preview.ActionToolTip", "Preview report");
			actions["CheckScript"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "CheckScript.ActionText", "&Check Script");
			actions["CheckScript"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "CheckScript.ActionToolTip", "Check script");
			actions["ShowObjectBounds"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ShowObjectBounds.ActionText", "Show Object &Bounds");
			actions["ShowObjectBounds"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ShowObjectBounds.ActionToolTip", "Show bounds of objects");
			actions["ShowAlignForm"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ShowAlignForm.ActionText", "&Align");
			actions["ShowAlignForm"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ShowAlignForm.ActionToolTip", "Align objects");
			actions["ShowRulers"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ShowRulers.ActionText", "Show R&ulers");
			actions["ShowRulers"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ShowRulers.ActionToolTip", "Show rulers");
			actions["WholePage"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "WholePage.ActionText", "W&hole Page");
			actions["WholePage"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "WholePage.ActionToolTip", "Fit to whole page");
			actions["PageWidth"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "PageWidth.ActionText", "Page &Width");
			actions["PageWidth"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "PageWidth.ActionToolTip", "Fit to page width");
			actions["ActualSize"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ActualSize.ActionText", "&Actual Size");
			actions["ActualSize"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ActualSize.ActionToolTip", "Actual size");
			actions["About"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "About.ActionText", "About");
			actions["About"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "About.ActionToolTip", "About");
			// The fixed zoom presets use their percentage as both text and tooltip, so they look
			// the same in every language unless a localization file overrides them.
			actions["Zoom25"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom25.ActionText", "25%");
			actions["Zoom25"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom25.ActionToolTip", "25%");
			actions["Zoom50"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom50.ActionText", "50%");
			actions["Zoom50"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom50.ActionToolTip", "50%");
			actions["Zoom75"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom75.ActionText", "75%");
			actions["Zoom75"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom75.ActionToolTip", "75%");
			actions["Zoom100"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom100.ActionText", "100%");
			actions["Zoom100"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom100.ActionToolTip", "100%");
			actions["Zoom125"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom125.ActionText", "125%");
			actions["Zoom125"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom125.ActionToolTip", "125%");
			actions["Zoom150"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom150.ActionText", "150%");
			actions["Zoom150"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom150.ActionToolTip", "150%");
			actions["Zoom200"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom200.ActionText", "200%");
			actions["Zoom200"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom200.ActionToolTip", "200%");
			actions["Zoom300"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom300.ActionText", "300%");
			actions["Zoom300"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom300.ActionToolTip", "300%");
			actions["Zoom500"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom500.ActionText", "500%");
			actions["Zoom500"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "Zoom500.ActionToolTip", "500%");
			actions["CustomZoom"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "CustomZoom.ActionText", "&Custom Zoom");
			actions["CustomZoom"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "CustomZoom.ActionToolTip", "Custom zoom");
			actions["SelectLanguage"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "SelectLanguage.ActionText", "Select &Language");
			actions["SelectLanguage"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "SelectLanguage.ActionToolTip", "Select language ");
			// TableWizard and ShowControlImages use the key suffixes ".Text" and ".ToolTip"
			// instead of ".ActionText" and ".ActionToolTip", so localization files must use those
			// exact keys for these two actions.
			actions["TableWizard"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "TableWizard.Text", "Table");
			actions["TableWizard"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "TableWizard.ToolTip", "Insert table into document.");
			actions["ShowControlImages"].Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ShowControlImages.Text", "Show Control Images");
			actions["ShowControlImages"].ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ShowControlImages.Text", "Show Control Images");
			// The actions created per report item are localized after the fixed designer actions,
			// so one call to LocalizeActions refreshes every label the designer owns.
			LocalizeReportControlActions();
		}

		/// <summary>
		/// Localizes the report control actions.
		/// </summary>
		private void LocalizeReportControlActions()
		{
			// Each entry in actionByItem localizes itself through its own Localize method; the
			// loop only reads the dictionary and does not add or remove keys while iterating.
			foreach (string str in actionByItem.Keys)
			{
				actionByItem[str].Localize();
			}
		}

		/// <summary>
		/// Shows the align form.
		/// </summary>
		private void ShowAlignForm()
		{
			// The align form is created once, on first request, and then reused. Later calls only
			// show it again, so its position and state last for the life of the designer.
			if (alignForm == null)
			{
				alignForm = ReportingFormFactory.Factory.CreateAlignForm(this);
				// Setting the owner to the hosting form keeps the tool window above that form and
				// ties it to the form's lifetime.
				alignForm.Owner = ParentForm;
				// The form is added to the designer's tools list only in this creation branch, so
				// repeated calls never register it twice.
				this.tools.Add((IDesignerTool)alignForm);
			}
			// Show is skipped when the form is already visible, and BringToFront then raises it
			// above other windows in either case.
			if (!alignForm.Visible)
			{
				alignForm.Show();
			}
			alignForm.BringToFront();
		}

		/// <summary>
		/// Shows the dialogist for selectting language.
		/// </summary>
		private void SelectLanguage()
		{
			// The using block disposes the dialog on every path, including when the user cancels
			// or the file cannot be read.
			using (ISelectLanguageForm form = FrameworkFormFactory.Factory.CreateSelectLanguageForm())
			{
				// Nothing changes unless the dialog returns OK, so cancelling keeps the current
				// language as it is.
				if (form.ShowDialog(ParentForm) == DialogResult.OK)
				{
					try
					{
						// A new Language holding only the chosen file is built first.
						// Language.CurrentLanguage is replaced only after file.Read succeeds, so a
						// file that fails to read leaves the previous language active.
						Language language = new Language();
						LocalizationFile file = new LocalizationFile();
						file.Read(form.LocalizationFile);
						language.AddLocalizationFile(file);
						Language.CurrentLanguage = language;
					}
					catch (Exception ex)
					{
						// Any failure reading or applying the file is shown to the user in an
						// error box titled with productName; it is not rethrown.
						FrameworkFormFactory.Factory.ShowMessage(ex.Message, productName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
		}

		/// <summary>
		/// Attach a document.
		/// </summary>
		/// <param name="fileName">A path to the document.</param>
		/// <param name="document">An attaching document.</param>
		public void AttachDocument(string fileName, Document document)
		{
			// This overload records the file path that the document came from. Unlike the slot
			// overload, it does not change reportSlot, newFile or saveRequired.
			docFileName = fileName;
			this.Document = document;
		}

		/// <summary>
		/// Attach a document.
		/// </summary>
		/// <param name="slot">An report slot.</param>
		/// <param name="document">An attaching document.</param>
		public void AttachDocument(IEditableTemplateSource slot, Document document)
		{
			// The template source is stored so that later script generation and preview can use
			// its ReportScriptType and ExceptionMode.
			this.reportSlot = slot;
			this.Document = document;
			// The flags are reset after the Document setter runs, so the attached document counts
			// as not new and not needing a save, whatever values the setter leaves in them.
			this.newFile = false;
			this.saveRequired = false;
		}

		/// <summary>
		/// Prepares data source.
		/// </summary>
		private ObjectPointerCollection DataSources
		{
			get
			{
				// A new collection is built on every read, so callers always get a snapshot of the
				// names the manager knows at that moment. When DataSourceManager is null the
				// collection is empty instead of null.
				ObjectPointerCollection sources = new ObjectPointerCollection();
				if (DataSourceManager != null)
				{
					// Each known name is paired with the object that DataSourceManager returns for
					// it, so names are added in the order GetKnownDataSourceNames gives them.
					foreach (string nm in DataSourceManager.GetKnownDataSourceNames())
						sources.Add(nm, DataSourceManager.GetDataSource(nm));
				}
				return sources;
			}
		}

		/// <summary>
		/// Preparing preview.
		/// </summary>
		private void Preview()
		{
			// CheckScript compiles the document, its subreports and its master report, and shows
			// its own message on failure, so Preview just stops without preparing anything.
			if (!CheckScript())
				return;

			// Clearing earlier compiler results means a preview that succeeds leaves the error
			// list empty.
			compilerResults = null;
			ReportManager manager = new ReportManager();
			// The manager and the preview slot take the script base type and exception mode from
			// the attached template source when there is one; otherwise they keep their own
			// defaults.
			if (reportSlot != null)
				manager.ReportScriptType = reportSlot.ReportScriptType;

			// The preview runs on a separate in-memory slot filled from the current Document, so
			// the designer's document and its attached slot are not used as the running report.
			InlineReportSlot slot = new InlineReportSlot();
			manager.Reports.Add(slot);
			// DataSources is a fresh snapshot of the data source manager, so the preview sees the
			// data sources registered at the moment it starts.
			manager.DataSources = DataSources;
			// The document is saved into the slot before Prepare, so the preview renders exactly
			// what is in the designer at this point, including unsaved edits.
			slot.SaveReport(this.Document);
			manager.OwnerForm = ParentForm;
			// The subreport, subreport-source and data-source resolvers are attached before
			// Prepare so that the manager can reach this designer's handlers while the report is
			// being built.
			manager.ResolveSubReport += new ResolveSubReportEventHandler(manager_ResolveSubReport);
			manager.ResolveSubReportSource += new ResolveSubReportSourceEventHandler(manager_ResolveSubReportSource);
			manager.ResolveDataSource += new ResolveDataSourceEventHandler(manager_ResolveDataSource);

			// Render completion, hyperlink clicks and report parameter requests from the preview
			// slot are routed back to this designer's handlers.
			slot.RenderCompleted += new EventHandler(slot_RenderCompleted);
			if (reportSlot != null)
				slot.ExceptionMode = reportSlot.ExceptionMode;
			slot.HyperlinkClick += new HyperlinkEventHandler(slot_HyperlinkClick);
			slot.GetReportParameter += new GetReportParameterEventHandler(slot_GetReportParameter);

			try
			{
				// Preparing the slot runs the report. A ScriptException keeps its compiler results
				// for the error list, and any other exception clears them, so the error list never
				// shows results from an earlier run.
				slot.Prepare();
			}
			catch (ScriptException e)
			{
				// Script failures are written to the debug log in full, while the user sees only
				// the short localized "Errors in script" warning.
				Logger.WriteDebug("Error compiling scripts " + e.ToString());
				compilerResults = e.CompilerResults;
				string message = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ErrorsInScript", "Errors in script");
				FrameworkFormFactory.Factory.ShowMessage(message, productName,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			catch(Exception e)
			{
				// Failures other than script errors show the exception message in an error box and
				// leave compilerResults empty.
				Logger.WriteDebug("Error preparing slot " + e.ToString());
				compilerResults = null;
				FrameworkFormFactory.Factory.ShowMessage(e.Message, productName,
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			// The error list is refreshed on every path out of the try block, whether the preview
			// succeeded or failed.
			toolsArgs.UpdateErrorList = true;
			UpdateView();
		}

		/// <summary>
		/// Compiles the sub reports.
		/// </summary>
		/// <param name="template">The template.</param>
		/// <param name="processedTemlates">List of owner templates.</param>
		private void CompileSubReports(Document template, List<string> processedTemlates)
		{
			// Each page is passed to the ContainerControl overload, which searches that page's
			// whole control tree for subreports.
			foreach (Page pg in template.Pages)
			{
				CompileSubReports(pg, processedTemlates);
			}
		}

		/// <summary>
		/// Compiles the sub reports.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="processedTemlates">List of owner templates.</param>
		private void CompileSubReports(ContainerControl control, List<string> processedTemlates)
		{
			// A SubReport container has its referenced template looked up by TemplateName. It is
			// then compiled before its own child controls are searched.
			if ((control as ContainerControl) is SubReport)
			{
				Document template = SubReportsResolver.GetSubReportTemplate(((control as ContainerControl) as SubReport).TemplateName);
				if (template == null)
				{
					// A subreport whose template cannot be resolved stops the whole check with an
					// exception, which CheckScript or Preview reports to the user.
					throw ReportingExceptionBuilder.SubreportIsNull(control);
				}
				// The subreport template is compiled under its own Name, with the shared processed
				// list, so a template used by several subreports, or that refers back to an owner,
				// is compiled only once.
				this.GenerateTemplateScript(template, template.Name, processedTemlates);
			}
			// Only child controls that are containers are searched further, because only
			// containers can hold SubReport controls.
			foreach (ReportControl reportCtrl in control.Controls)
			{
				if (reportCtrl is ContainerControl)
				{
					CompileSubReports(reportCtrl as ContainerControl, processedTemlates);
				}
			}
		}

		/// <summary>
		/// Generates the template script.
		/// </summary>
		/// <param name="template">The template.</param>
		/// <param name="templateName">Name of the template.</param>
		private void GenerateTemplateScript(Document template, string templateName)
		{
			// The public entry point starts with an empty list, so every call to CheckScript
			// compiles the whole set of templates again.
			List<string> processedTemlates = new List<string>();
			GenerateTemplateScript(template, templateName, processedTemlates);
		}

		/// <summary>
		/// Generates the template script.
		/// </summary>
		/// <param name="template">The template.</param>
		/// <param name="templateName">Name of the template.</param>
		/// <param name="processedTemlates">List of owner templates.</param> 
		private void GenerateTemplateScript(Document template, string templateName, List<string> processedTemlates)
		{
			// A template already in the list is skipped. This stops endless recursion when a
			// subreport or master report refers back to a template being compiled. For example, A
			// uses B and B uses A, so compiling B finds A already listed and returns.
			if (processedTemlates.Contains(templateName))
				return;

			// The name is added before anything is compiled, so a cycle that leads back here
			// during the nested calls below already finds it in the list.
			processedTemlates.Add(templateName);
			ScriptGenerator generator = new ScriptGenerator(template, templateName);
			// The generator takes the template source's script base type when one is attached;
			// otherwise it keeps its default.
			if (reportSlot != null) generator.ReportScriptBaseType = reportSlot.ReportScriptType;
			// Generating and then compiling the script throws on errors, so the subreports and the
			// master report are visited only after this template compiles.
			generator.GenerateScript();
			generator.CompileScript();
			CompileSubReports(template, processedTemlates);
			// The master report is followed only when it has a non-empty name and a resolver is
			// available. A master name that cannot be resolved is skipped without an error.
			if (template.MasterReport != null &&
				template.MasterReport.Length != 0 &&
				SubReportsResolver != null)
			{
				Document masetTemplate = SubReportsResolver.GetSubReportTemplate(template.MasterReport);
				if (masetTemplate != null)
					GenerateTemplateScript(masetTemplate, masetTemplate.Name, processedTemlates);
			}
			// This line runs only when generation and compilation finished without throwing, so a
			// successful check leaves no stale compiler results.
			compilerResults = null;
		}

		/// <summary>
		/// Checks the scripts.
		/// </summary>
		/// <returns>True if all scripts are correct; otherwise false.</returns>
		public bool CheckScript()
		{
			// The designer's current document is checked, which is the same check Preview runs
			// before it starts.
			return this.CheckScript(this.Document);
		}

		/// <summary>
		/// Checks the scripts.
		/// </summary>
		/// <param name="template">Checking template.</param>
		/// <returns>True if all scripts are correct; otherwise false.</returns>
		public bool CheckScript(Document template)
		{
			// Every check gives the template a new DocumentGuid before compiling, even when the
			// check then fails.
			template.DocumentGuid = Guid.NewGuid();
			bool result = true;
			try
			{
				// The root template goes into the processed list under the empty name and not
				// under template.Name, while nested templates are listed under their own names.
				GenerateTemplateScript(template, "");
			}
			catch (ScriptException e)
			{
				Logger.WriteDebug("Error compiling scripts " + e.ToString());
				string message = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ErrorsInScript", "Errors in script");
				// When the exception carries a message, it is added after the localized heading on
				// a new line; otherwise the heading alone is shown.
				if (!string.IsNullOrEmpty(e.Message))
				{
					message = string.Format("{0}:\n{1}", message, e.Message);
				}
				FrameworkFormFactory.Factory.ShowMessage(message, productName,
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// Keeping the ScriptException's compiler results lets the error list show each
				// compile error after UpdateView below.
				compilerResults = e.CompilerResults;
				result = false;
			}
			catch (Exception e)
			{
				// Other failures, such as an unresolved subreport, show the exception message in
				// an error box and leave no compiler results.
				Logger.WriteDebug("Error preparing slot " + e.ToString());
				FrameworkFormFactory.Factory.ShowMessage(e.Message, productName,
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				compilerResults = null;
				result = false;
			}
			// The error list is refreshed whether the check passed or failed, and the result tells
			// Preview whether to continue.
			toolsArgs.UpdateErrorList = true;
			UpdateView();
			return result;
		}

		#endregion

	}

}
