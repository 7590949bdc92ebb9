// Stand-in for Visual Studio's template engine: the part of adding an item from a template that
// concerns the template's wizard (WizardExtension: assembly and class name).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using EnvDTE;
using Microsoft.VisualStudio.TemplateWizard;

namespace WCFItemTemplateHost
{
	/// <summary>
	/// Adds a template's .svc item to a project folder and lets the template's wizard run.
	/// </summary>
	public static class TemplateHost
	{
		/// <summary>
		/// Creates the wizard named by the template, passes it the replacements a template run
		/// has, and reports the generated .svc item to it.
		/// </summary>
		public static void AddItem(string wizardAssembly, string wizardClass, string projectFolder, string rootNamespace, string itemName)
		{
			IWizard wizard = (IWizard)Assembly.Load(wizardAssembly).CreateInstance(wizardClass, false);
			if (wizard == null)
				throw new TypeLoadException(wizardClass);

			HostProject project = new HostProject(projectFolder);
			ProjectItem item = (ProjectItem)HostObject.Wrap(new HostProjectItem(itemName + ".svc", project), typeof(ProjectItem));

			Dictionary<string, string> replacements = new Dictionary<string, string>();
			replacements["$rootnamespace$"] = rootNamespace;
			replacements["$safeitemrootname$"] = itemName;

			wizard.RunStarted(project.DTE, replacements, WizardRunKind.AsNewItem, new object[0]);
			wizard.ProjectItemFinishedGenerating(item);
		}

		/// <summary>
		/// The configuration file a web project keeps in its folder.
		/// </summary>
		public static string ConfigPath(string projectFolder)
		{
			return Path.Combine(Path.GetFullPath(projectFolder), "web.config");
		}
	}
}
