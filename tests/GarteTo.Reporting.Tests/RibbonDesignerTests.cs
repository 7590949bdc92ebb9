/*
 * Drives the ribbon report designer through its WinForms controls. Tests find the ribbon by
 * walking the control tree and reach its buttons through tabs, groups and nested containers.
 * DesignWith opens the designer modally through a host, either a slot's DesignTemplate or the
 * Document property's type editor. A timer tick inside that modal loop runs the steps and closes
 * the form. Other tests show an unlicensed designer form modelessly, or build the script browser
 * by reflection from the designer's assembly around a bare ReportDesigner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Designer;
using GarteTo.Reporting.Designer.RibbonUI;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.VelneNo.Editor;
using GarteTo.Reporting.VelneNo.Editor.TextSource;
using Xunit;
using TextBox = GarteTo.Reporting.DOM.TextBox;

namespace GarteTo.Reporting.Tests
{
	/// <summary>
	/// The ribbon designer as its hosts open it: a report slot's DesignTemplate and the Visual
	/// Studio editor of a slot's Document, the ribbon's Home and context tabs, its quick access
	/// toolbar, the script browser, and the pivot table wizard's dialog that previews in it.
	/// </summary>
	public class RibbonDesignerTests
	{
		/// <summary>
		/// A template whose page holds two text boxes bound to the sales' regions.
		/// </summary>
		private static Document NewTemplate()
		{
			// RenderTests.NewTemplate hands back the template's page through the out parameter,
			// and both text boxes are added to it.
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			page.Controls.Add(RenderTests.NewTextBox("textBox1", 100, 300, 100, "GetData(\"Sales.Region\")"));
			TextBox second = RenderTests.NewTextBox("textBox2", 500, 300, 100, "\"Region: \" + GetData(\"Sales.Region\")");
			// The second box is moved off the first one's location.
			second.Location = new Vector(500, 200);
			page.Controls.Add(second);
			return template;
		}

		/// <summary>
		/// Depth-first search of the control tree that returns the first KryptonRibbon found, or
		/// null when no descendant is one.
		/// </summary>
		private static KryptonRibbon Ribbon(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				// Only a control that is not a ribbon is searched further.
				KryptonRibbon ribbon = control as KryptonRibbon ?? Ribbon(control);
				if (ribbon != null)
					return ribbon;
			}
			return null;
		}

		/// <summary>
		/// The items of the ribbon's tabs, containers opened.
		/// </summary>
		private static IEnumerable<KryptonRibbonGroupItem> Items(KryptonRibbon ribbon, string contextName)
		{
			// An empty context name selects the ordinary tabs, as Button uses it. A type's full
			// name selects the context tab shown for that type.
			foreach (KryptonRibbonTab tab in ribbon.RibbonTabs)
				if (tab.ContextName == contextName)
					foreach (KryptonRibbonGroup group in tab.Groups)
						foreach (KryptonRibbonGroupItem item in Open(group.Items.Cast<KryptonRibbonGroupItem>()))
							yield return item;
		}

		/// <summary>
		/// Flattens items in pre-order: each container comes before its children, to any depth.
		/// </summary>
		private static IEnumerable<KryptonRibbonGroupItem> Open(IEnumerable<KryptonRibbonGroupItem> items)
		{
			foreach (KryptonRibbonGroupItem item in items)
			{
				yield return item;
				// The Items property is read by reflection for any container type. Its value is
				// cast to group items and opened in turn.
				System.Reflection.PropertyInfo children = item is KryptonRibbonGroupContainer ? item.GetType().GetProperty("Items") : null;
				if (children != null)
					foreach (KryptonRibbonGroupItem child in Open(((IEnumerable<KryptonRibbonGroupItem>)children.GetValue(item, null))))
						yield return child;
			}
		}

		private static KryptonRibbonGroupButton Button(KryptonRibbon ribbon, Func<KryptonRibbonGroupButton, bool> match)
		{
			// First throws InvalidOperationException when no ordinary tab holds a matching button.
			return Items(ribbon, string.Empty).OfType<KryptonRibbonGroupButton>().First(match);
		}

		/// <summary>
		/// Depth-first, a control is tested before its children. A match that always returns false
		/// visits every control of type T, which the script browser tests use to collect all of
		/// them.
		/// </summary>
		private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
		{
			foreach (Control control in parent.Controls)
			{
				if (control is T && match((T)control))
					return (T)control;
				T found = Find(control, match);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Opens the ribbon designer through its host and runs the steps on the window once it
		/// is shown, while the host waits in the modal loop; the window is closed whatever the
		/// steps do.
		/// </summary>
		private static void DesignWith(Action<RibbonDesignerForm> steps, System.Action open)
		{
			// Exceptions thrown by the steps are captured here, inside the modal loop's timer
			// tick. They are asserted only after open returns.
			Exception failure = null;
			using (Timer timer = new Timer())
			{
				timer.Interval = 200;
				timer.Tick += delegate
				{
					// A form is taken only once it is visible, so ticks before the designer shows
					// do nothing.
					RibbonDesignerForm form = Application.OpenForms.OfType<RibbonDesignerForm>().FirstOrDefault(f => f.Visible);
					if (form == null)
						return;
					// Stopping first keeps the steps from running again on a later tick while they
					// pump messages.
					timer.Stop();
					try
					{
						steps(form);
					}
					catch (Exception ex)
					{
						failure = ex;
						form.Designer.ClearCommandStack();
					}
					// Closing the form ends the modal loop, so open returns.
					form.Close();
				};
				timer.Start();
				// open blocks until the designer closes; the timer ticks run inside its message
				// loop.
				open();
			}
			Assert.Null(failure);
		}

		[Fact]
		public void DesignTemplateEditsTheSlotsTemplateOnTheRibbonAndSavesItBack()
		{
			ReportManager manager = new ReportManager();
			InlineReportSlot slot = RenderTests.NewSlot(manager, "report", NewTemplate());
			// The alignment is read inside the steps, before Undo changes it again.
			ContentAlignment aligned = ContentAlignment.TopLeft;
			DesignWith(delegate(RibbonDesignerForm form)
			{
				TextBox text = (TextBox)form.Designer.Document.ControlByName("textBox1");
				form.Designer.Selection.Select(text);
				KryptonRibbon ribbon = Ribbon(form);
				// Bold, then MiddleCenter, then one Undo takes back only the alignment. The saved
				// report therefore keeps bold on and returns to TopLeft.
				Button(ribbon, b => b.ToolTipBody == "Bold").PerformClick();
				Button(ribbon, b => b.TextLine1 == "MiddleCenter").PerformClick();
				aligned = text.TextAlign;
				ribbon.QATButtons.Cast<KryptonRibbonQATButton>().First(b => b.Text == "Undo").PerformClick();
				form.Designer.Actions["Save"].ExecuteAction();
			}, slot.DesignTemplate);

			Assert.Equal(ContentAlignment.MiddleCenter, aligned);
			TextBox saved = (TextBox)slot.LoadReport().ControlByName("textBox1");
			Assert.Equal(FontStyleMode.On, saved.Font.Bold);
			Assert.Equal(ContentAlignment.TopLeft, saved.TextAlign);
		}

		/// <summary>
		/// A minimal editor context. Instance is the slot and PropertyDescriptor is the slot's
		/// Document property, while GetService returns null for every service. Changed records that
		/// the editor reported a change.
		/// </summary>
		private class EditorContext : ITypeDescriptorContext, IServiceProvider
		{
			public object Slot;
			public bool Changed;

			public IContainer Container { get { return null; } }
			public object Instance { get { return Slot; } }
			public PropertyDescriptor PropertyDescriptor { get { return TypeDescriptor.GetProperties(Slot)["Document"]; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { Changed = true; }
			public object GetService(Type serviceType) { return null; }
		}

		[Fact]
		public void TheSlotsDocumentEditorOpensTheRibbonDesignerAndGivesBackTheTemplate()
		{
			ReportManager manager = new ReportManager();
			InlineReportSlot slot = RenderTests.NewSlot(manager, "report", NewTemplate());
			EditorContext context = new EditorContext { Slot = slot };
			// The editor comes from the Document property's descriptor and must edit in a modal
			// dialog.
			UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetProperties(slot)["Document"].GetEditor(typeof(UITypeEditor));
			Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle(context));
			Document edited = null;
			// Here open calls EditValue, which blocks until the designer closes and returns the
			// edited template.
			DesignWith(delegate(RibbonDesignerForm form)
			{
				form.Designer.Selection.Select(form.Designer.Document.ControlByName("textBox2"));
				Button(Ribbon(form), b => b.ToolTipBody == "Italic").PerformClick();
				form.Designer.Actions["Save"].ExecuteAction();
			}, delegate { edited = (Document)editor.EditValue(context, context, slot.Document); });

			// Changed is set only if the editor called OnComponentChanged on the context.
			Assert.True(context.Changed);
			Assert.Equal(FontStyleMode.On, ((TextBox)edited.ControlByName("textBox2")).Font.Italic);
			// Saving also wrote the template back into the slot, beyond what EditValue returned.
			Assert.Equal(FontStyleMode.On, ((TextBox)slot.LoadReport().ControlByName("textBox2")).Font.Italic);
		}

		[Fact]
		public void TheContextTabShowsForOneTypeOfControlsAndSetsThemAllAsOneUndoableChange()
		{
			// Shown modelessly, so the steps below run straight on this thread without DesignWith.
			using (RibbonDesignerForm form = RibbonDesignerForm.CreateUnlicenseDesignerForm())
			{
				form.Show();
				ReportDesigner designer = form.Designer;
				designer.Document = NewTemplate();
				Page page = designer.Document.Pages[0];
				KryptonRibbon ribbon = Ribbon(form);
				// Both text boxes are selected. UpdateTools refreshes the ribbon so it selects the
				// TextBox context tab.
				designer.Selection.Select(page.Controls.Cast<ReportControl>().ToArray());
				designer.UpdateTools();
				string context = typeof(TextBox).FullName;
				Assert.Equal(context, ribbon.SelectedContext);

				// Each check box in the context tab carries the PropertyDescriptor it edits in its
				// Tag, found here by name.
				KryptonRibbonGroupCheckBox canGrow = Items(ribbon, context).OfType<KryptonRibbonGroupCheckBox>()
					.First(box => ((PropertyDescriptor)box.Tag).Name == "CanGrow");
				// One click sets CanGrow on both boxes, and a single Undo clears it on both,
				// proving it is one command.
				canGrow.PerformClick();
				Assert.All(page.Controls.Cast<ReportControl>(), control => Assert.True(control.CanGrow));
				designer.Undo();
				Assert.All(page.Controls.Cast<ReportControl>(), control => Assert.False(control.CanGrow));

				// Controls of two types have no context tab.
				designer.Selection.Select(new ReportControl[] { page.Controls[0], page });
				// A text box with its page mixes two control types, so no context is selected.
				designer.UpdateTools();
				Assert.Equal(string.Empty, ribbon.SelectedContext);
				// The command stack is cleared before the form is disposed.
				form.Designer.ClearCommandStack();
			}
		}

		[Fact]
		public void TheStylesGalleryShowsTheStyleOfTheSelectedControl()
		{
			using (RibbonDesignerForm form = RibbonDesignerForm.CreateUnlicenseDesignerForm())
			{
				form.Show();
				Document template = NewTemplate();
				// The test expects gallery index 1 for "Total", the second style added here.
				template.StyleSheet.Styles.Add(new Style { Name = "Normal" });
				template.StyleSheet.Styles.Add(new Style { Name = "Total" });
				template.ControlByName("textBox2").StyleName = "Total";
				form.Designer.Document = template;
				form.Designer.Selection.Select(template.ControlByName("textBox2"));
				form.Designer.UpdateTools();
				Assert.Equal(1, Items(Ribbon(form), typeof(TextBox).FullName).OfType<KryptonRibbonGroupGallery>().First().SelectedIndex);
			}
		}

		[Fact]
		public void TheBorderButtonDrawsTheLineOnTheChosenSideOrTakesTheLinesAway()
		{
			using (RibbonDesignerForm form = RibbonDesignerForm.CreateUnlicenseDesignerForm())
			{
				form.Show();
				ReportDesigner designer = form.Designer;
				designer.Document = NewTemplate();
				ReportControl text = designer.Document.ControlByName("textBox1");
				PropertyDescriptor borderProperty = TypeDescriptor.GetProperties(text)["Border"];
				designer.Selection.Select(text);
				// The border button is found by its runtime type name.
				KryptonRibbonGroupButton border = Button(Ribbon(form), b => b.GetType().Name == "BorderKryptonRibbonGroupButton");
				// A plain click draws only the bottom line and leaves the top without one.
				border.PerformClick();
				Assert.Equal(LineStyle.Solid, ((Border)borderProperty.GetValue(text)).BottomLine.Style);
				Assert.Equal(LineStyle.None, ((Border)borderProperty.GetValue(text)).TopLine.Style);

				// "None" sits in the first item group of the button's context menu and takes every
				// line away.
				KryptonContextMenuItem none = border.KryptonContextMenu.Items.OfType<KryptonContextMenuItems>().First().Items
					.OfType<KryptonContextMenuItem>().First(item => item.Text == "None");
				none.PerformClick();
				Assert.True(((Border)borderProperty.GetValue(text)).IsEmpty);
				// Undo brings back the bottom line that the earlier click drew.
				designer.Undo();
				Assert.Equal(LineStyle.Solid, ((Border)borderProperty.GetValue(text)).BottomLine.Style);
				designer.ClearCommandStack();
			}
		}

		[Fact]
		public void TheScriptBrowserSavesTheEditedScriptsAsOneUndoableChange()
		{
			// The script browser only needs a ReportDesigner, without any form. It is created by
			// reflection with the designer as its constructor argument.
			using (ReportDesigner designer = new ReportDesigner())
			{
				designer.Document = NewTemplate();
				TextBox first = (TextBox)designer.Document.ControlByName("textBox1");
				designer.Selection.Select(first);
				Type formType = typeof(ReportDesigner).Assembly.GetType("GarteTo.Reporting.Designer.RibbonUI.Forms.ModernScriptsInOnePlaceForm");
				using (Form browser = (Form)Activator.CreateInstance(formType, designer))
				{
					// The match records each heading and returns false, so the whole tree is
					// walked.
					List<UserControl> headings = new List<UserControl>();
					Find<UserControl>(browser, c => { if (c.GetType().Name == "ModernExpandHeading") headings.Add(c); return false; });
					Func<string, SyntaxEdit> editor = delegate(string caption)
					{
						UserControl heading = headings.First(h => (string)h.GetType().GetProperty("Caption").GetValue(h, null) == caption);
						return (SyntaxEdit)heading.GetType().GetProperty("SyntaxEditor").GetValue(heading, null);
					};
					// Headings list the common script first, then each text box's Value binding in
					// page order.
					Assert.Equal(new[] { "report.CommonScript", "textBox1.Value", "textBox2.Value" },
						headings.Select(h => (string)h.GetType().GetProperty("Caption").GetValue(h, null)));

					editor("textBox1.Value").Text = "\"North\"";
					editor("report.CommonScript").Text = "int count;";
					// "Save All" writes both edited scripts into the report, and the single Undo
					// below reverts both.
					Find<ToolStrip>(browser, s => true).Items.Cast<ToolStripItem>().First(i => i.Text == "Save All").PerformClick();
					Assert.Equal("\"North\"", first.DataBindings.FindBinding("Value").Expression);
					Assert.Equal("int count;", designer.Document.CommonScript);

					designer.Undo();
					Assert.Equal("GetData(\"Sales.Region\")", first.DataBindings.FindBinding("Value").Expression);
					Assert.Equal(string.Empty, designer.Document.CommonScript);
					designer.ClearCommandStack();
				}
			}
		}

		[Fact]
		public void FindAndReplaceAndUndoGoThroughAllTheScriptsOfTheBrowser()
		{
			using (ReportDesigner designer = new ReportDesigner())
			{
				designer.Document = NewTemplate();
				Type formType = typeof(ReportDesigner).Assembly.GetType("GarteTo.Reporting.Designer.RibbonUI.Forms.ModernScriptsInOnePlaceForm");
				using (Form browser = (Form)Activator.CreateInstance(formType, designer))
				{
					List<SyntaxEdit> editors = new List<SyntaxEdit>();
					Find<SyntaxEdit>(browser, e => { editors.Add(e); return false; });
					// CrossSearch, read from the first editor, searches across all the browser's
					// editors.
					ISearch search = (ISearch)editors[0].GetType().GetProperty("CrossSearch", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(editors[0], null);

					// The first script holds nothing to find, the second the text.
					Assert.True(search.Find("Sales", SearchOptions.None, null));
					// The first editor, the empty common script, has nothing to find, so the match
					// is selected in textBox1's script.
					Assert.Equal("Sales", editors[1].Selection.SelectedText);

					int count;
					// Three replacements: once in textBox1's expression and twice in textBox2's,
					// in "Region: " and in "Sales.Region".
					Assert.True(search.ReplaceAll("Region", "Area", SearchOptions.None, null, out count));
					Assert.Equal(3, count);
					Assert.Equal("GetData(\"Sales.Area\")", editors[1].Text);
					Assert.Equal("\"Area: \" + GetData(\"Sales.Area\")", editors[2].Text);

					ToolStripItem undo = Find<ToolStrip>(browser, s => true).Items.Cast<ToolStripItem>().First(i => i.Text == "Undo");
					// Each Undo click reverts one editor, the last one changed first. After two
					// clicks nothing is left to undo.
					undo.PerformClick();
					Assert.Equal("\"Region: \" + GetData(\"Sales.Region\")", editors[2].Text);
					Assert.Equal("GetData(\"Sales.Area\")", editors[1].Text);
					undo.PerformClick();
					Assert.Equal("GetData(\"Sales.Region\")", editors[1].Text);
					Assert.False(undo.Enabled);
					// Nothing was saved into the report.
					Assert.Equal("GetData(\"Sales.Region\")", designer.Document.ControlByName("textBox1").DataBindings.FindBinding("Value").Expression);
				}
			}
		}

		/// <summary>
		/// The find page of a browser opened after another one was closed keeps the options ticked
		/// and the texts searched for there, and still starts with the word at the caret.
		/// </summary>
		[Fact]
		public void TheFindPageOfTheBrowserReopensWithTheOptionsAndTextsUsedBefore()
		{
			using (ReportDesigner designer = new ReportDesigner())
			{
				designer.Document = NewTemplate();
				designer.Selection.Select(designer.Document.ControlByName("textBox1"));
				Type formType = typeof(ReportDesigner).Assembly.GetType("GarteTo.Reporting.Designer.RibbonUI.Forms.ModernScriptsInOnePlaceForm");
				// Two browsers in turn on one designer: the first sets the find options, the
				// second checks they were kept.
				for (int pass = 0; pass < 2; pass++)
				{
					using (Form browser = (Form)Activator.CreateInstance(formType, designer))
					{
						browser.Show();
						Find<ToolStrip>(browser, s => true).Items.Cast<ToolStripItem>().First(i => i.Text == "Search").PerformClick();
						// "Search" opens the find page as the one visible form owned by the
						// browser.
						Form window = browser.OwnedForms.Single(f => f.Visible);
						CheckBox matchCase = Find<CheckBox>(window, c => c.Text == "Match case");
						// The first combo box on the find page is its find-what text.
						ComboBox findWhat = Find<ComboBox>(window, c => true);
						// The page starts with the word at the caret of the script opened.
						Assert.Equal("GetData", findWhat.Text);
						if (pass == 0)
						{
							matchCase.Checked = true;
							findWhat.Text = "Sales";
							// Find Next records "Sales", which the second pass expects as the only
							// history entry.
							Find<Button>(window, b => b.Text == "Find Next").PerformClick();
						}
						else
						{
							Assert.True(matchCase.Checked);
							Assert.Equal(new object[] { "Sales" }, findWhat.Items.Cast<object>());
							// The second pass expects the first group box on the page to be
							// visible.
							Assert.True(Find<GroupBox>(window, g => true).Visible);
							matchCase.Checked = false;
						}
						browser.Close();
					}
				}
			}
		}

		[Fact]
		public void TheAlignmentGroupShowsItsNineButtonsAndTopRightAlignsTheText()
		{
			using (RibbonDesignerForm form = RibbonDesignerForm.CreateUnlicenseDesignerForm())
			{
				form.Show();
				ReportDesigner designer = form.Designer;
				designer.Document = NewTemplate();
				TextBox text = (TextBox)designer.Document.ControlByName("textBox1");
				designer.Selection.Select(text);
				KryptonRibbon ribbon = Ribbon(form);
				// Selecting the first tab and pumping messages lets its groups lay out before
				// their strips are searched.
				ribbon.SelectedTab = ribbon.RibbonTabs[0];
				Application.DoEvents();
				// Each name must be the first item's text of some ToolStrip in the ribbon, and
				// that item must be visible.
				foreach (string name in new string[] { "TopLeft", "TopCenter", "TopRight", "MiddleLeft", "MiddleCenter", "MiddleRight", "BottomLeft", "BorromCenter", "BottomRight" })
				{
					ToolStrip strip = Find<ToolStrip>(ribbon, s => s.Items.Count > 0 && s.Items[0].Text == name);
					Assert.True(strip.Items[0].Visible, name);
				}

				// TopRight applies to the selected box, and one Undo returns it to TopLeft.
				Button(ribbon, b => b.TextLine1 == "TopRight").PerformClick();
				Assert.Equal(ContentAlignment.TopRight, text.TextAlign);
				designer.Undo();
				Assert.Equal(ContentAlignment.TopLeft, text.TextAlign);
				designer.ClearCommandStack();
			}
		}
	}
}
