using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.Designer;
using GarteTo.Reporting.Designer.Actions;
using GarteTo.Reporting.Designer.RibbonUI;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.DOM.Olap;
using GarteTo.Reporting.VelneNo.Editor;
using Xunit;
using TextBox = GarteTo.Reporting.DOM.TextBox;

namespace GarteTo.Reporting.Tests
{
	/// <summary>
	/// The report designer's commands on a template, each undone and redone through its undo
	/// history: pages, deleting, aligning, names, the clipboard, the property grid and saving.
	/// </summary>
	public class DesignerTests
	{
		/// <summary>
		/// A designer on a template whose page holds a detail band with two text boxes.
		/// </summary>
		private static ReportDesigner NewDesigner(out Detail detail)
		{
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			detail = RenderTests.NewBand<Detail>("detail1", 100, 400);
			TextBox first = RenderTests.NewTextBox("textBox1", 100, 300, 100, null);
			TextBox second = RenderTests.NewTextBox("textBox2", 700, 400, 100, null);
			// The second box ends at (700, 200); the align test expects this X and Y.
			second.Location = new Vector(700, 200);
			detail.Controls.Add(first);
			detail.Controls.Add(second);
			page.Controls.Add(detail);
			ReportDesigner designer = new ReportDesigner();
			designer.Document = template;
			return designer;
		}

		/// <summary>
		/// The commands on the selection (Edit, Align, ...) that the context menu and the hot keys
		/// run; the designer keeps them by name in an internal table.
		/// </summary>
		private static ReportAction ActionByItem(ReportDesigner designer, string name)
		{
			// The property is non-public and read by reflection, so renaming it breaks these
			// tests.
			PropertyInfo property = typeof(ReportDesigner).GetProperty("ActionByItem", BindingFlags.Instance | BindingFlags.NonPublic);
			return ((Dictionary<string, ReportAction>)property.GetValue(designer, null))[name];
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			Control[] found = parent.Controls.Find(name, true);
			// Returns null when nothing of that name is found or when the found control is not a
			// T.
			return found.Length > 0 ? found[0] as T : null;
		}

		[Fact]
		public void PagesAreAddedAndDeletedAndBothAreUndone()
		{
			Detail detail;
			using (ReportDesigner designer = NewDesigner(out detail))
			{
				// A control is selected first, so the move of the selection to the new page can be
				// seen.
				designer.Selection.Select(detail.Controls[0]);
				designer.Actions["AddPage"].ExecuteAction();
				Assert.Equal(2, designer.Document.Pages.Count);
				Assert.Equal("page2", designer.CurrentPage.Name);
				Assert.Same(designer.CurrentPage, designer.Selection.SelectedObject);

				designer.Actions["DeletePage"].ExecuteAction();
				Assert.Equal(1, designer.Document.Pages.Count);
				designer.Undo();
				Assert.Equal(2, designer.Document.Pages.Count);
				// The first Undo brings back the deleted page; this second one removes the added
				// page and returns to page index 0.
				designer.Undo();
				Assert.Equal(1, designer.Document.Pages.Count);
				Assert.Equal(0, designer.PageNumber);
				designer.Redo();
				Assert.Equal("page2", designer.Document.Pages[1].Name);
				Assert.True(designer.IsModified);
			}
		}

		[Fact]
		public void DeletingTheSelectedControlIsUndoneToItsPlace()
		{
			Detail detail;
			using (ReportDesigner designer = NewDesigner(out detail))
			{
				ReportControl first = detail.Controls[0];
				designer.Selection.Select(first);
				Assert.True(designer.Actions["DeleteObjects"].Enabled);
				designer.Actions["DeleteObjects"].ExecuteAction();
				Assert.Equal(1, detail.Controls.Count);
				Assert.Equal("textBox2", detail.Controls[0].Name);

				designer.Actions["Undo"].ExecuteAction();
				Assert.Equal(2, detail.Controls.Count);
				Assert.Same(first, detail.Controls[0]);
				Assert.Same(detail, first.Parent);
				designer.Actions["Redo"].ExecuteAction();
				Assert.False(detail.Controls.Contains(first));
			}
		}

		[Fact]
		public void TheAlignFormLinesTheSelectionUpAndOneUndoPutsItBack()
		{
			Detail detail;
			using (Form host = new Form())
			using (ReportDesigner designer = NewDesigner(out detail))
			{
				host.Controls.Add(designer);
				host.Show();
				ReportControl first = detail.Controls[0], second = detail.Controls[1];
				designer.Selection.Select(new ReportControl[] { first, second });
				designer.Actions["ShowAlignForm"].ExecuteAction();
				Form alignForm = null;
				// If several align forms are open, the last one found is used.
				foreach (Form form in Application.OpenForms)
					if (form is ModernAlignForm)
						alignForm = form;
				Assert.NotNull(alignForm);

				Find<RadioButton>(alignForm, "selectionRadioButton").Checked = true;
				Find<RadioButton>(alignForm, "hAlignLeftRadioButton").Checked = true;
				Find<Button>(alignForm, "applyButton").PerformClick();
				// Both left edges go to the leftmost X, 100; Y stays 200.
				Assert.Equal(100, second.Location.X, 6);
				Assert.Equal(100, first.Location.X, 6);
				Assert.Equal(200, second.Location.Y, 6);

				designer.Undo();
				// A single Undo restores the moved box, and the box that was not moved stays at
				// 100.
				Assert.Equal(700, second.Location.X, 6);
				Assert.Equal(100, first.Location.X, 6);
			}
		}

		[Fact]
		public void TheAlignFormClosedWithNothingSelectedKeepsTheLastEdit()
		{
			Detail detail;
			using (Form host = new Form())
			using (ReportDesigner designer = NewDesigner(out detail))
			{
				host.Controls.Add(designer);
				host.Show();
				designer.Actions["AddPage"].ExecuteAction();
				designer.Selection.Clear();
				designer.Actions["ShowAlignForm"].ExecuteAction();
				Form alignForm = Application.OpenForms.OfType<ModernAlignForm>().Last();
				Find<RadioButton>(alignForm, "hAlignLeftRadioButton").Checked = true;
				Find<Button>(alignForm, "closeButton").PerformClick();
				// Closing the form without applying, with nothing selected, must leave the page
				// added before it in place.
				Assert.Equal(2, designer.Document.Pages.Count);
			}
		}

		[Fact]
		public void NamesAreCheckedAndNewOnesCountUpFromTheKind()
		{
			Detail detail;
			using (ReportDesigner designer = NewDesigner(out detail))
			{
				// textBox1 and textBox2 exist, so textBox3 is next; there is no picture yet, so it
				// gets picture1.
				Assert.Equal("textBox3", designer.GetUniqueName("TextBox"));
				Assert.Equal("picture1", designer.GetUniqueName("Picture"));
				Assert.False(designer.IsUnique("textBox2"));
				Assert.True(designer.IsUnique("textBox3"));
				// The extra names count as taken: detail11 is listed, so detail12 follows.
				Assert.Equal("detail12", designer.GetUniqueName("detail1", new string[] { "detail11" }));
				// A name may start with an underscore but not with a digit, and may not contain a
				// space.
				Assert.True(designer.CheckName("_total1"));
				Assert.False(designer.CheckName("1total"));
				Assert.False(designer.CheckName("total sum"));
			}
		}

		[Fact]
		public void CopyAndPasteAddsACopyUnderAFreshNameAndUndoTakesItAway()
		{
			Detail detail;
			using (ReportDesigner designer = NewDesigner(out detail))
			{
				TextBox first = (TextBox)detail.Controls[0];
				first.Text = "Total";
				designer.Selection.Select(first);
				designer.Actions["CopyObjects"].ExecuteAction();
				// Selecting the band makes it the target of the paste.
				designer.Selection.Select(detail);
				designer.Actions["PasteObjects"].ExecuteAction();

				Assert.Equal(3, detail.Controls.Count);
				TextBox copy = (TextBox)detail.Controls[2];
				Assert.NotSame(first, copy);
				Assert.Equal("Total", copy.Text);
				// textBox1 and textBox2 are taken, so the copy gets textBox3.
				Assert.Equal("textBox3", copy.Name);
				Assert.Same(copy, designer.Selection.Main);

				designer.Undo();
				Assert.Equal(2, detail.Controls.Count);
			}
		}

		[Fact]
		public void AnEditInThePropertyGridIsRecordedForUndo()
		{
			Detail detail;
			using (ReportDesigner designer = NewDesigner(out detail))
			{
				TextBox first = (TextBox)detail.Controls[0];
				GridContext context = new GridContext(designer);
				PropertyDescriptor text = new ReportPropertyTab().GetProperties(context, first, null)["Text"];
				text.SetValue(first, "Amount");
				// The view is updated before the text is read back.
				designer.UpdateView();
				Assert.Equal("Amount", first.Text);

				designer.Undo();
				// A box created with null text has an empty Text.
				Assert.Equal(string.Empty, first.Text);
				designer.Redo();
				Assert.Equal("Amount", first.Text);
			}
		}

		/// <summary>
		/// The context a property grid gives its tabs: it finds the designer's services.
		/// </summary>
		private class GridContext : ITypeDescriptorContext
		{
			private System.IServiceProvider provider;

			public GridContext(System.IServiceProvider provider)
			{
				this.provider = provider;
			}

			/// <summary>
			/// Only GetService passes anything on; the other members give null, do nothing or allow
			/// the change.
			/// </summary>
			public IContainer Container { get { return null; } }
			public object Instance { get { return null; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public void OnComponentChanged() { }
			public bool OnComponentChanging() { return true; }
			public object GetService(System.Type serviceType) { return provider.GetService(serviceType); }
		}

		[Fact]
		public void SavingWritesTheTemplateInTheCurrentFormatAndClearsTheChangedMark()
		{
			Detail detail;
			// A GUID in the name keeps runs from sharing a file; finally deletes it.
			string file = Path.Combine(Path.GetTempPath(), "designer-" + System.Guid.NewGuid() + ".rst");
			try
			{
				using (ReportDesigner designer = NewDesigner(out detail))
				{
					// Attaching gives Save the file to write to.
					designer.AttachDocument(file, designer.Document);
					designer.Actions["AddPage"].ExecuteAction();
					Assert.True(designer.IsModified);
					designer.Actions["Save"].ExecuteAction();
					Assert.False(designer.IsModified);
				}
				// The file is read after the designer has been disposed.
				Assert.Contains("version=\"" + XSerializationManager.FormatVersion + "\"", File.ReadAllText(file));
				Document saved = (Document)XSerializationManager.Read(file);
				Assert.Equal(2, saved.Pages.Count);
				// The detail band is the first control of the first page, and textBox2 is its
				// second child.
				Assert.Equal("textBox2", ((DOM.IContainerControl)saved.Pages[0].Controls[0]).Controls[1].Name);
			}
			finally
			{
				File.Delete(file);
			}
		}
			[Fact]
		public void ThePivotLayoutEditorPutsTheDataFieldsIntoRowsAndValuesAsOneUndoStep()
		{
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			PivotTable pivot = new PivotTable();
			pivot.Name = "pivot";
			pivot.DataSource = "Sales";
			page.Controls.Add(pivot);
			DataTable sales = PivotTableTests.Sales();
			ObjectPointerCollection dataSources = new ObjectPointerCollection();
			dataSources.Add("Sales", sales);
			using (ReportDesigner designer = new ReportDesigner())
			using (Timer timer = new Timer())
			{
				designer.Document = template;
				designer.DataSourceManager = dataSources;
				designer.Selection.Select(pivot);
				Assert.True(ActionByItem(designer, "ReportControlEdit").Enabled);
				string[] offered = null;
				timer.Interval = 100;
				timer.Tick += delegate
				{
					foreach (Form open in Application.OpenForms)
					{
						if (open.GetType().Name != "LayoutEditorForm")
							continue;
						// The timer is stopped first, so a later tick cannot drive the form a
						// second time.
						timer.Stop();
						ListBox fields = Find<ListBox>(open, "fieldsListBox");
						offered = fields.Items.Cast<object>().Select(item => item.ToString()).ToArray();
						fields.SelectedItem = "Region";
						Find<Button>(open, "toRowsButton").PerformClick();
						fields.SelectedItem = "Amount";
						Find<Button>(open, "toValuesButton").PerformClick();
						// The same column twice gets a caption of its own: the cube finds values by caption.
						fields.SelectedIndex = -1;
						fields.SelectedItem = "Amount";
						Find<Button>(open, "toValuesButton").PerformClick();
						ListBox values = Find<ListBox>(open, "valuesListBox");
						// Index 1 is the second Amount, which moves to the inactive fields as
						// Amount1.
						values.SelectedIndex = 1;
						Find<Button>(open, "toInactiveButton").PerformClick();
						((IButtonControl)open.AcceptButton).PerformClick();
						return;
					}
				};
				timer.Start();
				ActionByItem(designer, "ReportControlEdit").ExecuteAction();

				// The offered fields are the table's columns in their own order.
				Assert.Equal(new[] { "Region", "Product", "Year", "Amount" }, offered);
				Assert.Equal("Region", pivot.Layout.YDimensions[0].Caption);
				Assert.Equal("GetData(\"Sales.Region\")", pivot.Layout.YDimensions[0].Expression);
				Assert.Equal(new[] { "Amount" }, pivot.Layout.Facts.Cast<Field>().Select(field => field.Caption));
				Assert.Equal(new[] { "Amount1" }, pivot.Layout.InactiveFields.Cast<Field>().Select(field => field.Caption));

				ReportManager manager = ReportManager.CreateUnlicensedReportManager();
				manager.DataSources.Add("Sales", sales);
				Document rendered = RenderTests.NewSlot(manager, "pivot", template).RenderDocument();
				List<string[]> rows = PivotTableTests.Rows(rendered.Pages[0]);
				// The expected cell is North's total of Amount, formatted as ToString formats it.
				Assert.Contains(rows, row => row.SequenceEqual(new[] { "North", sales.Rows.Cast<DataRow>()
					.Where(row2 => (string)row2["Region"] == "North").Sum(row2 => (double)row2["Amount"]).ToString() }));

				// One Undo removes both the row dimension and the value.
				designer.Undo();
				Assert.Equal(0, pivot.Layout.YDimensions.Count);
				Assert.Equal(0, pivot.Layout.Facts.Count);
				designer.Redo();
				Assert.Equal("Region", pivot.Layout.YDimensions[0].Caption);
			}
		}

		/// <summary>
		/// Runs Edit on the control and answers the editor that opens: its text box gets the new
		/// text and the editor is closed by OK. Returns the text the editor was opened with.
		/// </summary>
		private static string EditWith(ReportDesigner designer, ReportControl control, string formType, string newText)
		{
			string shown = null;
			designer.Selection.Select(control);
			using (Timer timer = new Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					foreach (Form open in Application.OpenForms)
					{
						if (open.GetType().Name != formType)
							continue;
						timer.Stop();
						System.Windows.Forms.TextBox box = Find<System.Windows.Forms.TextBox>(open, "textBox");
						shown = box.Text;
						box.Text = newText;
						// Setting DialogResult closes the form with OK.
						open.DialogResult = DialogResult.OK;
						return;
					}
				};
				timer.Start();
				ActionByItem(designer, "ReportControlEdit").ExecuteAction();
			}
			return shown;
		}

		[Fact]
		public void EditOpensTheTextEditorsOfATextBoxAnAdvancedTextAndABarCodeAndUndoTakesTheTextsBack()
		{
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			TextBox text = RenderTests.NewTextBox("textBox1", 100, 300, 100, null);
			text.Text = "Plain";
			AdvancedText advanced = new AdvancedText();
			advanced.Name = "advancedText1";
			advanced.Text = "<b>Bold</b>";
			BarCode barCode = new BarCode();
			barCode.Name = "barCode1";
			barCode.Code = "12345";
			page.Controls.AddRange(new ReportControl[] { text, advanced, barCode });
			using (ReportDesigner designer = new ReportDesigner())
			{
				designer.Document = template;
				Assert.Equal("Plain", EditWith(designer, text, "TextEditorForm", "Plain new"));
				Assert.Equal("<b>Bold</b>", EditWith(designer, advanced, "FormattedTextEditorForm", "<i>Italic</i>"));
				// A barcode's Code is edited in the same text editor as a text box.
				Assert.Equal("12345", EditWith(designer, barCode, "TextEditorForm", "99887"));
				Assert.Equal("Plain new", text.Text);
				Assert.Equal("<i>Italic</i>", advanced.Text);
				Assert.Equal("99887", barCode.Code);

				// Each edit is one undo step, undone in reverse order.
				designer.Undo();
				Assert.Equal("12345", barCode.Code);
				designer.Undo();
				Assert.Equal("<b>Bold</b>", advanced.Text);
				designer.Undo();
				Assert.Equal("Plain", text.Text);
			}
		}

		private static T Field<T>(object owner, string name)
		{
			System.Type type = owner.GetType();
			// Walks up the base types until the field is found; an unknown name runs past object
			// and throws.
			while (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) == null)
				type = type.BaseType;
			return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		/// <summary>
		/// A designer window on a template whose page holds a text box.
		/// </summary>
		private static DesignerForm NewDesignerForm()
		{
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			page.Controls.Add(RenderTests.NewTextBox("textBox1", 100, 300, 100, null));
			DesignerForm form = new DesignerForm();
			form.Designer.Document = template;
			form.Show();
			form.Designer.Selection.Select(template.ControlByName("textBox1"));
			form.Designer.UpdateTools();
			// Pending messages are processed before the tests read the form.
			Application.DoEvents();
			return form;
		}

		[Fact]
		public void TheNameBoxShowsTheWholeNameOfTheSelectedControl()
		{
			using (DesignerForm form = NewDesignerForm())
			{
				ToolStripTextBox name = Field<ToolStripTextBox>(form, "nameToolStripTextBox");
				Assert.Equal("textBox1", name.Text);
				// The box must be at least as wide as its measured text, so the name is not cut
				// off.
				Assert.True(name.Width >= TextRenderer.MeasureText(name.Text, name.Font).Width);
			}
		}

		/// <summary>
		/// Clicks the button that opens the expression editor and returns the lexer that
		/// highlights the editor's text; the editor is cancelled.
		/// </summary>
		private static object LexerOfExpressionEditor(System.Action click)
		{
			object lexer = null;
			using (Timer timer = new Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					foreach (Form open in Application.OpenForms)
					{
						if (open.GetType().Name != "ScriptEditorForm")
							continue;
						timer.Stop();
						lexer = Find<SyntaxEdit>(open, "syntaxEdit").Lexer;
						// The editor is cancelled, so the template is left unchanged.
						open.DialogResult = DialogResult.Cancel;
						return;
					}
				};
				timer.Start();
				click();
			}
			return lexer;
		}

		[Fact]
		public void TheExpressionEditorsOfTheFxButtonAndOfTheRibbonHighlight()
		{
			using (DesignerForm form = NewDesignerForm())
				Assert.NotNull(LexerOfExpressionEditor(Field<ToolStripButton>(form, "showScriptEditorToolStripButton").PerformClick));
			using (RibbonDesignerForm form = RibbonDesignerForm.CreateUnlicenseDesignerForm())
			{
				Page page;
				form.Designer.Document = RenderTests.NewTemplate(out page);
				page.Controls.Add(RenderTests.NewTextBox("textBox1", 100, 300, 100, null));
				form.Show();
				form.Designer.Selection.Select(page.Controls[0]);
				form.Designer.UpdateTools();
				ToolStrip bindings = Field<ToolStrip>(Field<Control>(form, "_ribbonBindingPanel"), "_toolStrip");
				// The last item of the binding panel's toolbar opens the expression editor.
				Assert.NotNull(LexerOfExpressionEditor(bindings.Items[bindings.Items.Count - 1].PerformClick));
			}
		}
	}
}
