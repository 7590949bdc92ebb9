using System;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.Wizards;

namespace GarteTo.Reporting.Windows.Forms
{
	/// <summary>
	/// Chooses how a new report is made: one of the registered report wizards
	/// (<see cref="WizardBase.WizardTypes"/>).
	/// </summary>
	internal class WizardListForm : StandardDialog, IWizardListForm
	{
		private ListBox wizardListBox = new ListBox();

		/// <summary>
		/// A wizard type with the name the list shows.
		/// </summary>
		private class WizardItem
		{
			public Type WizardType;

			public override string ToString()
			{
				// The wizard's WizardName attribute gives the name shown when no language names it.
				WizardNameAttribute attribute = (WizardNameAttribute)Attribute.GetCustomAttribute(WizardType, typeof(WizardNameAttribute));
				string name = attribute != null ? attribute.Name : WizardType.Name;
				return Language.CurrentLanguage.GetString("Reporting.Wizards", WizardType.Name, name);
			}
		}

		public WizardListForm()
		{
			Text = Language.CurrentLanguage.GetString("Reporting.Wizards", "NewReport", "New report");
			ClientSize = new Size(320, 260);
			WizardBase.Register();
			foreach (Type type in WizardBase.WizardTypes)
				wizardListBox.Items.Add(new WizardItem { WizardType = type });
			if (wizardListBox.Items.Count > 0)
				wizardListBox.SelectedIndex = 0;
			wizardListBox.DoubleClick += delegate
			{
				if (wizardListBox.SelectedItem != null)
					DialogResult = DialogResult.OK;
			};
			SetContent(wizardListBox);
		}

		/// <summary>
		/// Gets a new wizard of the chosen kind, or null when none is chosen.
		/// </summary>
		public WizardBase Wizard
		{
			get
			{
				WizardItem item = wizardListBox.SelectedItem as WizardItem;
				return item != null ? WizardBase.CreateWizard(item.WizardType) : null;
			}
		}
	}
}
