using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// The error list window: the errors and warnings of the last script check or preview that
	/// did not compile.
	/// </summary>
	[ToolboxItem(true)]
	public class DesignerErrorList : DesignerToolControl
	{
		private ListView listView = new ListView();

		public DesignerErrorList()
		{
			listView.Dock = DockStyle.Fill;
			listView.View = System.Windows.Forms.View.Details;
			listView.FullRowSelect = true;
			listView.Columns.Add(Language.CurrentLanguage.GetString("Reporting.Designer.DesignerErrorList", "Error", "Error"), 420);
			listView.Columns.Add(Language.CurrentLanguage.GetString("Reporting.Designer.DesignerErrorList", "Line", "Line"), 60);
			listView.Columns.Add(Language.CurrentLanguage.GetString("Reporting.Designer.DesignerErrorList", "Column", "Column"), 60);
			Controls.Add(listView);
		}

		public override void UpdateTool(DesignerToolArgs args)
		{
			// Unlike the document tree, there is no visibility check, so the list stays current
			// while hidden; updates without Init or UpdateErrorList leave it as it is.
			if (Designer == null || !(args.Init || args.UpdateErrorList))
				return;
			listView.BeginUpdate();
			listView.Items.Clear();
			CompilerResults results = Designer.CompilerResults;
			// With no compiler results the list is left empty.
			if (results != null)
			{
				foreach (CompilerError error in results.Errors)
				{
					string kind = error.IsWarning ?
						Language.CurrentLanguage.GetString("Reporting.Designer.DesignerErrorList", "Warning", "Warning") :
						Language.CurrentLanguage.GetString("Reporting.Designer.DesignerErrorList", "Error", "Error");
					// Line and column are shown exactly as the compiler reported them.
					listView.Items.Add(new ListViewItem(new string[] { kind + ": " + error.ErrorText, error.Line.ToString(), error.Column.ToString() }));
				}
			}
			listView.EndUpdate();
		}
	}
}
