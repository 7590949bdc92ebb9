using System.Windows.Forms;
using GarteTo.Reporting.Designer;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Wizards
{
	/// <summary>
	/// Creates an empty report of one page whose scripts are written in Visual Basic .NET.
	/// </summary>
	[WizardName("Blank VB.NET Report")]
	public class BlankVBReportWizard : WizardBase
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
			return BlankCSReportWizard.CreateBlankDocument(ScriptLanguage.VisualBasicNET);
		}
	}
}
