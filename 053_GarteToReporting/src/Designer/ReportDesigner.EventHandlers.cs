/*
 * Connects the designer's drawing surface, paintBox, to the editing model by turning its
 * drag-and-drop, mouse, keyboard, scroll, paint and resize events into calls on ViewController,
 * the current MouseMode, Selection and the command history. Some state is shared between handlers:
 * dragReportControl is set on DragEnter and used on DragDrop, and shouldReturnToSelectMode and
 * controlIsPressed link KeyDown, KeyUp and MouseMove. Each user addition first raises
 * ElementAdding, which a subscriber can cancel by setting Handled, and raises ElementAdded only
 * after it succeeds. Render completion from a report slot opens a modal preview on the UI thread,
 * and the manager callbacks pass data-source and sub-report lookups on to the resolvers. The
 * designer's own events keep their delegates in private fields and are raised by virtual On*
 * methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;

using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;

using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.Designer.Actions;
using GarteTo.Reporting.Designer.Wizard;
using GarteTo.Reporting.Designer.HotKeys;
using GarteTo.Reporting.Designer.Exceptions;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.Rendering;
using GarteTo.Reporting.View;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Licensing;
using GarteTo.Reporting.Components;

using IContainerControl = GarteTo.Reporting.DOM.IContainerControl;

namespace GarteTo.Reporting.Designer
{
	#region ReportDesigner
	/// <summary>
	/// Represents the user control for report designing.
	/// </summary>
	public partial class ReportDesigner : UserControl, IReportDesignerService, IServiceProvider, IMeasureUnitService, ILocalize, IUniqueNameService
	{
		#region Private Methods

		/// <summary>
		/// Handles the <see cref="Control.DragDrop">DragDrop</see> event of the report designer.
		/// </summary>
		private void paintBox_DragDrop(object sender, DragEventArgs e)
		{
			// The payload is read again here. Only its DataField is used, and only in the DataBand
			// branch, where it is passed to the table wizard.
			ReportDragData reportData = (ReportDragData)e.Data.GetData(typeof(ReportDragData));

			// TryInsertControl fills this composite command. It enters the history as one entry,
			// and only when the insertion succeeds.
			CompositeCommand command = new CompositeCommand();
			// The drop position comes in screen coordinates. It is mapped to paintBox client
			// pixels, and then to page coordinates for placing the control. The client point pt is
			// kept for placing the error balloon.
			Point pt = paintBox.PointToClient(new Point(e.X, e.Y));
			Vector point = ViewController.ScreenToPage(new Vector(pt));
			// Receives the nested controls of a wizard-built band, so each one can get its own
			// ElementAdded after the band.
			List<ReportControl> controls = new List<ReportControl>();
			try
			{
				// paintBox_DragEnter set dragReportControl. A DataBand is only a marker here,
				// meaning "build a table", and the wizard replaces it.
				if (dragReportControl is DataBand)
				{
					using (AddTableWizardForm wizardForm = new AddTableWizardForm(this, reportData.DataField))
					{
						// When the wizard is cancelled, dragReportControl is set to null, so the
						// insert step below is skipped and nothing is recorded.
						if (wizardForm.ShowDialog(ParentForm) == DialogResult.OK)
						{
							TableWizardData data = wizardForm.WizardData;

							BaseTableBuilder builder =
								BaseTableBuilder.CreateTableBuilder(data.DataLayoutInfo.DataLayoutType);

							// The lambda raises ElementAdding for the control it receives, using
							// that control's page location and its parent on the current page. It
							// returns true only when no subscriber marked the addition as handled.
							this.dragReportControl = builder.BuildTable(
								data,
								this,
								control =>
								{
									IContainerControl parentContainer =
										this.Document.Pages[this.PageNumber].FindParent(control);

									ElementAddingEventArgs args = new ElementAddingEventArgs(
										control, control.PageLocation, parentContainer);

									this.OnElementAdding(args);

									return !args.Handled;
								});
							BaseTableBuilder.GetNestedControlsList(dragReportControl as DataBand, controls);
						}
						else
						{
							dragReportControl = null;
						}
					}
				}
				else
				{
					if (dragReportControl != null)
					{
						// The location is set before FindParent and PageLocation are read, so the
						// parent lookup and the event both see the drop point.
						dragReportControl.Location = point;
                        IContainerControl parentContainer = Document.Pages[PageNumber].FindParent(dragReportControl);
						var args = new ElementAddingEventArgs(dragReportControl, dragReportControl.PageLocation, parentContainer);
                        OnElementAdding(args);
                        // A handled ElementAdding cancels the drop: the null control makes the
                        // insert step below do nothing.
                        if (args.Handled)
                        {
                            dragReportControl = null;
                        }
					}
				}

				// If TryInsertControl returns false, no command is recorded, no events are raised
				// and dragReportControl keeps its value.
				if (dragReportControl != null && TryInsertControl(dragReportControl, point, command))
				{
					AddCommand(command);
					// The selection is replaced by the dropped control alone.
					Selection.Clear();
					Selection.Add(dragReportControl);

					// The root control's ElementAdded is raised before those of its nested
					// controls.
					OnElementAdded(new ElementAddedEventArgs(dragReportControl));
					foreach(var control in controls)
					{
						OnElementAdded(new ElementAddedEventArgs(control));
					}

					// Cleared so that the next drop depends on a fresh DragEnter.
					dragReportControl = null;

					UpdateView();
				}
			}
			catch (InvalidContainerException ex)
			{
				// An InvalidContainerException from the build or the insert names both control
				// types. It is shown as a warning balloon and does not propagate.
				string title = Language.CurrentLanguage.GetString(
					"Reporting.Designer", "InvalidContainerTitle", "Invalid container");

				string text = Language.CurrentLanguage.GetString("Reporting.Designer",
					"InvalidContainerPattern", "{0} is not valid container for {1}",
					ex.TargetControlType.Name, ex.InsertedControlType.Name);

				string caption = string.Empty;
				Balloon balloon = new Balloon();
				// The balloon is anchored to the designer itself, while pt is relative to
				// paintBox. When rulers are visible, both coordinates are shifted by
				// hRuler.FreeSpace. For example, FreeSpace 20 and pt (100, 50) give (120, 70).
				int deltaX = 0;
				int deltaY = 0;
				if(ShowRulers)
				{
					deltaX = hRuler.FreeSpace;
					deltaY = hRuler.FreeSpace;
				}
				balloon.ShowBalloon(title, text, caption, ToolTipIcon.Warning, this,
					new Point(pt.X + deltaX, pt.Y + deltaY), true);
			}
		}

		/// <summary>
		/// Handles the <see cref="Control.DragEnter">DragEnter</see> event of the report designer.
		/// </summary>
		private void paintBox_DragEnter(object sender, DragEventArgs e)
		{
			// Chooses the control that DragDrop will insert. Any other data sets dragReportControl
			// to null, so a later drop inserts nothing.
			if (e.Data.GetDataPresent(typeof(ReportDragData)))
			{
				ReportDragData reportData = (ReportDragData)e.Data.GetData(typeof(ReportDragData));
				// A table is offered only when all of these hold: the navigator is a collection,
				// the expression starts with "GetData", and the navigator has at least one child
				// navigator. Any other field becomes a single text box.
				if (reportData.DataNavigator != null && reportData.DataNavigator.IsCollection &&
					reportData.Expression.StartsWith("GetData") && reportData.DataNavigator.GetChildNavigators().Length > 0)
				{
					dragReportControl = new DataBand();
					return;
				}

				// The text box starts empty, and its Value property is bound to the dragged
				// expression.
				GarteTo.Reporting.DOM.TextBox textBox = new GarteTo.Reporting.DOM.TextBox();
				textBox.Text = string.Empty;
				ReportDataBinding binding = new ReportDataBinding();
				binding.Expression = reportData.Expression;
				binding.PropertyName = "Value";
				textBox.DataBindings.Add(binding);
				dragReportControl = textBox;
				return;
			}

			dragReportControl = null;
		}

		private void manager_ResolveDataSource(object sender, ResolveDataSourceEventArgs args)
		{
			// Without a resolver the args stay unchanged.
			if (DataSourceResolver != null)
			{
				DataSourceResolver.ResolveDataSource(args);
			}
		}

		private void manager_ResolveSubReport(object sender, ResolveSubReportEventArgs args)
		{
			// The template is looked up by name. When no resolver is set, args.Template is left as
			// it was.
			if (SubReportsResolver != null)
			{
				args.Template = SubReportsResolver.GetSubReportTemplate(args.TemplateName);
			}
		}

		private void manager_ResolveSubReportSource(object sender, ResolveSubReportSourceEventArgs args)
		{
			if (SubReportsResolver != null)
			{
				args.ReportSource = SubReportsResolver.GetSubReportSource(args.TemplateName);
			}
		}

		/// <summary>
		/// isPreview blocks a second preview while one is open. The finally block resets it even if
		/// creating or showing the form throws. Nothing happens when the source has no document.
		/// </summary>
		private void RunPreviewForm(IReportSource reportSource)
		{
			if (!isPreview && reportSource.Document != null)
			{
				try
				{
					isPreview = true;
					using (IPreviewForm form = ReportingFormFactory.Factory.CreateUnlicensePreviewForm(reportSource))
					{
						// The preview copies the parent form's window state, so a maximized
						// designer opens a maximized preview.
						form.WindowState = ParentForm.WindowState;
						form.ReportViewer.Source = reportSource;
						// The unlicensed designer's preview is the unlicensed viewer's.
						if (IsUnlicensed)
							form.ReportViewer.DoValidateLicense();
						form.ShowDialog(ParentForm);
					}
                }
                finally
                {
                    isPreview = false;
                }
            }
        }

        private void slot_RenderCompleted(object sender, EventArgs e)
        {
			// Rendering can finish off the UI thread. The preview is then opened through Invoke on
			// the slot manager's owner form when there is one, and otherwise through Invoke on the
			// designer.
			ReportSlot slot = sender as ReportSlot;
			
			if (InvokeRequired)
			{
				if (slot != null && slot.Manager != null && slot.Manager.OwnerForm != null)
				{
					slot.Manager.OwnerForm.Invoke(new RunPreviewFormDelegate(RunPreviewForm), slot);
				}
				else
				{
					Invoke(new RunPreviewFormDelegate(RunPreviewForm), slot);
				}
			}
			else
			{
				RunPreviewForm(slot);
			}
        }

		/// <summary>
		/// Handles the <see cref="GarteTo.Framework.Windows.Forms.TabCollection.IndexChanged">IndexChanged</see> event
		/// of the <see cref="GarteTo.Framework.Windows.Forms.TabCollection">TabCollection</see> object.
		/// </summary>
		/// <seealso cref="PageNumber"/>
		/// <seealso cref="GarteTo.Framework.Windows.Forms.TabCollection.Index"/>
		private void designerPageTab_IndexChanged(object sender, EventArgs e)
		{
			// The comparison avoids setting PageNumber again to the same value.
			if (PageNumber != designerPageTab.Index)
			{
				PageNumber = designerPageTab.Index;
			}
		}

		/// <summary>
		/// The move is recorded as a delete and then an add, both between BeginCommand and
		/// EndCommand. NewPosition is applied after the removal. For example, with three pages,
		/// moving from 0 to 2 removes the page, leaving two, then inserts it at index 2, which is
		/// last.
		/// </summary>
		private void designerPageTab_OrderChanged(object sender, PageOrderEventArgs args)
		{
			BeginCommand();
			Page page = Document.Pages[args.OldPosition];
			Document.Pages.Remove(page);
			AddCommand(new DeleteCommand(page, Document.Pages, args.OldPosition));
			Document.Pages.Insert(args.NewPosition, page);
			AddCommand(new AddCommand(page, Document.Pages, args.NewPosition));
			EndCommand();
			UpdateView();
		}

		/// <summary>
		/// Handles the <see cref="PictureBox.Paint">Paint</see> event of the report designer.
		/// </summary>
		private void paintBox_Paint(object sender, PaintEventArgs e)
		{
			// Paint order sets the layers: background, then the page view, then the mouse mode's
			// overlay, then the ruler mouse indicator on top.
			if (BackgroundBrush != null)
			{
				e.Graphics.FillRectangle(BackgroundBrush, paintBox.ClientRectangle);
			}

			ViewController.Paint(e.Graphics);
			MouseMode.Paint(e);
			RulerMouseVisualizator.Paint(e);
		}

		/// <summary>
		/// Handles the <see cref="PictureBox.Resize">Resize</see> event of the report designer.
		/// </summary>
		private void paintBox_Resize(object sender, EventArgs e)
		{
			// An empty size, such as while minimized, is skipped, so ViewController never receives
			// a zero client size.
			if (!paintBox.Size.IsEmpty)
			{
				ViewController.ClientSize = paintBox.Size;
			}
		}

		/// <summary>
		/// Handles the <see cref="PictureBox.MouseDown">MouseDown</see> event of the report designer.
		/// </summary>
		private void paintBox_MouseDown(object sender, MouseEventArgs e)
		{
			// Focus moves to paintBox so that later key events reach paintBox_KeyDown.
			paintBox.Focus();
			
            bool handled = false;
			// In add mode, ElementAdding is raised on press with newObject's Location. If a
			// subscriber handles it, DesignerMouseDown is not raised and the mouse mode never sees
			// the click.
			if (MouseMode is AddMouseMode)
			{
				IContainerControl parentContainer = Document.Pages[PageNumber].FindParent((MouseMode as AddMouseMode).newObject);
				var args = new ElementAddingEventArgs((MouseMode as AddMouseMode).newObject, (MouseMode as AddMouseMode).newObject.Location, parentContainer);
				OnElementAdding(args);
				handled = args.Handled;
			}

			if (!handled)
			{
				// DesignerMouseDown subscribers can also swallow the click by setting Handled.
				ReportControl control = ViewController.GetObjectAt(new Point(e.X, e.Y));
				DesignerMouseEventArgs args = new DesignerMouseEventArgs(control, MouseMode.GetType().Name, e);
				OnDesignerMouseDown(args);
				handled = args.Handled;
			}

			if (!handled && document != null)
			{
				try
				{
					MouseMode.MouseDown(new MouseModeArgs(e, ModifierKeys));
				}
				catch (InvalidContainerException ex)
				{
					string title = Language.CurrentLanguage.GetString("Reporting.Designer",
						"InvalidContainerTitle", "Invalid container");

					string text = Language.CurrentLanguage.GetString("Reporting.Designer",
						"InvalidContainerPattern", "{0} is not valid container for {1}",
						ex.TargetControlType.Name, ex.InsertedControlType.Name);

					string caption = string.Empty;
					// The balloon is anchored to paintBox, so the mouse location is used as it is,
					// without the ruler offset used in paintBox_DragDrop.
					Point pt = e.Location;
					Balloon balloon = new Balloon();
					balloon.ShowBalloon(title, text, caption, ToolTipIcon.Warning, paintBox, new Point(pt.X, pt.Y), true);
				}
			}
			// The cursor is refreshed even when the click was handled or no document is loaded.
			RefreshCursor();
		}

		/// <summary>
		/// Handles the <see cref="PictureBox.MouseUp">MouseUp</see> event of the report designer.
		/// </summary>
		private void paintBox_MouseUp(object sender, MouseEventArgs e)
		{
			bool addingSuccess = false;
            ReportControl newCreatedControl = null;
			// The add result and the new object are read before MouseMode.MouseUp runs.
			// ElementAdded is then raised after the mode has finished handling the release.
			if (MouseMode is AddMouseMode)
			{
				addingSuccess = ((MouseMode as AddMouseMode).OperationResult == AddOperationResult.Success);
                newCreatedControl = (MouseMode as AddMouseMode).newObject;
			}

			if (document != null)
			{
				MouseModeArgs args = new MouseModeArgs(e, ModifierKeys);
				MouseMode.MouseUp(args);
			}

			if (addingSuccess)
			{
				OnElementAdded(new ElementAddedEventArgs(newCreatedControl));
			}

			// DesignerMouseUp is raised even when no document is loaded, and it cannot cancel
			// anything.
			ReportControl control = ViewController.GetObjectAt(new Point(e.X, e.Y));
			OnDesignerMouseUp(new DesignerMouseEventArgs(control, MouseMode.GetType().Name, e));
			RefreshCursor();
		}

		/// <summary>
		/// Handles the <see cref="PictureBox.MouseMove">MouseMove</see> event of the report designer.
		/// </summary>
		private void paintBox_MouseMove(object sender, MouseEventArgs e)
		{
			MouseMode.MouseMove(new MouseModeArgs(e, ModifierKeys));

			// controlIsPressed comes from the key handlers. Holding Ctrl while a select-mode drag
			// is in progress shows the drag cursor.
			if((controlIsPressed) && (MouseMode is SelectMouseMode) && ((MouseMode as SelectMouseMode).drag))
			{
				MouseMode.cursor = ReportCursors.Drag;
			}

			RefreshCursor();

			ReportControl control = ViewController.GetObjectAt(new Point(e.X, e.Y));
			string toolTip = string.Empty;
			if (control != null)
			{
				toolTip = control.GetDesignerToolTip();
			}

			// The tooltip is set only when its text changes, instead of on every mouse move.
			if (this.toolTip.GetToolTip(this.paintBox) != toolTip)
			{
				this.toolTip.SetToolTip(this.paintBox, toolTip);
			}
		}

		/// <summary>
		/// Handles the <see cref="PictureBox.MouseWheel">MouseWheel</see> event of the report designer.
		/// </summary>
		private void paintBox_MouseWheel(object sender, MouseEventArgs e)
		{
			paintBox.Focus();

			MouseMode.MouseWheel(new MouseModeArgs(e, ModifierKeys));
		}

		/// <summary>
		/// Handles the <see cref="GarteTo.Reporting.Designer.SelectionGroup.SelectionChanged">SelectionChanged</see> event of the selection group.
		/// </summary>
		/// <seealso cref="SelectionGroup"/>
		private void SelectionChanged(object sender, EventArgs e)
		{
			// toolsArgs is flagged so the UpdateView at the end of this method sees a selection
			// change.
			toolsArgs.SelectionChange = true;

			// An empty selection falls back to the document, so there is always a selected object.
			if (Selection.IsEmpty)
			{
				Selection.SelectedObject = document;
			}
			else if (Selection.SelectedObject is Page)
			{
				// Selecting a page in the selection switches the designer to that page.
				if (CurrentPage != Selection.SelectedObject)
				{
					PageNumber = document.Pages.IndexOf((Page)Selection.SelectedObject);
				}
			}
			else
			{
				// When the main control is on another page, the designer switches to that page.
				// Main is saved first and assigned again after the switch, so the same control
				// stays the main one.
				if (Selection.Main.Page != CurrentPage)
				{
					ReportControl control = Selection.Main;
					PageNumber = document.Pages.IndexOf(Selection.Main.Page);
					Selection.Main = control;
				}
			}
			UpdateView();
		}

		/// <summary>
		/// Handles the <see cref="ScrollBar.Scroll">Scroll</see> event of the horizontal scrool bar.
		/// </summary>
		private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			// The scroll bars drive the view position directly, with no range check here.
			ViewController.HScrollBarPosition = e.NewValue;
		}

		/// <summary>
		/// Handles the <see cref="ScrollBar.Scroll">Scroll</see> event of the vertical scrool bar.
		/// </summary>
		private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			ViewController.VScrollBarPosition = e.NewValue;
		}

		/// <summary>
		/// Handles the <see cref="PictureBox.KeyDown">KeyDown</see> event of the report designer.
		/// </summary>
		private void paintBox_KeyDown(object sender, KeyEventArgs e)
		{
			//Action for space key
			if (e.KeyData == Keys.Space && (MouseMode is SelectMouseMode))
			{
				// Space in select mode switches to pan mode for as long as the key is held. The
				// next KeyUp of any key restores select mode.
				shouldReturnToSelectMode = true;
				MouseMode = DesignerMouseMode.Pan;
				RefreshCursor();
			}

			controlIsPressed = ((e.KeyData & Keys.Control) != Keys.None);
			if ((controlIsPressed==true) && (MouseMode is SelectMouseMode) && ((MouseMode as SelectMouseMode).drag == true))
			{
				MouseMode.cursor = ReportCursors.Drag;
				RefreshCursor();
			}
			
			bool needToUpdateView = false;
			// panStep is one screen pixel in page units, used for Shift+arrow fine panning. For
			// example, ScaleFactor 2 and Zoom.Scale 0.5 give 1 / 2 / 0.5 = 1.
			double panStep = 1.0 / ViewController.ScaleFactor / ViewController.Zoom.Scale;
			//замораживает элем в перемещении для того, чтобы можно было сменить объект(ячейку таблицы)
			if ((MouseMode is SelectMouseMode) == true)
			{
				if (hotKeyManager.ContainsKey(e.KeyData) == true)
				{
					(MouseMode as SelectMouseMode).drag = false;
				}
			}

			// A key handled by a registered hotkey ends processing here, so none of the handling
			// below runs.
			if (hotKeyManager.HandleKeyDown(e.KeyData, false))
			{
				return;
			}

			// The Apps key opens the context menu at the centre of the main selected control.
			// Internal units are converted to pixels and then to screen coordinates. For example,
			// X 100 px and width 40 px give a client X of 120.
			if (e.KeyCode == Keys.Apps)
			{
				if (Selection.Main == null)
				{
					return;
				}
				ShowContextMenu(paintBox.PointToScreen(
					new Point(
						(int)(Unit.Convert(Selection.Main.Location.X, Unit.InternalUnit, Unit.Pixel) +
						Unit.Convert(Selection.Main.Size.X / 2, Unit.InternalUnit, Unit.Pixel)),
						(int)(Unit.Convert(Selection.Main.Location.Y, Unit.InternalUnit, Unit.Pixel) +
						Unit.Convert(Selection.Main.Size.Y / 2, Unit.InternalUnit, Unit.Pixel)))));
				return;
			}
			else
				if (e.KeyCode == Keys.Escape)
				{
					// Escape in add mode drops the pending add command and returns to the previous
					// mouse mode. Escape is handled again in the switch below.
					if (MouseMode is AddMouseMode)
					{
						ResetActiveCommand();
						MouseMode = PrevMouseMode;
						RefreshCursor();
					}
				}

            // Each selected item gets ProcessKey, which may append commands to one composite. Any
            // commands become a single history entry and cause an UpdateView at the end. If there
            // are none, Tab moves the selection forward and Shift+Tab moves it back.
            if (MouseMode is SelectMouseMode && !Selection.IsEmpty)
            {
                var command = new CompositeCommand();
                foreach (var item in Selection.Selection)
                {
                    ProcessKey(item, e, command);
                }
                needToUpdateView = command.Commands.Count > 0;
                if (needToUpdateView)
                {
                    AddCommand(command);
                }
                else
                {
                    switch(e.KeyCode)
                    {
                        case Keys.Tab:
                        {
                            if (!e.Shift)
                            {
                                    Selection.Next();
                            }
                            else
                            {
                                    Selection.Prev();
                            }
                            break;
                        }
                    }
                }
            }

			//pan view
			if (!e.Shift && !e.Control && !e.Alt)
			{
				// These keys act only with no modifier held. Separator is explicitly ignored.
				switch (e.KeyCode)
				{
					case Keys.Separator:
						break;
					case Keys.Next:
						{
							ViewController.PageDown();
							break;
						}
					case Keys.Prior:
						{
							ViewController.PageUp();
							break;
						}
					case Keys.Home:
						{
							ViewController.PageHome();
							break;
						}
					case Keys.End:
						{
							ViewController.PageEnd();
							break;
						}
					case Keys.Escape:
						{
                            // With a main selection, Escape cancels any pending move or drag and
                            // selects the main control's parent. Otherwise it clears the
                            // selection, and SelectionChanged then falls back to the document.
                            if(Selection.Main!=null)
                            {
								SelectMouseMode mode = MouseMode as SelectMouseMode;
                                if (mode != null)
                                {
                                    mode.ResetMovements();
                                    mode.drag = false;
                                }
                                Selection.Select(Selection.Main.Parent as ReportControl);
							}
							else
                            {
                                Selection.Clear();
                            }
                            break;
						}
					case Keys.Add:
						{
							ViewController.ZoomIn();
							break;
						}
					case Keys.Subtract:
						{
							ViewController.ZoomOut();
							break;
						}
				}
			}

			#region pan view

			if (Document != null)
			{
				// Arrow keys pan the view only when they are not moving a selection: outside
				// select mode, with an empty selection, or with a page selected. Plain arrows move
				// by the document's GridStep, Shift+arrows by panStep, and Ctrl+G opens the
				// go-to-page dialog.
				if (!(MouseMode is SelectMouseMode) || Selection.IsEmpty || Selection.Main is Page)
				{
					if (!e.Shift && !e.Control && !e.Alt)
					{
						switch (e.KeyCode)
						{
							case Keys.Up:
								{
									// Up pans by a positive Y and Down by a negative Y. Left and
									// Right follow the same pattern on X.
									ViewController.PanView(0, Document.GridStep);
									break;
								}
							case Keys.Down:
								{
									ViewController.PanView(0, -Document.GridStep);
									break;
								}
							case Keys.Left:
								{
									ViewController.PanView(Document.GridStep, 0);
									break;
								}
							case Keys.Right:
								{
									ViewController.PanView(-Document.GridStep, 0);
									break;
								}
						}
					}
					else if (e.Shift && !e.Control && !e.Alt)
					{
						switch (e.KeyCode)
						{
							case Keys.Up:
								{
									ViewController.PanView(0, panStep);
									break;
								}
							case Keys.Down:
								{
									ViewController.PanView(0, -panStep);
									break;
								}
							case Keys.Left:
								{
									ViewController.PanView(panStep, 0);
									break;
								}
							case Keys.Right:
								{
									ViewController.PanView(-panStep, 0);
									break;
								}
						}
					}
						// goto page number dialog
					else if (!e.Shift && e.Control && !e.Alt)
					{
						switch (e.KeyCode)
						{
							case Keys.G:
								{
									ShowGotoPageDialog();
									break;
								}
						}
					}
				}
			}

			#endregion pan view
			// Only the ProcessKey commands set this flag. The other keys above refresh through
			// their own calls.
			if (needToUpdateView)
			{
				UpdateView();
			}
		}

		/// <summary>
		/// Handles the <see cref="PictureBox.KeyUp">KeyUp</see> event of the report designer.
		/// </summary>
		private void paintBox_KeyUp(object sender, KeyEventArgs e)
		{
			//Action for space key
			if (shouldReturnToSelectMode)
			{
				// Any key release ends the temporary pan started by Space.
				shouldReturnToSelectMode = false;
				MouseMode = DesignerMouseMode.Select;
				RefreshCursor();
			}

			controlIsPressed = ((e.KeyData & Keys.Control) != Keys.None);
			// Once Ctrl is no longer reported, select mode returns to the SizeAll cursor instead
			// of the drag cursor.
			if ((controlIsPressed == false) && (MouseMode is SelectMouseMode))
			{
				MouseMode.cursor = Cursors.SizeAll;
				RefreshCursor();
			}

			// The SelectBrothersSelectParent press counter is reset unless the released key still
			// reports both Ctrl and Shift.
			if (((e.KeyData & Keys.Control) == Keys.None) || ((e.KeyData & Keys.Shift) == Keys.None))
			{
				(actionByItem["SelectBrothersSelectParent"] as SelectBrothersSelectParentAction).ResetPressCounter();
			}
		}

		/// <summary>
		/// Focuses the drawing area when the designer becomes visible.
		/// </summary>
		private void ReportDesigner_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				paintBox.Focus();
			}
		}

		#endregion Private Methods

		#region Internal Methods

		/// <summary>
		/// Localizes designer depending on current local data.
		/// </summary>
		public void LocalizeDesigner()
		{
			// Action texts are relocalized, and the selection-change flag is set so the following
			// UpdateView also refreshes selection-dependent UI.
			LocalizeActions();

			toolsArgs.SelectionChange = true;

			UpdateView();
		}

		/// <summary>
		/// Overrides the <see cref="UserControl.OnLoad">OnLoad</see> method of UserControl 
		/// in order to localize the report designer.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Localization of lp runs before the designer's own localization.
			lp.Localize();
			LocalizeDesigner();
		}

		private void hRuler_MouseDown(object sender, MouseEventArgs e)
		{
			// A left double-click on the horizontal ruler toggles the rulers on or off.
			if (e.Button == MouseButtons.Left && e.Clicks == 2)
			{
				ShowRulers = !ShowRulers;
			}
		}

		#endregion Internal Methods

		#region Events

		/// <summary>
		/// Represents the handler of the <see cref="GarteTo.Reporting.Designer.DesignerMouseEventHandler.DesignerMouseDown">DesignerMouseDown</see> event.
		/// </summary>
		public event DesignerMouseEventHandler DesignerMouseDown
		{
			// The explicit accessors keep subscribers in mouseDownHandler through Delegate.Combine
			// and Delegate.Remove. OnDesignerMouseDown invokes that field.
			add { mouseDownHandler = (DesignerMouseEventHandler) Delegate.Combine(mouseDownHandler, value); }
			remove { mouseDownHandler = (DesignerMouseEventHandler) Delegate.Remove(mouseDownHandler, value); }
		}
		/// <summary>
		/// Represents the handler of the <see cref="GarteTo.Reporting.Designer.DesignerMouseEventHandler.DesignerMouseUp">DesignerMouseUp</see> event.
		/// </summary>
		public event DesignerMouseEventHandler DesignerMouseUp
		{
			add { mouseUpHandler = (DesignerMouseEventHandler) Delegate.Combine(mouseUpHandler, value); }
			remove { mouseUpHandler = (DesignerMouseEventHandler) Delegate.Remove(mouseUpHandler, value); }
		}

		/// <summary>
		/// Raises the <see cref="GarteTo.Reporting.Designer.DesignerMouseEventHandler.DesignerMouseDown">DesignerMouseDown</see> event.
		/// </summary>
		/// <param name="args">A <see cref="GarteTo.Reporting.Designer.DesignerMouseEventArgs"/> that contains the event data.</param>
		public virtual void OnDesignerMouseDown(DesignerMouseEventArgs args)
		{
			// When there are no subscribers the field is null, and raising the event does nothing.
			if (mouseDownHandler != null)
				mouseDownHandler(this, args);
		}

		/// <summary>
		/// Raises the <see cref="GarteTo.Reporting.Designer.DesignerMouseEventHandler.DesignerMouseUp">DesignerMouseUp</see> event.
		/// </summary>
		/// <param name="args">A <see cref="GarteTo.Reporting.Designer.DesignerMouseEventArgs"/> that contains the event data.</param>
		public virtual void OnDesignerMouseUp(DesignerMouseEventArgs args)
		{
			if (mouseUpHandler != null)
				mouseUpHandler(this, args);
		}


		/// <summary>
		/// Represents the handler of the <see cref="GarteTo.Reporting.Designer.ElementAddingEventHandler.ElementAdding">ElementAdding</see> event.
		/// </summary>
		public event ElementAddingEventHandler ElementAdding
		{
			// Subscribers are kept in elementAddingHandler. Because the args are passed by
			// reference, a subscriber's Handled flag is visible to the caller after
			// OnElementAdding returns.
			add { elementAddingHandler = (ElementAddingEventHandler) Delegate.Combine(elementAddingHandler, value); }
			remove { elementAddingHandler = (ElementAddingEventHandler) Delegate.Remove(elementAddingHandler, value); }
		}

		/// <summary>
		/// Represents the handler of the <see cref="GarteTo.Reporting.Designer.ElementAddedEventHandler.ElementAdded">ElementAdded</see> event.
		/// </summary>
		public event ElementAddedEventHandler ElementAdded
		{
			add { elementAddedHandler = (ElementAddedEventHandler) Delegate.Combine(elementAddedHandler, value); }
			remove { elementAddedHandler = (ElementAddedEventHandler) Delegate.Remove(elementAddedHandler, value); }
		}

		/// <summary>
		/// Raises the <see cref="GarteTo.Reporting.Designer.ElementAddingEventHandler.ElementAdding">ElementAdding</see> event.
		/// </summary>
		/// <param name="args">A <see cref="GarteTo.Reporting.Designer.ElementAddingEventArgs"/> that contains the event data.</param>
		public virtual void OnElementAdding(ElementAddingEventArgs args)
		{
			// Callers in this file read args.Handled afterwards to cancel the addition.
			if (elementAddingHandler != null)
				elementAddingHandler(this, args);
		}

		/// <summary>
		/// Raises the <see cref="GarteTo.Reporting.Designer.ElementAddedEventHandler.ElementAdded">ElementAdded</see> event.
		/// </summary>
		/// <param name="args">A <see cref="GarteTo.Reporting.Designer.ElementAddedEventArgs"/> that contains the event data.</param>
		public virtual void OnElementAdded(ElementAddedEventArgs args)
		{
			if (elementAddedHandler != null)
				elementAddedHandler(this, args);
		}

		/// <summary>
		/// Represents the handler of the <see cref="GarteTo.Reporting.Designer.AttachedDocumentChangedEventHandler.AttachedDocumentChanged">AttachedDocumentChanged</see> event.
		/// </summary>
		public event AttachedDocumentChangedEventHandler AttachedDocumentChanged
		{
			// Subscribers are kept in attachedDocumentChangedHandler, which
			// OnAttachedDocumentChanged invokes.
			add { attachedDocumentChangedHandler = (AttachedDocumentChangedEventHandler) Delegate.Combine(attachedDocumentChangedHandler, value); }
			remove { attachedDocumentChangedHandler = (AttachedDocumentChangedEventHandler) Delegate.Remove(attachedDocumentChangedHandler, value); }
		}

		/// <summary>
		/// Raises the <see cref="GarteTo.Reporting.Designer.AttachedDocumentChangedEventHandler.AttachedDocumentChanged">AttachedDocumentChanged</see> event.
		/// </summary>
		/// <param name="args">A <see cref="System.EventArgs"/> that contains the event data.</param>
		public virtual void OnAttachedDocumentChanged(EventArgs args)
		{
			if (attachedDocumentChangedHandler != null)
				attachedDocumentChangedHandler(this, args);
		}


		#endregion Events
		private void saveFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Choosing an existing read-only file shows an error and cancels, which keeps the save
			// dialog open. A path with no existing file is accepted as it is.
			if(File.Exists(saveFileDialog.FileName))
			{
				if ((File.GetAttributes(saveFileDialog.FileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
				{
					string message = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner",
						"FileIsReadOnly", "File is read-only");
					FrameworkFormFactory.Factory.ShowMessage(message, productName,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
				}
			}
		}
		
		private void slot_HyperlinkClick(object sender, HyperlinkEventArgs e)
		{
			// The event is passed on to the reportSlot field rather than to the sender, and only
			// when that field is set.
			if(reportSlot != null)
			{
				reportSlot.OnHyperlinkClick(e);
			}
		}

		private void slot_GetReportParameter(object sender, GetReportParameterEventArgs e)
		{
			// Parameter requests are passed on to reportSlot in the same way. Without it the args
			// stay unchanged.
			if(reportSlot != null)
			{
				reportSlot.OnGetReportParameter(e);
			}
		}

		private void Language_CurrentLangugeChanged(object sender, EventArgs e)
		{
			// A language change relocalizes only the actions. It does not set the selection flag
			// or call UpdateView the way LocalizeDesigner does.
			LocalizeActions();
		}

    }
    #endregion ReportDesigner
}
