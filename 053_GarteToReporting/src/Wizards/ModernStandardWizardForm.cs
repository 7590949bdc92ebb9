using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Utilities;
using GarteTo.Reporting.Designer;

namespace GarteTo.Reporting.Wizards
{
	/// <summary>
	/// The dialog of the standard wizard: the common settings of the report, the data section and
	/// the columns the data runs in. OK writes the controls into the wizard.
	/// </summary>
	internal class ModernStandardWizardForm : KryptonForm, IStandardWizardForm
	{
		private StandardWizard wizard;
		private ModernCommonWizardControl commonWizardControl = new ModernCommonWizardControl();
		private ModernDataWizardControl dataWizardControl = new ModernDataWizardControl();
		private NumericUpDown columnsCountNumericUpDown = new NumericUpDown();
		private NumericUpDown columnsGapNumericUpDown = new NumericUpDown();

		public ModernStandardWizardForm(StandardWizard wizard, IReportDesignerService rds)
		{
			Text = Language.CurrentLanguage.GetString("Reporting.Wizards.StandardWizardForm", "Text", "Standard Report");
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(600, 480);

			KryptonNavigator navigator = new KryptonNavigator();
			navigator.Dock = DockStyle.Fill;
			navigator.Pages.Add(CreatePage("CommonSettings", "Common settings", commonWizardControl));
			KryptonPage dataPage = CreatePage("Data", "Data", dataWizardControl);
			FlowLayoutPanel columns = new FlowLayoutPanel();
			columns.Dock = DockStyle.Bottom;
			columns.AutoSize = true;
			columns.Controls.Add(CreateLabel("ColumnsCount", "Columns"));
			columnsCountNumericUpDown.Minimum = 1;
			columns.Controls.Add(columnsCountNumericUpDown);
			columns.Controls.Add(CreateLabel("ColumnsGap", "Gap"));
			columnsGapNumericUpDown.DecimalPlaces = 2;
			columnsGapNumericUpDown.Increment = 0.1m;
			columns.Controls.Add(columnsGapNumericUpDown);
			// Added after the data control, so this panel docks at the bottom first and the filled
			// data control takes the space above it.
			dataPage.Controls.Add(columns);
			navigator.Pages.Add(dataPage);

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.AutoSize = true;
			KryptonButton cancelButton = CreateButton("Cancel", DialogResult.Cancel);
			KryptonButton okButton = CreateButton("OK", DialogResult.OK);
			okButton.Click += new EventHandler(okButton_Click);
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;

			// The navigator is added before the button panel. The last control added docks first,
			// so the bottom buttons take their strip and the filled navigator gets the rest; in
			// the other order the buttons would cover the navigator.
			Controls.Add(navigator);
			Controls.Add(buttons);
			// Rds is set before Wizard, so the data control already has it when the setter hands
			// it its section.
			dataWizardControl.Rds = rds;
			Wizard = wizard;
		}

		private static KryptonPage CreatePage(string key, string text, Control control)
		{
			KryptonPage page = new KryptonPage();
			page.Text = Language.CurrentLanguage.GetString("Reporting.Wizards.StandardWizardForm", key, text);
			control.Dock = DockStyle.Fill;
			page.Controls.Add(control);
			return page;
		}

		private static KryptonLabel CreateLabel(string key, string text)
		{
			KryptonLabel label = new KryptonLabel();
			label.AutoSize = true;
			label.Values.Text = Language.CurrentLanguage.GetString("Reporting.Wizards.StandardWizardForm", key, text);
			return label;
		}

		private static KryptonButton CreateButton(string key, DialogResult result)
		{
			KryptonButton button = new KryptonButton();
			button.Values.Text = Language.CurrentLanguage.GetString("Common.Dialogs", key, key);
			button.DialogResult = result;
			return button;
		}

		/// <summary>
		/// Gets or sets the wizard; setting it fills the controls from it. Its first data section
		/// is the one edited.
		/// </summary>
		public StandardWizard Wizard
		{
			get { return wizard; }
			set
			{
				wizard = value;
				commonWizardControl.Wizard = wizard;
				// A wizard without data sections gets an empty one here, so there is always a
				// section 0 to edit. Opening the dialog is enough to change the wizard this way.
				if (wizard.DataSections.Count == 0)
					wizard.DataSections.Add(new DataWizardInfo());
				dataWizardControl.Section = wizard.DataSections[0];
				dataWizardControl.ScriptLanguage = wizard.ScriptLanguage;
				// The up-down's Minimum is 1 and a Value below it throws, so a stored count of 0
				// or less shows as 1.
				columnsCountNumericUpDown.Value = Math.Max(1, wizard.ColumnsCount);
				// The gap has the up-down's default range of 0 to 100, and a stored gap outside it
				// makes this setter throw.
				columnsGapNumericUpDown.Value = (decimal)wizard.ColumnsGap;
			}
		}

		/// <summary>
		/// Writes the controls into the wizard.
		/// </summary>
		public void UpdateWizard()
		{
			commonWizardControl.UpdateWizard();
			dataWizardControl.UpdateWizard();
			// The count has no decimal places, so the cast loses nothing.
			wizard.ColumnsCount = (int)columnsCountNumericUpDown.Value;
			wizard.ColumnsGap = (float)columnsGapNumericUpDown.Value;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Runs before the dialog closes with OK. Cancel writes nothing back.
			UpdateWizard();
		}

		protected override void OnLoad(EventArgs e)
		{
			FormsHelper.TrySetDesignerIcon(this);
			base.OnLoad(e);
		}
	}
}
