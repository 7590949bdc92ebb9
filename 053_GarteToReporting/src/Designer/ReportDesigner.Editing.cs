/*
 * Handles the editing side of the report designer. It keeps control names unique, stacks bands on
 * the current page, changes z-order, copies and pastes controls through the clipboard as
 * serialized text, moves controls and pages by drag and drop, deletes the selection and adds
 * pages. Most edits change the document model directly and then record AddCommand, DeleteCommand
 * or ChangePropertyCommand entries. Those entries are grouped by BeginCommand/EndCommand or
 * AddCompositeCommand, and Undo can reverse such a group. The shared nameList and badNames are
 * rebuilt by MakeNameList before any name check, and most operations end with UpdateView or
 * LayoutBands.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Logging;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Licensing;
using GarteTo.Reporting.View;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Data.Design;


using IContainerControl = GarteTo.Reporting.DOM.IContainerControl;
using ContainerControl = GarteTo.Reporting.DOM.ContainerControl;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// Represents report designer.
	/// </summary>
	public partial class ReportDesigner : UserControl, IReportDesignerService, IServiceProvider, IMeasureUnitService, ILocalize, IUniqueNameService
	{
		#region IReportDesignerService Members

		/// <summary>
		/// Clears the selection if it contains objects that are not part of the template.
		/// <seealso cref="Selection"/>
		/// </summary>
		private void ValidateSelection()
		{
			// For a template the selection survives only if every selected control is still in the
			// name list, and one miss clears all of it. For any other document the selection is
			// always cleared.
			if (Document.IsTemplate)
			{
				// Rebuilds nameList from the current pages, so a control that is no longer in the
				// document is not found.
				MakeNameList();

				foreach (ReportControl control in Selection.Selection)
				{
					// Matches by control object, not by name. A selected control whose name was a
					// duplicate sits in badNames, not nameList, so it also triggers the clear.
					if (!NameList.ContainsValue(control))
					{
						// One missing control is enough, so the loop stops after clearing.
						Selection.Clear();
						break;
					}
				}
			}
			else Selection.Clear();
		}

		/// <summary>
		/// Throws an exception if document is null.
		/// </summary>
		private void CheckDocument()
		{
			// Callers run this before touching Document.Pages, so an empty designer fails with a
			// reporting exception and not a null reference.
			if (Document == null)
				throw ReportingExceptionBuilder.DocumentIsEmpty();
		}

		#endregion
		#region Layouting
        
		/// <summary>
		/// Shows custom zoom dialog box to input zoom scale manually.
		/// </summary>
		public void ShowCustomZoomDialog()
		{
			using (IZoomScaleForm dlg = ReportingFormFactory.Factory.CreateZoomScaleForm())
			{
				// The dialog starts at the current scale, and the zoom is replaced only when the
				// user confirms with OK.
				dlg.ZoomScale = ViewController.Zoom.Scale;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					ViewController.Zoom = new Zoom(dlg.ZoomScale);
			}
		}

		/// <summary>
		/// Shows dialog box to select a report page to go to.
		/// </summary>
		public void ShowGotoPageDialog()
		{
			CheckDocument();
			using (IPageNumberForm dlg = ReportingFormFactory.Factory.CreatePageNumberForm())
			{
				// Passes the current page and the page count so the dialog can offer a choice
				// within the document.
				dlg.SetParams(PageNumber, Document.Pages.Count);
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					ViewController.BeginUpdate();
					// The finally keeps BeginUpdate and EndUpdate paired even if setting
					// PageNumber or PageHome throws.
					try
					{
						PageNumber = dlg.PageNumber;
						ViewController.PageHome();
					}
					finally
					{
						ViewController.EndUpdate();
					}
				}
			}
		}

		#region Arranging Bands

		/// <summary>
		/// Checks whether an object is of one of the section types.
		/// </summary>
		/// <param name="obj">Object to check.</param>
		/// <returns>True if the type of this object is one of the section types, else false.</returns>
		private bool IsSectionType(object obj)
		{
			foreach (Type t in _sectionTypes)
			{
				// Exact type comparison, so a subclass of a listed section type is not treated as
				// a section.
				if (obj.GetType() == t) return true;
			}
			return false;
		}

		/// <summary>
		/// Layouts the band.
		/// </summary>
		/// <param name="band">The band.</param>
		private void LayoutBand(BandBase band)
		{
			// Section bands are left alone unless IcreaseSectionsHeightDuringLayout is set.
			if (!IcreaseSectionsHeightDuringLayout && IsSectionType(band)) return;

			double max = 0;
			double temp;

			// The band can only grow, to the lowest bottom edge among its children. With child
			// bottoms 30 and 52 and height 40, the size becomes (X, 52); if the maximum were 35,
			// the height would stay 40.
			foreach (ReportControl c in band.Controls)
			{
				temp = c.Bounds.Bottom;
				max = Math.Max(temp, max);
			}
			if (max > band.Size.Height)
			{
				Vector v = new Vector(band.Size.X, max);
				// The command stores new and old size before the assignment so the old value is
				// kept. It is recorded only when the size really changes.
				if (v != band.Size) AddCommand(new ChangePropertyCommand(band, "Size", v, band.Size));
				band.Size = v;
			}
		}

		/// <summary>
		/// Layouts the data band.
		/// </summary>
		/// <param name="band">The band.</param>
		private void LayoutDataBand(RegularBandBase band)
		{
			// layout current band
			double bandCurrentPos = 45 + GridStep / 2;
			// Child bands are stacked from Y = 45 + GridStep/2 inside this band. For example,
			// GridStep 10 starts them at 50 before snapping. Nested data bands, SideBySide and
			// BandContainer are laid out recursively first, so their height is final before the
			// next position is taken from their bottom.
			BandBase[] bands = GetSortedBands(band);
			Vector v;
			foreach (BandBase c in bands)
			{
			    if (c is DataBandBase || c is SideBySide || c is BandContainer)
			    {
					LayoutDataBand(c as RegularBandBase);
			    }
			    else LayoutBand(c);

				// Quant snaps the position to the grid. The move is recorded only if the location
				// actually changes.
				v = new Vector(0, bandCurrentPos).Quant(GridStep, GridStep);
                if (v != c.Location) AddCommand(new ChangePropertyCommand(c, "Location", v, c.Location));
                c.Location = v;				
				// The next band starts below this band's bottom, with a gap of 45 + GridStep/2
				// snapped to the grid in Y.
				bandCurrentPos = c.Bounds.Bottom + new Vector(0, 45 + GridStep / 2).QuantY(GridStep).Y;
			}

			// Unlike LayoutBand, this sets the height outright, so the band can shrink. The height
			// becomes the last bottom plus one gap, or just the initial offset when there are no
			// child bands.
			v = new Vector(band.Size.X, bandCurrentPos);
            if (v != band.Size) AddCommand(new ChangePropertyCommand(band, "Size", v, band.Size));
            band.Size = v;			
		}

		/// <summary>
		/// Sort bands in container according to SortPriority.
		/// </summary>
		private BandBase[] GetSortedBands(IContainerControl cont)
		{
			// Only BandBase children take part; other controls in the container are ignored.
			ArrayList arr = new ArrayList();
			foreach (ReportControl c in cont.Controls)
			{
				if (c is BandBase) arr.Add(c);
			}
			BandBase[] bands = (BandBase[])arr.ToArray(typeof(BandBase));
			// Exchange sort by ascending SortPriority, with ties broken by lower Y first. For
			// example, (2, y10), (1, y50), (1, y20) becomes (1, y20), (1, y50), (2, y10).
			for (int i = 0; i < bands.Length; i++)
			{
				for (int j = i + 1; j < bands.Length; j++)
				{
					if (bands[i].SortPriority > bands[j].SortPriority || (bands[i].SortPriority == bands[j].SortPriority && bands[i].Location.Y > bands[j].Location.Y))
					{
						BandBase temp = bands[i];
						bands[i] = bands[j];
						bands[j] = temp;
					}
				}
			}

			return bands;
		}

		/// <summary>
		/// Layouts the page.
		/// </summary>
		/// <param name="p">The page.</param>
		private void LayoutPage(Page p)
		{
            // Any layout failure is logged, its stack trace is shown in a message box, and the
            // exception is thrown on to the caller.
            try
            {
				// layout bands of the page
				if (p != null)
				{
					// Page bands start at the page's top margin. The page itself is never resized
					// here, unlike a data band.
					double bandCurrentPos = p.Margins.Top;
					BandBase[] bands = GetSortedBands(p);
					foreach (BandBase c in bands)
					{
					    if (c is DataBandBase || c is SideBySide || c is BandContainer)
					    {
							LayoutDataBand(c as RegularBandBase);
					    }
					    else LayoutBand(c);

					    // Adds half a grid step before snapping, then records the move only if the
					    // location differs.
					    Vector v = new Vector(0, bandCurrentPos + GridStep/2).Quant(GridStep, GridStep);
                        if (v != c.Location) AddCommand(new ChangePropertyCommand(c, "Location", v, c.Location));
                        c.Location = v; 					    
						bandCurrentPos = c.Bounds.Bottom + new Vector(0, 45 + GridStep / 2).QuantY(GridStep).Y;
					}
				}

            }
            catch (Exception e)
            {
                string msg = Language.CurrentLanguage.GetString(
                    "Reporting.Designer.ReportDesigner", "PleaseSendScreenShoot", "Please do the screenshot and send it me!");

				Logger.WriteDebug("Error layouting page " + e.ToString());
                    
				FrameworkFormFactory.Factory.ShowMessage(
					e.StackTrace, msg);
				throw e;
            }
		}

		/// <summary>
		/// Layouts the bands.
		/// </summary>
		public void LayoutBands()
		{
			// Does nothing when automatic band layout is off. Otherwise all location and size
			// changes from one pass over the current page are grouped into a single command.
			if (autoLayoutBands)
			{
				BeginCommand();
				LayoutPage(CurrentPage);
				EndCommand();
				UpdateView();
			}
		}

		#endregion

        private int GetReportControlPos(ReportControl control)
        {
            // The index in the parent's collection is the control's z-order position, so the
            // parent must be a container.
            IContainerControl cont = control.Parent as IContainerControl;
            return cont.Controls.IndexOf(control);
        }

		/// <summary>
		/// Changes z-order.
		/// </summary>
		/// <param name="r">The <see cref="ReportControl"/> object.</param>
		/// <param name="oldPos">Old pos of control in the collection.</param>
        private void ChageZOrderCommand(ReportControl r, int oldPos)
        {
            // The control has already been moved when this runs. Only the change is recorded: a
            // delete at the old index followed by an add at the new index, read after the move.
            BeginCommand();
            AddCommand(new DeleteCommand(r, (r.Parent as IContainerControl).Controls, oldPos));
            AddCommand(new AddCommand(r, (r.Parent as IContainerControl).Controls, GetReportControlPos(r)));
            EndCommand();
            UpdateView();
        }
        /// <summary>
        /// Brings selected object to front.
        /// </summary>
		public void BringSelectionToFront()
		{
		    // Acts only on a single selection; a multiple selection leaves the order unchanged.
		    if (Selection.IsSingle)
		    {
                // The old position must be captured before BringToFront changes it.
                int oldPos = GetReportControlPos(Selection.Single);
                Selection.Single.BringToFront();
                ChageZOrderCommand(Selection.Single, oldPos);
		    }

		}

		/// <summary>
		/// Sends selected object to back.
		/// </summary>
		public void SendSelectionToBack()
		{
            if (Selection.IsSingle)
            {
                // Same pattern as BringSelectionToFront: capture the index, move, then record.
                int oldPos = GetReportControlPos(Selection.Single);
                Selection.Single.PutToBack();
                ChageZOrderCommand(Selection.Single, oldPos);
            }
		}

		/// <summary>
		/// Moves object backward.
		/// </summary>
		public void MoveSelectionBack()
		{
            if (Selection.IsSingle)
            {
                // Same capture, move and record pattern for a one-step move backward.
                int oldPos = GetReportControlPos(Selection.Single);
                Selection.Single.MoveBackward();
                ChageZOrderCommand(Selection.Single, oldPos);
            }
		}

		/// <summary>
		/// Moves object forward.
		/// </summary>
		public void MoveSelectionForward()
		{
            if (Selection.IsSingle)
            {
                // Same capture, move and record pattern for a one-step move forward.
                int oldPos = GetReportControlPos(Selection.Single);
                Selection.Single.MoveForward();
                ChageZOrderCommand(Selection.Single, oldPos);
            }
		}
		#endregion
		#region Layers
		/// <summary>
		/// Adds the names of the container and its controls.
		/// </summary>
		internal void AddNames(ReportControl inContainer)
		{
			// Walks a control and, recursively, all nested containers. The first control with a
			// given name owns it in nameList, and every later control with that name goes to
			// badNames.
			IContainerControl cont = inContainer as IContainerControl;
			if (nameList.Contains(inContainer.Name))
			{
				badNames.Add(inContainer);
			}
			else nameList.Add(inContainer.Name, inContainer);

			if (cont != null)
			{
				foreach (ReportControl c in cont.Controls)
				{
                    // A nested container registers its own name when AddNames is entered for it,
                    // so it is not added twice here.
                    if (c is IContainerControl)
                    {
						AddNames(c);
                    }
                    else if (nameList.Contains(c.Name)) badNames.Add(c);
					else nameList.Add(c.Name, c);
				}
			}
		}

		/// <summary>
		/// Renames objects with bad names.
		/// </summary>
		internal void RenameBadNames()
		{
			// Each control with a duplicate name gets a fresh name. SetNewName adds that name to
			// nameList at once, so later renames in the same loop cannot reuse it. badNames is not
			// cleared here.
			if (badNames.Count > 0)
			{
				foreach (ReportControl cont in badNames)
				{
					SetNewName(cont);
				}
			}
		}

		/// <summary>
		/// Checks the names.
		/// </summary>
		private void CheckNames()
		{
			CheckNames(true);
		}

		/// <summary>
		/// Rebuilds the name lists. If duplicates exist, it optionally shows an error and then
		/// renames them.
		/// </summary>
		private void CheckNames(bool allowMessages)
		{
			MakeNameList();

			if (badNames.Count > 0)
			{
				if (allowMessages)
				{
					string msg = Language.CurrentLanguage.GetString(
						"Reporting.Designer.ReportDesigner", "TemplateIncludesDuplicateNames", "Template includes duplicate names.");
					FrameworkFormFactory.Factory.ShowMessage(
						msg, productName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				RenameBadNames();
			}
		}

		/// <summary>
		/// Add names of report controls to nameList
		/// </summary>
		internal void MakeNameList()
		{
			// Both lists are cleared first so stale entries never survive. With no document or no
			// pages, both stay empty.
			nameList.Clear();
			badNames.Clear();
			if (Document != null && Document.Pages != null)
				foreach (Page p in Document.Pages)
				{
					AddNames(p);
				}
		}

		private void SetNewName(ReportControl r)
		{
			// The base name is the type name with its first letter lowercased, followed by the
			// smallest free positive number. For a TextBox with textBox1 and textBox2 taken, it
			// picks textBox3.
			string baseName = r.GetType().Name;
			baseName = baseName.Substring(0, 1).ToLower() + baseName.Substring(1);
			int i = 1;
			for (; i < Int32.MaxValue; i++)
			{
				if (!nameList.ContainsKey(baseName + i.ToString())) break;
			}

			r.Name = baseName + i.ToString();
			// Registers the new name right away so the next generated name skips it.
			nameList.Add(r.Name, r);
		}

		internal string GetNewName(string prefix)
		{
			// For a template, returns the prefix with its first letter lowercased plus the
			// smallest unused number, checked against a freshly rebuilt list. For other documents
			// it returns the lowercased prefix with no number.
			prefix = prefix.Substring(0, 1).ToLower() + prefix.Substring(1);
			if (Document.IsTemplate)
			{
				MakeNameList();
				for (int i = 1; i < Int32.MaxValue; i++)
				{
					if (!nameList.ContainsKey(prefix + i.ToString()))
					{
						return prefix + i.ToString();
					}
				}
			}
			return prefix;
		}

		#endregion

        /// <summary>
        /// Check the uniqueness of realized object in the template.
        /// </summary>
        /// <param name="objectName">Name of the object.</param>
        /// <returns>True if template contains only one object with this name, else false.</returns>
        /// <exception cref="ArgumentNullException">objectName</exception>
        public bool CheckExistName(string objectName)
        {
			// Rebuilds the list first. Returns true when no control uses the name, meaning the
			// name is free.
			MakeNameList();
            return !nameList.Contains(objectName);
        }

        /// <summary>
        /// Check validation of name. 
        /// </summary>
        /// <param name="objectName">Name of the object.</param>
        /// <returns>True if name is valid, else false.</returns>
        public bool CheckName(string objectName)
        {
            // A valid name is non-empty, uses only letters, digits or underscores, and starts with
            // a letter or underscore. "_a1" passes, while "1a" and "a-b" fail. Letters and digits
            // follow Char rules, so Unicode letters are accepted.
            bool isCorrect = !(objectName == null || objectName == string.Empty);
            if (isCorrect)
            {
                foreach (char c in objectName)
                {
                    isCorrect &= (Char.IsLetterOrDigit(c) || c == '_');
                }
            }
            if (isCorrect)
                isCorrect &= objectName.Substring(0, 1) == "_" || Char.IsLetter(objectName, 0);
            return isCorrect;
        }

		#region command methods

		/// <summary>
		/// Get data for operation paste from the clipboard to report designer
		/// Returns null if can't get data.
		/// </summary>
		protected ReportClipboard GetDataFromClipboard()
		{
			ReportClipboard tmpStorageContainers = null;
			try
			{
				// Reads the clipboard as text and deserializes it into a ReportClipboard. Any
				// failure, including a wrong type on the cast, is logged and yields null.
				IDataObject iData = (IDataObject)Clipboard.GetDataObject();
				string serializedInStr = (iData != null) ? (string)iData.GetData(typeof(string)) : string.Empty;

				if (!String.IsNullOrEmpty(serializedInStr)) 
                    tmpStorageContainers = (ReportClipboard)XSerializationManager.Read(
                        new StringReader(serializedInStr));
			}
			catch (Exception e)
			{
				Logger.WriteDebug("Error getting data from clipboard " + e.ToString());
				tmpStorageContainers = null;
			}
			finally
			{
				// The finally shows the error whenever the result is null, so an empty or non-text
				// clipboard also shows the message.
				if (tmpStorageContainers == null)
				{
					string msg = Language.CurrentLanguage.GetString(
						"Reporting.Designer.ReportDesigner", "CanNotPasteDataFromClipboard", "Can't paste data from clipboard");
					FrameworkFormFactory.Factory.ShowMessage(
						msg, productName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			return tmpStorageContainers;
		}

		/// <summary>
		/// Gets control in the report designer is used to determine the container for paste operation.
		/// </summary>
		/// <returns><see cref="ReportComponent"/>, where possible to add new control.</returns>
		internal ReportComponent GetSelectContainer()
		{
			// Order of choice: the main selection if it is a container, else its parent if that is
			// a container, else the current page. Returns null when none applies.
			ReportComponent container = null;
			//select container if exist one
			if (!Selection.IsEmpty && Selection.Main is IContainerControl)
			{
				container = Selection.Main;
			}
			else if (Selection.Main != null && Selection.Main.Parent is IContainerControl)
			{
				container = Selection.Main.Parent;
			}
			else if (PageNumber >= 0 && Document.Pages.Count > 0 && Document.Pages[PageNumber] != null)
			{
				container = Document.Pages[PageNumber];
			}
			return container;
		}

		/// <summary>
		/// Paste from temporary storage.
		/// </summary>
		/// <param name="tmpStorage">The temp storage.</param>
		/// <param name="targetContainer">The target container.</param>
		/// <param name="targetPosition">The target position.</param>
		/// <param name="lstCommands">The LST commands.</param>
		/// <param name="oldpageindex">The page index.</param>
		private void PasteFromTempStorage(ReportControl tmpStorage, ReportComponent targetContainer, int targetPosition, ICollection<Command> lstCommands, int oldpageindex)
		{
			IContainerControl cont = targetContainer as IContainerControl;
			if (cont != null)
			{
				// Inserts at targetPosition when it is inside the collection, otherwise appends
				// and records the real index. With 3 controls and targetPosition 5, the control is
				// appended at index 3.
				if (cont.Controls.Count - 1 >= targetPosition)
				{
					cont.Controls.Insert(targetPosition, tmpStorage);
				}
				else
				{
					cont.Controls.Add(tmpStorage);
					targetPosition = cont.Controls.Count - 1;
				}
				
				// The pasted or moved control becomes the only selection.
				Selection.Clear();
				Selection.Add(tmpStorage);

				// Records a page change from the source page index to the current page, then the
				// add, then a page change whose new and old values are both the current page.
				lstCommands.Add(new ChangePropertyCommand(this, "PageNumber", this.PageNumber, oldpageindex));
				lstCommands.Add(new AddCommand(tmpStorage, cont.Controls, targetPosition));
				lstCommands.Add(new ChangePropertyCommand(this, "PageNumber", this.PageNumber, this.PageNumber));
			}
		}

		/// <summary>
		/// Paste report's container controls from the clipboard into the passed container(mainly for the method Drag&amp;Drop)
		/// </summary>
		internal void PasteFromClipboard(IContainerControl targetContainer, int targetPosition, ICollection<Command> lstCommands)
		{
			try
			{
				// An empty or unreadable clipboard becomes an ExternalException, which the outer
				// handler catches to disable the paste action.
				ReportClipboard rstorage = GetDataFromClipboard();
				if (rstorage == null) throw new ExternalException();
				IContainerControl cont;
				try
				{
					// Uses the explicit target when given, otherwise the container chosen from the
					// selection. A null result throws to the inner handler, which shows the paste
					// error.
					cont = targetContainer ?? (IContainerControl)GetSelectContainer();
					if (cont == null) throw new Exception();
					if (cont != null)
					{
						Selection.Clear();

						try
						{
							// The first pass registers the names of pasted controls that fit this
							// container. Duplicates against existing controls, or among the pasted
							// ones, land in badNames. Each control that does not fit shows a
							// message.
							MakeNameList();
							ReportControl targetControl = cont as ReportControl;

							foreach (ReportControl r in rstorage.Controls)
							{
								if (cont.IsValidChild(r) && targetControl != null && r.IsValidParent(targetControl))
								{
									AddNames(r);
								}
								else
								{
									FrameworkFormFactory.Factory.ShowMessage(Language.CurrentLanguage.GetString("Reporting.Designer", "InvalidContainerPattern", "{0} is not valid container for {1}", cont.GetType().Name, r.GetType().Name),
										productName, MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
							}
							List<ReportControl> newControls = new List<ReportControl>();
							// A non-negative position means consecutive inserts that keep
							// clipboard order; otherwise the controls are appended.
							bool inserting = targetPosition >= 0;

							foreach (ReportControl r in rstorage.Controls)
							{
								if (cont.IsValidChild(r) && targetControl != null && r.IsValidParent(targetControl))
								{
									if (inserting)
									{
										cont.Controls.Insert(targetPosition, r);
										targetPosition++;
									}
									else
									{
										cont.Controls.Add(r);
										targetPosition = cont.Controls.Count;
									}

									// Pulls the control up if it would hang past the container's
									// bottom edge.
									FixLocation(cont as ContainerControl, r);

									// In both branches targetPosition - 1 is the index just used.
									// For example, inserting two controls at 2 records indices 2
									// and 3.
									lstCommands.Add(new AddCommand(r, cont.Controls, targetPosition - 1));
									newControls.Add(r);
								}
							}

							// Duplicate names are fixed only after insertion, then the pasted
							// controls become the selection.
							RenameBadNames();
							Selection.AddRange(newControls.ToArray());
							// Empties the deserialized storage after its controls have been placed
							// in the target.
							rstorage.Controls.Clear();
						}
						finally
						{
							// Band layout runs even when the paste fails partway.
							LayoutBands();
						}
					}
					else
					{
						AddCompositeCommand(lstCommands);
						Undo();
						lstCommands.Clear();
						MessageInvalidContainer();
					}
				}
				catch (Exception e)
				{
					Logger.WriteDebug("Cannot paste from clipboard " + e.ToString());
					string msg = Language.CurrentLanguage.GetString(
						"Reporting.Designer.ReportDesigner", "CanNotPasteDataFromClipboard", "Can't paste data from clipboard");
					FrameworkFormFactory.Factory.ShowMessage(msg, productName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch (ExternalException e)
			{
				Logger.WriteDebug("Cannot paste from clipboard " + e.ToString());
				pasteObjectsAction.Enabled = false;
			}
			// The tree view is refreshed on every path, including failures.
			UpdateTree();
		}

		private void FixLocation(ContainerControl containerControl, ReportControl c)
		{
			Vector loc = c.Location;
			// Adjusts only when the control's bottom is below the container's height, and X never
			// changes. With container height 100, a control at Y 80 with height 30 moves to Y 70.
			// A control taller than the container goes to Y 0.
			if (loc.Y + c.Size.Height > containerControl.Bounds.Height)
			{
				Vector size = c.Size;
				if (size.Height <= containerControl.Bounds.Height)
				{
					c.Location = new Vector(c.Location.X, containerControl.Size.Height - c.Size.Height);
				}
				else
				{
					c.Location = new Vector(c.Location.X, 0);
				}
			}
		}

		/// <summary>
		/// Shows MessageInvalidContainer
		/// </summary>
		protected static void MessageInvalidContainer()
		{
			string msg = Language.CurrentLanguage.GetString(
				"Reporting.Designer.ReportDesigner", "InvalidContainer", "Invalid container");
			FrameworkFormFactory.Factory.ShowMessage(
				msg, productName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		#endregion

		#region Coping temporary containers to storage

		/// <summary>
		/// Get a container with the copied elements for the template.
		/// </summary>
		/// <returns>If the selection is not empty return a storage containing copied elements and null for an empty selection.</returns>
		private ReportClipboard GetTempStorageControls()
		{
			ReportClipboard temporaryStorage = null;
			// Returns null for an empty selection. Otherwise it holds the controls of
			// MainSelection.
			if (!Selection.IsEmpty)
			{
				temporaryStorage = new ReportClipboard();
				foreach (ReportControl c in Selection.MainSelection) temporaryStorage.Controls.Add(c);
			}
			return temporaryStorage;
		}

		/// <summary>
		/// Copy selected object to the clipboard.
		/// </summary>
		private bool CopyToClipboard()
		{
			// Serializes the storage to a string and puts it on the clipboard as text, the same
			// form GetDataFromClipboard reads back. Returns false when nothing is selected.
			ReportClipboard tempStorage = GetTempStorageControls();
			bool success = tempStorage != null;
			if (success)
			{
				using (StringWriter sw = new StringWriter())
				{
					XSerializationManager.Write(tempStorage, sw);
					string str = sw.GetStringBuilder().ToString();
					Clipboard.SetDataObject(str);
				}
			}
			return success;
		}

		/// <summary>
		/// Cut selected object to the clipboard.
		/// </summary>
		private void CutToClipboard()
		{
			// The copy must run before the delete, because it serializes the current selection.
			CopyToClipboard();
			Actions["DeleteObjects"].ExecuteAction();
		}

		#endregion

		#region Moving nodes by drag&drop

		/// <summary>
		/// Moves the dragged control to the drop target.
		/// </summary>
		/// <param name="helper">The drag and drop helper describing the dragged control and the drop target.</param>
		public void MoveNode(DragDropHelper helper)
		{
			ReportComponent targetComponent = helper.GetTargetContainer();
			ReportControl targetControl = helper.TargetControl;
			ReportControl draggedControl = helper.DraggedControl;
			// Two modes. If both the dragged and target controls are pages, the pages are
			// reordered and the target must be the Document. Otherwise a control is moved and the
			// target must be a container.
			bool reorderPages = draggedControl is Page && targetControl is Page;

			if (targetComponent == null ||
				!(reorderPages ? targetComponent is Document : targetComponent is IContainerControl))
			{
				MessageInvalidContainer();
				return;
			}

			// Stays 0 when the drop target is the container itself, so the control goes to the
			// front.
			int newIndex = 0;
			List<Command> lstCommands = new List<Command>();

			if (!reorderPages)
			{
				if (!ReferenceEquals(targetComponent, targetControl))
				{
					// GetTargetPosition turns the target control's index into the insertion index.
					newIndex = helper.GetTargetPosition(((IContainerControl)targetComponent).Controls.IndexOf(targetControl));
				}

				IContainerControl sourceContainer = draggedControl.Parent as IContainerControl;
				// A control without a container parent is not moved, though the composite command
				// is still added.
				if (sourceContainer != null)
				{
					// change current page to source node's page.
					lstCommands.Add(new ChangePropertyCommand(this, "PageNumber", this.PageNumber, this.PageNumber));

					// remove the control from the source container.
					int sourcePageIndex = document.Pages.IndexOf(draggedControl.Page);
					// The source index is captured before removal so the delete command can put
					// the control back in place.
					int sourceIndex = sourceContainer.Controls.IndexOf(draggedControl);

					sourceContainer.Controls.Remove(draggedControl);

					lstCommands.Add(new DeleteCommand(draggedControl, sourceContainer.Controls, sourceIndex));

					// Reuses the paste path to insert the control and record the page change and
					// the add.
					PasteFromTempStorage(draggedControl, targetComponent, newIndex, lstCommands, sourcePageIndex);
				}
			}
			else
			{
				Page movedPage = draggedControl as Page;
				Page targetPage = targetControl as Page;
				int oldIndex = this.PageNumber;

				// Switches to the target page first, then removes the moved page.
				this.PageNumber = Document.Pages.IndexOf(targetPage);
				lstCommands.Add(new ChangePropertyCommand(this, "PageNumber", this.PageNumber, oldIndex));

				oldIndex = Document.Pages.IndexOf(movedPage);
				Document.Pages.Remove(movedPage);
				lstCommands.Add(new DeleteCommand(movedPage, Document.Pages, oldIndex));

				// The insertion index is computed after removal; past the end, the page is
				// appended and its real index recorded.
				newIndex = helper.GetTargetPosition(Document.Pages.IndexOf(targetPage));
				if (Document.Pages.Count - 1 < newIndex)
				{
					Document.Pages.Add(movedPage);
					newIndex = Document.Pages.Count - 1;
				}
				else
					Document.Pages.Insert(newIndex, movedPage);

				lstCommands.Add(new AddCommand(movedPage, Document.Pages, newIndex));

				oldIndex = this.PageNumber;
				// The view ends on the moved page, and the page change is recorded with the
				// previous page.
				this.PageNumber = Document.Pages.IndexOf(movedPage);
				lstCommands.Add(new ChangePropertyCommand(this, "PageNumber", this.PageNumber, oldIndex));
			}
			// All recorded steps of either mode form one composite command.
			AddCompositeCommand(lstCommands);
			UpdateView();
		}
		#endregion

        #region IReportDesignerService Members

        /// <summary>
        /// Displays DataSourcesEditor.
        /// </summary>
        public void ShowDataSourcesEditor()
        {
            using (IDocumentDataSourceCollectioinEditorForm dialog = 
                ReportingFormFactory.Factory.CreateDocumentDataSourceCollectioinEditorForm())
            {
                // The editor works on the document's data source collection. Only on OK is the
                // collection replaced and recorded with the old one.
                dialog.DataSourceCollection = Document.DataSources;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Object obj = document.DataSources;
                    document.DataSources = dialog.DataSourceCollection;
                    AddCommand(new ChangePropertyCommand(Document, "DataSources", Document.DataSources, obj));
                    UpdateView();
                }
            }
        }

		/// <summary>
		/// Deletes the object is selected.
		/// </summary>
		public void DeleteSelectedObjects()
		{
			// Collects all delete steps and records them as one composite command.
			List<Command> deleteCommands = new List<Command>();
			DeleteSelectedObjects(deleteCommands);
			AddCompositeCommand(deleteCommands);
			UpdateView();
		}

		/// <summary>
		/// Deletes the selected objects.
		/// <seealso cref="Selection"/>
		/// </summary>
		protected void DeleteSelectedObjects(ICollection<Command> deleteCommands)
		{
			// An empty selection throws rather than doing nothing.
			if (Selection.IsEmpty)
			{
				throw ReportingExceptionBuilder.SelectionIsEmpty();
			}

			int pos = 0;
			bool deletePage = false;
			bool allowDelete = true;

			// Each page asks for confirmation. Other controls are removed from their parent
			// immediately, each with a delete command and a page change command whose values are
			// both the current page.
			foreach (ReportControl c in Selection.Selection)
			{
				if (c is Page)
				{
					DialogResult ret = FrameworkFormFactory.Factory.ShowMessage(
							Language.CurrentLanguage.GetString(
							"Common.Dialog", "DeletePageDialog", "Are you sure you want to delete this page?"),
							productName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if (ret == DialogResult.Yes)
					{
						deletePage = true;
						pos = Document.Pages.IndexOf(c as Page);
						// Deletion is allowed only if the page was found and it is not the last
						// page. A later page answer overwrites an earlier one, and pos holds the
						// last confirmed page.
						allowDelete = Document.Pages.Count > 1 && (pos >= 0);
					}
					else
					{
						allowDelete = false;
					}
				}
				else
				{
					IContainerControl tmpCont = c.Parent as ContainerControl;
					if (tmpCont != null)
					{
						pos = tmpCont.Controls.IndexOf(c);
						tmpCont.Controls.RemoveAt(pos);
						deleteCommands.Add(new DeleteCommand(c, tmpCont.Controls, pos));
						deleteCommands.Add(new ChangePropertyCommand(this, "PageNumber", PageNumber, PageNumber));
						pos = PageNumber;
					}
				}
			}

			// Returning here skips page removal and layout. Non-page controls already removed in
			// the loop stay removed, and their commands stay in the list.
			if (!allowDelete) return;

			if (deletePage)
			{
				Selection.Clear();
				Page p = Document.Pages[pos];
				Document.Pages.RemoveAt(pos);

				// Clamps the current page. With three pages, viewing index 2 and deleting index 2,
				// PageNumber becomes 1.
				if (PageNumber > Document.Pages.Count - 1)
					PageNumber = Document.Pages.Count - 1;

				deleteCommands.Add(new ChangePropertyCommand(this, "PageNumber", PageNumber, pos));
				deleteCommands.Add(new DeleteCommand(p, Document.Pages, pos));

				pos = PageNumber;
			}

			LayoutBands();
			// Selects the current page. The flags tell the tool handling that selection and
			// document changed and the view needs an update.
			Selection.SelectedObject = Document.Pages[pos];
			toolsArgs.SelectionChange = true;
			toolsArgs.DocumentChanged = true;
			toolsArgs.UpdateView = true;
		}

		/// <summary>
		/// Add new page in template
		/// </summary>
		public void AddPage()
		{
			int oldPageNum = PageNumber;
			
			Page p = new Page();
			// The localized "Page" is lowercased and numbered by GetNewName, giving "page1" in a
			// template and just "page" otherwise.
			string baseName = Language.CurrentLanguage.GetString("Reporting.Controls", "Page", "Page");
			p.Name = GetNewName(baseName.Substring(0, 1).ToLower() + baseName.Substring(1));
			Document.Pages.Add(p);

			// Records the append and the switch to the new page as one command. PageNumber itself
			// is set after EndCommand.
			BeginCommand();
			AddCommand(new AddCommand(p, Document.Pages, Document.Pages.Count - 1));
			AddCommand(new ChangePropertyCommand(this, "PageNumber", Document.Pages.Count - 1, oldPageNum));
			EndCommand();

			PageNumber = Document.Pages.Count - 1;
		}
		#endregion
	}
}
