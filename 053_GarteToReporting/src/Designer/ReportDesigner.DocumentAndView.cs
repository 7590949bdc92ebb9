/*
 * Runs the designer's document lifecycle and view refresh: it creates documents through a wizard,
 * opens template files (converting files with no version attribute first), saves either through a
 * report slot or to a file, and deletes or copies pages. Every edit becomes a command; nested
 * BeginCommand/EndCommand pairs gather the commands added between the outermost pair into one
 * composite undo step, and ClearCommandStack marks the saved state. UpdateView is the central
 * refresh: it flushes pending property commands, syncs the page tabs, sets flags on toolsArgs and
 * invalidates the view controller. The parameterless InvalidatePaintBox passes those flags to
 * actions, tools, scroll bars and rulers, unless invalidation is suspended. Keyboard nudging and
 * control insertion turn page coordinates into the local coordinates of the target container.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using System.Collections.Generic;

using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Model;

using GarteTo.Reporting.DOM;
using GarteTo.Reporting.View;
using GarteTo.Reporting.Components;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.Wizards;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Licensing;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// Represents the sharpshooter reports designer control.
	/// </summary>
	public partial class ReportDesigner : UserControl, IReportDesignerService, IServiceProvider, IMeasureUnitService, ILocalize, IUniqueNameService
	{
		#region Public Methods

		/// <summary>
		/// Deletes the current page.
		/// </summary>
        public void DeletePage()
		{
			// A document must keep at least one page, so deleting the only page throws rather than
			// leaving the designer with no current page.
			if (Document.Pages.Count == 1)
			{
				throw ReportingExceptionBuilder.CanNotDeleteLastPage();
			}
			
			// The old index and the page object are captured before removal because the undo
			// commands need both to put the page back at its original position.
			int prevPageNumber = PageNumber;
            GarteTo.Reporting.DOM.Page page = Document.Pages[PageNumber];
			Document.Pages.RemoveAt(PageNumber);

			// Removing the last page leaves PageNumber past the end, so it is clamped to the new
			// last index; with three pages, deleting index 2 leaves two pages and PageNumber
			// becomes 1.
			if (PageNumber > (Document.Pages.Count - 1))
			{
				PageNumber = Document.Pages.Count - 1;
			}

			// Create undo command group
			BeginCommand();
			// The page-number change and the deletion share one group, so a single undo restores
			// both; the removal already happened above, so these commands only record it.
			AddCommand(new ChangePropertyCommand(this, "PageNumber", PageNumber,
				prevPageNumber));
			AddCommand(new DeleteCommand(page, Document.Pages,	prevPageNumber));
			EndCommand();

			// The page now shown is selected and a selection change is flagged, so the tools
			// refresh on the following UpdateView.
			Selection.SelectedObject = Document.Pages[PageNumber];
			toolsArgs.SelectionChange = true;
			UpdateView();
		}

		/// <summary>
		/// Duplicates the current page by serializing it to XML text and reading it back, which
		/// yields a separate object graph; the copy is appended at the end and becomes the current
		/// page.
		/// </summary>
		private void CopyPage()
		{
			int prevPageNumber = PageNumber;

			Page page = null;
			using (StringWriter stringWriter = new StringWriter())
			{
				XSerializationManager.Write(CurrentPage, stringWriter);

                using (StringReader stringReader = new StringReader(stringWriter.GetStringBuilder().ToString()))
				{
                    page = (Page)XSerializationManager.Read(stringReader);
				}
			}

			// The localized word for page, with its first letter lower-cased, is the base passed
			// to GetNewName; for example "Page" becomes "page".
			string pageType = Language.CurrentLanguage.GetString("Reporting.Controls", "Page", "Page");
			page.Name = GetNewName(pageType.Substring(0, 1).ToLower() + pageType.Substring(1));
			// Check if page name already exists:
			CheckNames(false);

			// The copy is added before the commands are recorded, so the index Count - 1 given to
			// AddCommand is the position it now occupies.
			Document.Pages.Add(page);

			BeginCommand();	
			AddCommand(new AddCommand(page, Document.Pages, Document.Pages.Count - 1));
			AddCommand(new ChangePropertyCommand(this, "PageNumber",
				Document.Pages.Count-1, prevPageNumber));
			EndCommand();

			// The switch happens after the group closes; the group's ChangePropertyCommand holds
			// this same new value together with the previous page number for undo.
			PageNumber = Document.Pages.Count-1;
		}

		/// <summary>
		/// Creates a new document.
		/// </summary>
		public void NewDocument()
		{
			// Nothing happens if the user cancels the save prompt or either dialog; only when the
			// list form and then the chosen wizard both return OK is the document replaced.
			if (CheckSaveDocument())
			{
				using (IWizardListForm wwForm = ReportingFormFactory.Factory.CreateWizardListForm())
				{
					if (wwForm.ShowDialog(this) == DialogResult.OK)
					{
						WizardBase wizard = wwForm.Wizard;
						if (wizard != null)
						{
							if (wizard.ShowDialog(this.ParentForm, this) == DialogResult.OK)
							{
								Document = wizard.BuildTemplate();

								LayoutPage(CurrentPage);

								// An empty file name makes SaveDocument ask for a name when there
								// is no saving slot, and the two flags mark the generated template
								// as unsaved.
								docFileName = string.Empty;

								newFile = true;
								saveRequired = true;							
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks if the document is modified and prompts to save it.
		/// </summary>
		/// <returns>true if document doesn't need saving, false if user pressed the cancel button</returns>
		public bool CheckSaveDocument()
		{
			// Returns true when nothing is modified or the user answers No, and false on Cancel.
			if (IsModified)
			{
				string message = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "DocumentIsNotSavedMessage",
					"Document is not saved. Save document?");

				DialogResult dr = FrameworkFormFactory.Factory.ShowMessage(message, productName,
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dr == DialogResult.Cancel)
					return false;
				else if (dr == DialogResult.Yes)
				{
					// Success is judged by both flags being cleared, which ClearCommandStack does;
					// if the save fails or its dialog is cancelled the flags stay set, false is
					// returned and the caller stops.
					saveAction.ExecuteAction();
					return ((!newFile) && (!saveRequired));
				}
			}
			return true;
		}

		/// <summary>
		/// Sets replacing context menu. 
		/// </summary>
		/// <param name="contextMenu">A ContextMenuStrip that replaces current ContextMenuStrip</param>
		public void SetContextMenu(ContextMenuStrip contextMenu)
		{
			paintBox.ContextMenuStrip = contextMenu;
		}

		/// <summary>
		/// Resets context menu to mouse mode menu.
		/// </summary>
		public void ResetContextMenu()
		{
			paintBox.ContextMenuStrip = mouseModeContextMenuStrip;
		}

		/// <summary>
		/// Open rst template
		/// </summary>
		private void OpenTemplate()
		{
			if (CheckSaveDocument())
			{
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					saveRequired = true;
					try
					{
						using (FileStream fs = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read))
						{
							Stream st = fs;

							// The reader only advances to the first element to read its version
							// attribute; the stream is then rewound so the whole file is parsed
							// again from the start. A null XmlResolver keeps the reader from
							// resolving external resources.
							XmlReader reader = new XmlTextReader(fs) { XmlResolver = null };
							while (reader.Read())
							{
								if (reader.NodeType == XmlNodeType.Element)
								{
									break;
								}
							}

							string version = reader.GetAttribute("version");

							fs.Position = 0;

							// A missing or empty version marks an older template format; it is
							// converted into an in-memory stream, which is rewound and
							// deserialized in place of the file.
							if ((version == null) || (version.Length == 0))
							{
								//report needs converting :(
								MemoryStream sr = new MemoryStream();
								DocumentConverter.Convert(fs, sr);
								sr.Position = 0;

								saveRequired = true;
								st = sr;

								string mess = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "TemplateHasBeenConverted2.xformat!",
									"The template has been converted to SharpShooter Reports 6.x format!");
								FrameworkFormFactory.Factory.ShowMessage(mess, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}

							// If reading or converting throws, the catch below shows the message
							// and the document and file name stay as they were.
							Document = (Document)XSerializationManager.Read(st);
						}

						docFileName = openFileDialog.FileName;

						// newFile is cleared only when there is no report slot; a file-based slot
						// is pointed at the opened path.
						if (reportSlot == null)
							newFile = false;

						if (reportSlot is FileReportSlot)
						{
							((FileReportSlot)reportSlot).FilePath = docFileName;
						}
					}
					catch (Exception exc)
					{
						FrameworkFormFactory.Factory.ShowMessage(exc.Message, productName, MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Saves the document. 
		/// </summary>
		public void SaveDocument()
		{
			// Three routes: a saving slot receives templates directly, a non-template goes to an
			// IReportSource slot or to Save As, and with no saving slot the file is written in
			// place or Save As asks for a name.
			if (reportSlot != null && reportSlot.SupportsSaving)
			{
				// ClearCommandStack runs only after the slot saves without throwing, so a failed
				// save leaves the document marked as modified.
				if (Document.IsTemplate)
				{
					try
					{
						reportSlot.SaveReport(document);
						ClearCommandStack();
					}
					catch (Exception exc)
					{
						FrameworkFormFactory.Factory.ShowMessage(exc.Message, exc.Source, MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
				else
				{
					IReportSource reportSource = reportSlot as IReportSource;
					if (reportSource != null)
					{
						reportSource.Document = Document;
						ClearCommandStack();
					}
					else
					{
						SaveDocumentAs();
					}
				}
			}
			else
			{
				// An empty docFileName means the document has never been written to a file, so a
				// name is requested first.
				if (docFileName != string.Empty)
				{
					SaveTemplate();
				}
				else
				{
					SaveDocumentAs();
				}
			}
		}

		/// <summary>
		/// Clears command stack.
		/// </summary>
		public void ClearCommandStack()
		{
			// The command stack is marked through its Save method and both flags are cleared,
			// which is what CheckSaveDocument tests after a save.
			commands.Save();
			newFile = false;
			saveRequired = false;

			// Update actions
			UpdateView();
		}

		/// <summary>
		/// Saves the document with the new name. 
		/// </summary>
		public void SaveDocumentAs()
		{
			// The filter list depends on whether the document is a template; FilterIndex 1 selects
			// the first entry, the native extension.
			if ((Document != null) && (Document.IsTemplate))
			{
				saveFileDialog.Filter = "SharpShooter Reports templates(*.rst)|*.rst|xml files(*.xml)|*.xml|All files(*.*)|*.*";
				saveFileDialog.DefaultExt = "rst";
				saveFileDialog.FilterIndex = 1;
			}
			else
			{
				saveFileDialog.Filter = "SharpShooter Reports Documents(*.rsd)|*.rsd|xml files(*.xml)|*.xml|All files(*.*)|*.*";
				saveFileDialog.DefaultExt = "rsd";
				saveFileDialog.FilterIndex = 1;
			}

			// On Cancel nothing is written and the save flags stay as they were.
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				docFileName = saveFileDialog.FileName;
				SaveTemplate();
			}
		}

		/// <summary>
		/// Save Template.
		/// </summary>
		private void SaveTemplate()
		{
			try
			{
				// Each file write gives the document a fresh DocumentGuid before serializing.
				document.DocumentGuid = Guid.NewGuid();
				XSerializationManager.Write(document, docFileName);
				ClearCommandStack();

				// With a report slot present, saveRequired is set again after ClearCommandStack
				// cleared it, so writing to a file does not mark a slot-backed document as saved.
				if (reportSlot != null)
				{
					saveRequired = true;
				}
			}
			catch (Exception exc)
			{
				// Write errors are only shown; ClearCommandStack has not run, so the document
				// stays marked as modified.
				FrameworkFormFactory.Factory.ShowMessage(exc.Message, productName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Hooks selection, mouse-wheel and page-tab events, then initializes the two component
		/// assemblies so their components are registered before the designer is used.
		/// </summary>
		private void InitDesigner()
		{
			selection.Changed += new EventHandler(SelectionChanged);
			this.MouseWheel += new MouseEventHandler(paintBox_MouseWheel);
			designerPageTab.IndexChanged += new EventHandler(designerPageTab_IndexChanged);
            designerPageTab.OrderChanged += new PageOrderEventHandler(designerPageTab_OrderChanged);

			// Initializing components while using before report designer is opened.
			Initializator.InitializeAssembly(typeof(Initializator).Assembly);
            Initializator.InitializeAssembly(typeof(GarteTo.Reporting.DOM.ReportControl).Assembly);
		}

		/// <summary>
		/// Begins composite command.
		/// </summary>
		internal void BeginCommand()
		{
			// Only the outermost call creates the composite; inner calls just deepen the nesting
			// counter.
			if (compositeCommnad == null)
				compositeCommnad = new CompositeCommand();

			inCommand++;
		}

		/// <summary>
		/// End composite command.
		/// </summary>
		internal void EndCommand()
		{
			// The composite is pushed only when the outermost End is reached and it holds at least
			// one command, so empty groups are dropped; Begin, Begin, Add, End leaves depth 1 and
			// pushes nothing, and the final End pushes the group.
			inCommand--;
			if (compositeCommnad != null && compositeCommnad.Commands.Count != 0 && inCommand == 0)
			{
				commands.Add(compositeCommnad);
			}

			if (inCommand == 0)
				compositeCommnad = null;
		}

		/// <summary>
		/// Resets active command.
		/// </summary>
		internal void ResetActiveCommand()
		{
			// Undoes whatever the open group has gathered so far and discards it, resetting the
			// nesting depth to zero however deep it was.
			if (compositeCommnad != null && compositeCommnad.Commands.Count != 0)
			{
				compositeCommnad.Undo();
				compositeCommnad.Commands.Clear();
			}

			inCommand = 0;
			compositeCommnad = null;
		}

		/// <summary>
		/// Wraps the list in one group so it undoes as a single step; an empty list adds nothing.
		/// </summary>
		internal void AddCompositeCommand(System.Collections.Generic.ICollection<Command> lstCommmand)
		{
			if (lstCommmand.Count == 0)
				return;

			this.BeginCommand();

			foreach (Command cmd in lstCommmand)
			{
				this.AddCommand(cmd);
			}
			
			this.EndCommand();
		}

		/// <summary>
		/// Adds the command to command stack.
		/// </summary>
		/// <param name="cmd">The command to add.</param>
		internal void AddCommand(Command cmd)
		{
			// Inside a group, commands accumulate in the composite; outside one, each goes onto
			// the stack as its own undo step.
			if (compositeCommnad != null)
				compositeCommnad.Commands.Add(cmd);
			else
				commands.Add(cmd);
		}

		internal bool CanUndo
		{
			get { return commands.CanUndo(); }
		}
		internal bool CanRedo
		{
			get { return commands.CanRedo(); }
		}

		/// <summary>
		/// Undo a command.
		/// </summary>
		public void Undo()
		{
			// After undo the selection may refer to objects no longer in the document, so it is
			// validated before the tree and view refresh with DocumentChanged set.
			commands.Undo();
			ValidateSelection();
			UpdateTree();
		}

		/// <summary>
		/// Flags a selection change and, when requested, a document change, so the next tools
		/// update rebuilds accordingly.
		/// </summary>
		private void UpdateTree(bool documentChanged)
		{
			toolsArgs.SelectionChange = true;
			toolsArgs.DocumentChanged = documentChanged;
			UpdateView();
		}

		private void UpdateTree()
		{
			UpdateTree(true);
		}

		/// <summary>
		/// Redo command.
		/// </summary>
		public void Redo()
		{
			commands.Redo();
			ValidateSelection();
			UpdateTree();
		}

		internal void SetStatusText(string text)
		{
			foreach (IDesignerTool tool in Tools)
			{
				tool.SetStatusText(text);
			}
		}

		/// <summary>
		/// Update tools.
		/// </summary>
		public void UpdateTools()
		{
			// Every tool gets the same args, which are then replaced with a fresh instance so
			// flags from this round do not carry into the next.
			for (int i = 0; i < Tools.Count; i++)
			{
				Tools[i].UpdateTool(toolsArgs);
			}
			toolsArgs = new DesignerToolArgs();
		}

		private ViewController NewViewController()
		{
			// With no document a NullViewController stands in, so callers can always use
			// ViewController.
			if (document == null)
				return new NullViewController();
			else
				return new DesignerViewController(document){ShowControlImages = _showControlImages.Checked};
		}

		/// <summary>
		/// Updates the tabs of pagetab control.
		/// </summary>
		private void UpdatePageTabs()
		{
			if ((document != null) && (document.Pages != null))
			{
				string[] newTabs = new string[document.Pages.Count];
				// Tabs are reassigned only when the count or any name differs; because ||
				// short-circuits, Tabs[i] is not read once a count mismatch is found, so a shorter
				// Tabs array is never indexed past its end.
				bool tabsChanged = (document.Pages.Count != designerPageTab.Tabs.Length);

				for (int i = 0; i < document.Pages.Count; i++)
				{
					newTabs[i] = document.Pages[i].Name;
					tabsChanged = tabsChanged || (newTabs[i] != designerPageTab.Tabs[i]);
				}

				if (tabsChanged)
					designerPageTab.Tabs = newTabs;

				if (designerPageTab.Index != PageNumber)
					designerPageTab.Index = PageNumber;
			}
			else
			{
				designerPageTab.Tabs = new string[0];
				designerPageTab.Index = 0;
			}
		}

		/// <summary>
		/// Updates the visible peoperty of pagetab control.
		/// </summary>
		private void UpdatePageTabVisible()
		{
			// Page tabs and their splitter are shown only for templates.
			if ((document != null) && (document.IsTemplate))
			{
				pageTabSplitter.Visible = true;
				designerPageTab.Visible = true;
			}
			else
			{
				pageTabSplitter.Visible = false;
				designerPageTab.Visible = false;
			}
		}

		/// <summary>
		/// Resets the designer view with new parameters.
		/// </summary>
		private void ResetView()
		{
			// Painting is detached while the controller is replaced and reattached at the end.
			// Clearing the command stack keeps undo history from reaching into the previous
			// document.
			paintBox.Paint -= new PaintEventHandler(paintBox_Paint);

			commands.Clear();

			ViewController viewController = NewViewController();
			
			viewController.ClientSize = paintBox.Size;

			if (viewController is DesignerViewController)
				((DesignerViewController)viewController).ShowControlImages = _showControlImages.Checked;

			ViewController = viewController;
			Selection.Clear();
			MouseMode = DesignerMouseMode.Select;
			RefreshCursor();

			if ((Document != null) && (Document.IsTemplate))
				CheckNames(); // Check linked lists.

			// The document itself becomes the selection, and the Init, SelectionChange and
			// DocumentChanged flags make the tools rebuild fully.
			Selection.SelectedObject = Document;
			toolsArgs.SelectionChange = true;
			toolsArgs.Init = true;
			toolsArgs.DocumentChanged = true;
			UpdatePageTabVisible();
			UpdateView();

			paintBox.Paint += new PaintEventHandler(paintBox_Paint);
			paintBox.Update();
		}

        /// <summary>
        /// Updates the view with tools update and invalidates the page
        /// </summary>
        /// <param name="args">tools update args</param>
        public void UpdateView(DesignerToolArgs args)
		{
			toolsArgs = args;
			UpdateView();
		}
		
		/// <summary>
        /// Updates the view with tools update and invalidates the page
		/// </summary>
		public void UpdateView()
        {
			// Only the designer controller has ShowObjectBounds, so the null controller used
			// without a document is skipped.
			if (ViewController is DesignerViewController)
			{
                ((DesignerViewController)ViewController).ShowObjectBounds = Document.ShowObjectBounds;
			}

			// Pending property edits become one undo entry only if non-empty; the pending group is
			// dropped either way.
			if (propsUpdate != null)
			{
				if (propsUpdate.Commands.Count > 0)
					AddCommand(propsUpdate);

				propsUpdate = null;
			}
			UpdatePageTabs();

			toolsArgs.UpdateActions = true;
			toolsArgs.UpdateView = true;
			// DocumentChanged is raised only when the stack position moved since the last update,
			// which covers new commands, undo and redo alike.
			if (lastPos != commands.Position)
			{
				lastPos = commands.Position;
				toolsArgs.DocumentChanged = true;
			}

			InvalidateView();
		}

		internal void InvalidateView()
		{
			ViewController.ClientSize = paintBox.Size;
			ViewController.Invalidate();
		}

		private void InvalidatePaintBox(object sender, EventArgs args)
		{
			toolsArgs.UpdateView = true;
			InvalidatePaintBox();
		}

		/// <summary>
		/// While invalidates are denied, InvalidatePaintBox only records that a refresh was
		/// skipped; AllowInvalidates then performs one refresh if any were skipped.
		/// </summary>
		public void DenyInvalidates()
		{
			_doInvalidate = false;
		}

		public void AllowInvalidates()
		{
			_doInvalidate = true;
			if (_invalidateSuspended)
				InvalidatePaintBox();
		}

		/// <summary>
		/// UpdateTools consumes and resets toolsArgs, so flags set after it wait for the next
		/// refresh; scroll bars and rulers are updated before the repaint.
		/// </summary>
		private void InvalidatePaintBox()
		{
			if (!_doInvalidate)
			{
				_invalidateSuspended = true;
				return;
			}
			UpdateActions();
			UpdateTools();
			UpdateScrollBars();
			UpdateRulers();
			paintBox.Invalidate();
		}

		internal void RedrawRulers()
		{
			hRuler.Refresh();
			vRuler.Refresh();
		}

		private void UpdateRulers()
		{
			// While the ruler visualizator is dragging, ruler geometry is left unchanged and the
			// rulers are only redrawn.
			if (rulerMouseVisualizator == null || (rulerMouseVisualizator != null && !rulerMouseVisualizator.Drag))
			{
				if ((hRuler.Enabled) && (hRuler.Visible) && (CurrentPage != null))
				{
					// Geometry changes are batched between BeginUpdate and EndUpdate, and the
					// finally block ends the update even if a calculation throws.
					hRuler.BeginUpdate();
					vRuler.BeginUpdate();

					try
					{
						VectorRectangle pageRect = ViewController.ObjectBounds2Screen(CurrentPage);
						hRuler.StartPage = pageRect.Left;
						hRuler.PageLenght = CurrentPage.Size.Width;
						Vector nearCorner = new Vector(CurrentPage.Margins.Left, CurrentPage.Margins.Top);
						Vector farCorner = new Vector(CurrentPage.Margins.Right, CurrentPage.Margins.Bottom);
						hRuler.NearMargin = nearCorner.X;
						hRuler.FarMargin = farCorner.X;
						hRuler.Divisions = 2;

						// step is screen pixels per metric unit, and ruler_step is the number of
						// units that spaces labels about 20 pixels apart, at least 1; step 4 gives
						// 5 units, and step 50 rounds 0.4 to 0, so it becomes 1.
						double step = Document.MetricUnit.K * ViewController.ScaleFactor * Zoom.Scale;
						double ruler_step = Math.Max(Math.Round(20.0/step, 0),1);
						hRuler.UnitSize = (step);
						hRuler.Step = (ruler_step);

						vRuler.StartPage = pageRect.Top;
						vRuler.PageLenght = CurrentPage.Size.Height;
						vRuler.NearMargin = nearCorner.Y;
						vRuler.FarMargin = farCorner.Y;
						vRuler.Divisions = 2;
						vRuler.UnitSize = (step);
						vRuler.Step = (ruler_step);
					}
					finally
					{
						hRuler.EndUpdate();
						vRuler.EndUpdate();
					}
				}
			}
			else
			{
				RedrawRulers();
			}
		}

		private void UpdateScrollBars()
		{
			hScrollBar.Enabled = ViewController.HScrollBarActive;
			if (hScrollBar.Enabled)
			{
				// A ScrollBar's Value can reach only Maximum - LargeChange + 1, so Large - 1 is
				// added to make the controller's maximum reachable; a maximum of 500 with large
				// 100 sets Maximum 599, top Value 500. SmallChange is kept at least 1, and the
				// vertical values are clamped at 0.
				hScrollBar.Maximum = (int) Math.Round(ViewController.HScrollBarMaximum + ViewController.HScrollBarLarge - 1.0);
				hScrollBar.LargeChange = (int) Math.Round(ViewController.HScrollBarLarge);
				hScrollBar.SmallChange = (int) Math.Round(Math.Max(ViewController.HScrollBarSmall, 1.0));
				hScrollBar.Value = (int) Math.Round(ViewController.HScrollBarPosition);
			}
			hScrollBar.Invalidate();
			
			vScrollBar.Enabled = ViewController.VScrollBarActive;
			if (vScrollBar.Enabled)
			{
				vScrollBar.Maximum = (int) Math.Max(Math.Round(ViewController.VScrollBarMaximum + ViewController.VScrollBarLarge - 1.0), 0.0);
				vScrollBar.LargeChange = (int) Math.Round(ViewController.VScrollBarLarge);
				vScrollBar.SmallChange = (int) Math.Round(Math.Max(ViewController.VScrollBarSmall, 1.0));
				vScrollBar.Value = (int) Math.Max(Math.Round(ViewController.VScrollBarPosition), 0.0);
			}
			vScrollBar.Invalidate();
		}

		private void RefreshCursor()
		{
			paintBox.Cursor = MouseMode.Cursor;
		}

		internal Point FromDesignerToScreen(Point p)
        		{
			return paintBox.PointToScreen(p);
        	}

        /// <summary>
		/// Process keyboard keys
        /// </summary>
		/// <param name="r">Report control that will be changes</param>
		/// <param name="e">The key event args</param>
		/// <param name="ccm">Composite command that containes changes made</param>
        private void ProcessKey(ReportControl r, KeyEventArgs e, CompositeCommand ccm)
        {
            // dx is one screen pixel in document units; with ScaleFactor 2 and zoom 1 it is 0.5.
            double dx = 1 / ViewController.ScaleFactor / ViewController.Zoom.Scale;
            double dgrid = Document.GridStep;

            Vector locationDelta = r.Location;
            Vector sizeDelta = r.Size;

            // Shift resizes by one pixel, Control moves by one pixel, and a plain arrow moves by
            // one grid step and snaps that axis to the grid; other keys leave both values as they
            // are.
            switch (e.KeyCode)
            {
                case Keys.Left:
                    if (e.Shift)
                    {
                        sizeDelta = (Vector)new PointF((float)(r.Size.Width - dx), (float)r.Size.Height);
                    }
                    else if (e.Control)
                    {
                        locationDelta = (Vector)new PointF((float)(r.Location.X - dx), (float)r.Location.Y);
                    }
                    else
                    {
                        locationDelta = new Vector(r.Location.X - dgrid, r.Location.Y).QuantX(dgrid);
                    }
                    break;

                case Keys.Right:
                    if (e.Shift)
                    {
                        sizeDelta = (Vector)new PointF((float)(r.Size.Width + dx), (float)r.Size.Height);
                    }
                    else if (e.Control)
                    {
                        locationDelta = (Vector)new PointF((float)(r.Location.X + dx), (float)r.Location.Y);
                    }
                    else
                    {
                        locationDelta = new Vector(r.Location.X + dgrid, r.Location.Y).QuantX(dgrid);
                    }
                    break;

                case Keys.Up:
                    if (e.Shift)
                    {
                        sizeDelta = (Vector)new PointF((float)r.Size.Width, (float)(r.Size.Height - dx));
                    }
                    else if (e.Control)
                    {
                        locationDelta = (Vector)new PointF((float)r.Location.X, (float)(r.Location.Y - dx));
                    }
                    else
                    {
                        locationDelta = new Vector(r.Location.X, r.Location.Y - dgrid).QuantY(dgrid);
                    }
                    break;

                case Keys.Down:
                    if (e.Shift)
                    {
                        sizeDelta = (Vector)new PointF((float)r.Size.Width, (float)(r.Size.Height + dx));
                    }
                    else if (e.Control)
                    {
                        locationDelta = (Vector)new PointF((float)r.Location.X, (float)(r.Location.Y + dx));
                    }
                    else
                    {
                        locationDelta = new Vector(r.Location.X, r.Location.Y + dgrid).QuantY(dgrid);
                    }
                    break;
            }
			// Each command stores the new and old values before the control changes; commands go
			// only into the caller's ccm, which the caller must push itself.
			if (locationDelta != r.Location)
			{
				ccm.Commands.Add(new ChangePropertyCommand(r, "Location", locationDelta, r.Location));
			}

			if (sizeDelta != r.Size)
			{
				ccm.Commands.Add(new ChangePropertyCommand(r, "Size", sizeDelta, r.Size));
			}

			r.Location = locationDelta;
			r.Size = sizeDelta;
		}
		#endregion

		#region Drag/Drop Events

		#region Drag Things
		private void paintBox_DragOver(object sender, DragEventArgs e)
		{
			// A drop is offered only while a dragged report control is pending.
			if (dragReportControl != null)
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}
		#endregion

		#region TryInsertControl
		/// <summary>
		/// Insert report control into proper container
		/// </summary>
		/// <param name="container">Insert control into</param>
		/// <param name="rc">Report control that inserts</param>
		/// <returns>Returns IContainerControl that insert control into.</returns>
		internal GarteTo.Reporting.DOM.IContainerControl ContainerAutoInsert(GarteTo.Reporting.DOM.IContainerControl container, ReportControl rc)
		{
			// A TextBox placed directly on a DataBand or GroupBand gets a new Detail section at
			// the same point, and the section becomes the container returned. The section is
			// recorded with AddCommand, so it joins an open group or becomes its own undo step.
			if (rc is GarteTo.Reporting.DOM.TextBox &&
				(container is DataBand || container is GroupBand))
			{
				Detail section = new Detail();

				string typeName = section.GetType().Name;

				section.Size = section.DefaultSize;

				Vector newSectLocation = rc.Location;
				ReportControl ancestor = container as ReportControl;
				// Subtracting each ancestor's Location up to the Page turns page coordinates into
				// container-local ones; a drop at (50,80) into a band at (0,30) on the page puts
				// the section at (50,50).
				while (!(ancestor is Page))
				{
					newSectLocation -= ancestor.Location;
					ancestor = ancestor.Parent as ReportControl;
				}
				section.Location = newSectLocation;
				if (GridEnabled)
				{
					section.Location = section.Location.Quant(GridStep, GridStep);
				}
				section.Name = GetNewName(typeName.Substring(0, 1).ToLower() + typeName.Substring(1));
				AddCommand(new AddCommand(section, container.Controls, container.Controls.Count));
				container.Controls.Add(section);
				return section;
			}
			return container;
		}

		/// <summary>
		/// Names and places rc at a page location, sizes it unless it is a DataBand, finds its
		/// container (possibly a new Detail), checks validity in both directions, converts to local
		/// coordinates, snaps to the grid and records the add in cmd. Returns false when no
		/// container is found and throws when the pairing is invalid.
		/// </summary>
		private bool TryInsertControl(ReportControl rc, Vector location, CompositeCommand cmd)
		{
			string typeName = rc.GetType().Name;
			rc.Name = GetNewName(typeName.Substring(0, 1).ToLower() + typeName.Substring(1));
			rc.Location = location;
			if (!(rc is DataBand))
			{
				rc.Size = rc.DefaultSize;
			}
            // The lookup runs on the current page after the name, location and size have been
            // assigned above.
            GarteTo.Reporting.DOM.IContainerControl container = Document.Pages[PageNumber].FindParent(rc);
			container = ContainerAutoInsert(container, rc);
			if (container != null)
			{
				if (container.IsValidChild(rc) && rc.IsValidParent(container as ReportControl))
				{
					ReportControl ancestor = container as ReportControl;
					while (!(ancestor is Page))
					{
						// Same page-to-local conversion as in ContainerAutoInsert, applied to the
						// control itself.
						rc.Location -= ancestor.Location;
						ancestor = ancestor.Parent as ReportControl;
					}
					if (GridEnabled)
					{
						rc.Location = rc.Location.Quant(GridStep, GridStep);
					}
					cmd.Commands.Add(new AddCommand(rc, container.Controls, container.Controls.Count));
					container.Controls.Add(rc);
					return true;
				}
				else
				{
					throw ReportingExceptionBuilder.InvalidContainerException(rc.GetType(), container.GetType());
				}
			}
			return false;
		}
		#endregion
		#endregion
	}
}
