// Stand-in for Visual Studio's Microsoft.VisualStudio.TemplateWizard.IWizard: the calls the template
// engine makes on a wizard while it adds an item or a project from a template.
using System.Collections.Generic;
using EnvDTE;

namespace Microsoft.VisualStudio.TemplateWizard
{
	/// <summary>
	/// Implemented by a template wizard; the host calls RunStarted first, then the per-item and
	/// per-project notifications, and RunFinished last.
	/// </summary>
	public interface IWizard
	{
		void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams);

		void ProjectFinishedGenerating(Project project);

		void ProjectItemFinishedGenerating(ProjectItem projectItem);

		bool ShouldAddProjectItem(string filePath);

		void BeforeOpeningFile(ProjectItem projectItem);

		void RunFinished();
	}
}
