using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.VelneNo.Editor;
using GarteTo.Reporting.VelneNo.Editor.TextSource;
using GarteTo.Reporting.VelneNo.Syntax.Schemes;
using Xunit;

namespace GarteTo.Reporting.Tests
{
	/// <summary>
	/// The script editor control (typing, undo and redo, search and replace, highlighting) and the
	/// property-grid editors that open it.
	/// </summary>
	public class ScriptEditorTests
	{
		/// <summary>
		/// Feeds keys to the editor as the keyboard does.
		/// </summary>
		private class KeyedEdit : SyntaxEdit
		{
			/// <summary>
			/// Each character goes through OnKeyPress as a typed key, so undo groups the characters
			/// as typing.
			/// </summary>
			public void Type(string text)
			{
				foreach (char c in text)
					OnKeyPress(new KeyPressEventArgs(c));
			}

			/// <summary>
			/// Keys with modifiers, such as Control | Z, go through OnKeyDown as shortcuts.
			/// </summary>
			public void Press(Keys keys)
			{
				OnKeyDown(new KeyEventArgs(keys));
			}
		}

		/// <summary>
		/// Answers the property grid's editor service with a callback standing for the user.
		/// </summary>
		private class EditorService : IServiceProvider, IWindowsFormsEditorService, ITypeDescriptorContext
		{
			private Func<Form, DialogResult> user;
			private object instance;

			public EditorService(object instance, Func<Form, DialogResult> user)
			{
				this.instance = instance;
				this.user = user;
			}

			public object GetService(Type serviceType)
			{
				// Only the editor service is offered. Every other service is null.
				return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
			}

			public DialogResult ShowDialog(Form dialog)
			{
				return user(dialog);
			}

			public void CloseDropDown() { }
			public void DropDownControl(Control control) { }
			public IContainer Container { get { return null; } }
			public object Instance { get { return instance; } }
			public PropertyDescriptor PropertyDescriptor { get { return TypeDescriptor.GetProperties(instance)["Expression"]; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
		}

		private static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				// Depth first, and the first match wins.
				T found = child as T ?? Find<T>(child);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void TypedRunsUndoInOneStepEachAndRedoBringsThemBack()
		{
			using (KeyedEdit edit = new KeyedEdit())
			{
				// Enter after "\tif (a)" carries the tab indent over, so the new line starts with
				// \t.
				edit.Type("\tif (a)");
				edit.Press(Keys.Enter);
				edit.Type("b();");
				Assert.Equal("\tif (a)\r\n\tb();", edit.Text);

				edit.Press(Keys.Control | Keys.Z);
				// Each undo takes back one step: first the run "b();", then the line break with
				// its indent, then the first run.
				Assert.Equal("\tif (a)\r\n\t", edit.Text);
				edit.Press(Keys.Control | Keys.Z);
				Assert.Equal("\tif (a)", edit.Text);
				// Position is (column, line). Column 7 is the end of "\tif (a)", with the tab
				// counted as one character.
				Assert.Equal(new Point(7, 0), edit.Position);
				edit.Press(Keys.Control | Keys.Z);
				Assert.Equal("", edit.Text);
				Assert.False(edit.Source.CanUndo);

				edit.Press(Keys.Control | Keys.Y);
				edit.Press(Keys.Control | Keys.Y);
				Assert.Equal("\tif (a)\r\n\t", edit.Text);
				// Two redos bring back the first run and the line break. "b();" is still undone,
				// so CanRedo stays true.
				Assert.True(edit.Source.CanRedo);

				// A new edit forgets what was undone; backspaces in a row undo together.
				edit.Type("xyz");
				edit.Press(Keys.Back);
				edit.Press(Keys.Back);
				Assert.False(edit.Source.CanRedo);
				Assert.Equal("\tif (a)\r\n\tx", edit.Text);
				edit.Press(Keys.Control | Keys.Z);
				// One undo restores the characters removed by both backspaces.
				Assert.Equal("\tif (a)\r\n\txyz", edit.Text);

				// Typing over a selection replaces it, and one undo restores it.
				edit.Press(Keys.Shift | Keys.Home);
				edit.Type("q");
				Assert.Equal("\tif (a)\r\n\tq", edit.Text);
				edit.Press(Keys.Control | Keys.Z);
				Assert.Equal("\tif (a)\r\n\txyz", edit.Text);
			}
		}

		[Fact]
		public void SearchFindsByTheOptionsAndReplaceAllIsOneUndoStep()
		{
			using (SyntaxEdit edit = new SyntaxEdit())
			{
				edit.Text = "Total = GetTotal(\"Sum\");\r\nvar total = 1;\r\nsubtotal += total;";

				Assert.True(edit.Find("total", SearchOptions.None, null));
				Assert.Equal("Total", edit.Selection.SelectedText);
				// After Find, Position is the end of the match: "Total" ends at column 5.
				Assert.Equal(new Point(5, 0), edit.Position);
				Assert.True(edit.FindNext());
				// With no options the search ignores case, so the next match is the "Total" in
				// GetTotal, ending at column 16.
				Assert.Equal(new Point(16, 0), edit.Position);

				edit.Position = Point.Empty;
				SearchOptions word = SearchOptions.CaseSensitive | SearchOptions.WholeWordsOnly;
				Assert.True(edit.Find("total", word, null));
				Assert.Equal(new Point(9, 1), edit.Position);
				Assert.True(edit.FindNext());
				Assert.Equal(new Point(17, 2), edit.Position);
				Assert.False(edit.FindNext());
				// A failed FindNext leaves FirstSearch true.
				Assert.True(edit.FirstSearch);
				Assert.True(edit.FindPrevious());
				Assert.Equal(new Point(9, 1), edit.Position);

				// A cycled search goes on from the beginning.
				edit.Position = new Point(0, 2);
				Assert.True(edit.Find("Sum", SearchOptions.CaseSensitive | SearchOptions.CycledSearch, null));
				Assert.Equal(new Point(21, 0), edit.Position);

				int count;
				Assert.True(edit.ReplaceAll("total", "sum", word, null, out count));
				// Whole words replace only the two free-standing "total" words, not "subtotal".
				Assert.Equal(2, count);
				Assert.Equal("Total = GetTotal(\"Sum\");\r\nvar sum = 1;\r\nsubtotal += sum;", edit.Text);
				Assert.True(edit.ReplaceAll(@"(\w+) \+= (\w+)", "$1 = $1 + $2", SearchOptions.RegularExpressions, null, out count));
				Assert.Equal("subtotal = subtotal + sum;", edit.Lines[2]);
				edit.Source.Undo();
				// Two undos take back both ReplaceAll calls, so each call was one step.
				edit.Source.Undo();
				Assert.Equal("Total = GetTotal(\"Sum\");\r\nvar total = 1;\r\nsubtotal += total;", edit.Text);

				Assert.Equal(5, edit.MarkAll("total", SearchOptions.None, null, true));
				Assert.Equal(new int[] { 0, 0, 1, 2, 2 }, edit.Source.BookMarks.ConvertAll(b => b.Line).ToArray());
			}
		}

		[Fact]
		public void TheLanguageParserHighlightsByItsSchemeAcrossLines()
		{
			using (SyntaxEdit edit = new SyntaxEdit())
			{
				LanguageParser parser = new LanguageParser();
				parser.Language = Languages.Cs;
				edit.Lexer = parser;
				edit.Text = "int x = \"a\"; /* open\r\nstill */ return;";
				// Maps a character to its style name, using the color data as an index into the
				// scheme's styles.
				Func<int, int, string> style = (line, ch) => parser.Scheme.Styles[edit.Source.GetColorData(line)[ch]].Name;
				Assert.Equal("reswords", style(0, 0));
				Assert.Equal("idents", style(0, 4));
				Assert.Equal("strings", style(0, 9));
				Assert.Equal("comments", style(0, 14));
				Assert.Equal("comments", style(1, 0));
				Assert.Equal("reswords", style(1, 9));

				// VB's keywords are found in any case.
				parser.Language = Languages.VbNet;
				// Text is set again after the language change, so the new line is colored by the
				// VB scheme.
				edit.Text = "DIM s As String ' note";
				Assert.Equal("reswords", style(0, 0));
				Assert.Equal("comments", style(0, 16));
			}
		}

		[Fact]
		public void TheScriptEditorOfASubReportParameterReturnsTheScriptEditedOnOk()
		{
			SubReportParameter parameter = new SubReportParameter("greeting", null, "6 * 7");
			UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetProperties(parameter)["Expression"].GetEditor(typeof(UITypeEditor));
			Assert.IsType<ScriptEditor>(editor);

			EditorService user = new EditorService(parameter, delegate(Form dialog)
			{
				Assert.Equal("Expression", dialog.Text);
				SyntaxEdit edit = Find<SyntaxEdit>(dialog);
				Assert.Equal("6 * 7", edit.Text);
				Assert.NotNull(edit.Lexer);
				edit.Position = new Point(int.MaxValue, 0);
				edit.Source.InsertText(" + 1", UpdateReason.Insert);
				return DialogResult.OK;
			});
			Assert.Equal("6 * 7 + 1", editor.EditValue(user, user, parameter.Expression));

			EditorService cancelling = new EditorService(parameter, delegate(Form dialog)
			{
				Find<SyntaxEdit>(dialog).Text = "changed";
				return DialogResult.Cancel;
			});
			// On Cancel the value passed in comes back, whatever the dialog's editor held.
			Assert.Equal("6 * 7", editor.EditValue(cancelling, cancelling, "6 * 7"));
		}

		[Fact]
		public void TheStyleSheetEditorEditsACopyOfTheSheet()
		{
			Document document = new Document();
			Style normal = new Style();
			normal.Name = "Normal";
			document.StyleSheet.Styles.Add(normal);
			UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetEditor(document.StyleSheet, typeof(UITypeEditor));

			EditorService user = new EditorService(document, delegate(Form dialog)
			{
				dialog.Show();
				((Button)dialog.Controls.Find("addButton", true)[0]).PerformClick();
				dialog.Hide();
				return DialogResult.OK;
			});
			StyleSheet edited = (StyleSheet)editor.EditValue(user, user, document.StyleSheet);

			// The editor returns a new sheet with copies of the styles. The document's own sheet
			// keeps its one style.
			Assert.NotSame(document.StyleSheet, edited);
			Assert.Equal(new string[] { "Normal", "Style1" }, new string[] { edited.Styles[0].Name, edited.Styles[1].Name });
			Assert.NotSame(normal, edited.Styles[0]);
			Assert.Equal(1, document.StyleSheet.Styles.Count);
		}
	}
}
