// Stand-in for Visual Studio's Microsoft.VisualStudio.TemplateWizard.WizardRunKind: what kind of
// template run the host starts a wizard for.
namespace Microsoft.VisualStudio.TemplateWizard
{
	/// <summary>
	/// The kind of template run passed to IWizard.RunStarted.
	/// </summary>
	public enum WizardRunKind
	{
		AsNewItem
	}
}
