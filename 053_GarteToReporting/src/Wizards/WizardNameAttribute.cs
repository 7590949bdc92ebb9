using System;

namespace GarteTo.Reporting.Wizards
{
	/// <summary>
	/// Names a wizard in the list of the wizards that create a report.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class WizardNameAttribute : Attribute
	{
		private string name;

		public WizardNameAttribute(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Gets the name shown for the wizard.
		/// </summary>
		public string Name
		{
			get { return name; }
		}
	}
}
