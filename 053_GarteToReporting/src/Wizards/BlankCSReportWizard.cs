using System.Windows.Forms;
using GarteTo.Reporting.Designer;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Wizards
{
	/// <summary>
	/// Creates an empty report of one page whose scripts are written in C#.
	/// </summary>
	[WizardName("Blank C# Report")]
	public class BlankCSReportWizard : WizardBase
	{
		/// <summary>
		/// There is nothing to ask: the report is created at once.
		/// </summary>
		public override DialogResult ShowDialog(Form owner, IReportDesignerService rds)
		{
			return DialogResult.OK;
		}

		protected override Document InternalBuildTemplate()
		{
			return CreateBlankDocument(ScriptLanguage.CSharp);
		}

		/// <summary>
		/// Creates a document of one empty page in the given script language.
		/// </summary>
		internal static Document CreateBlankDocument(ScriptLanguage language)
		{
			Document document = new Document();
			document.Name = "document1";
			document.ScriptLanguage = language;
			Page page = new Page();
			page.Name = "page1";
			document.Pages.Add(page);
			return document;
		}
	}
}
