using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Designer.RibbonUI.Forms
{
	/// <summary>
	/// The script browser: every script of the template in one place, the common script, the
	/// event scripts of the controls and the expressions bound to their properties, each shown
	/// beside the list.
	/// </summary>
	internal class ModernScriptsInOnePlaceForm : KryptonForm
	{
		private ListBox scriptsListBox = new ListBox();
		private System.Windows.Forms.TextBox scriptTextBox = new System.Windows.Forms.TextBox();

		/// <summary>
		/// A script with the place it belongs to.
		/// </summary>
		private class ScriptItem
		{
			public string Place;
			public string Text;

			public override string ToString()
			{
				return Place;
			}
		}

		public ModernScriptsInOnePlaceForm(ReportDesigner designer)
		{
			Text = Language.CurrentLanguage.GetString("Reporting.Designer.ReportDesigner", "ScriptBrowser.ActionText", "Script Browser");
			ClientSize = new Size(640, 420);
			StartPosition = FormStartPosition.CenterParent;
			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;
			scriptsListBox.Dock = DockStyle.Fill;
			scriptTextBox.Dock = DockStyle.Fill;
			scriptTextBox.Multiline = true;
			scriptTextBox.ReadOnly = true;
			scriptTextBox.ScrollBars = ScrollBars.Both;
			scriptTextBox.Font = new Font(FontFamily.GenericMonospace, 9);
			split.Panel1.Controls.Add(scriptsListBox);
			split.Panel2.Controls.Add(scriptTextBox);
			Controls.Add(split);
			scriptsListBox.SelectedIndexChanged += delegate
			{
				ScriptItem item = scriptsListBox.SelectedItem as ScriptItem;
				scriptTextBox.Text = item != null ? item.Text : string.Empty;
			};
			if (designer.Document != null)
				FillScripts(designer.Document);
			if (scriptsListBox.Items.Count > 0)
				scriptsListBox.SelectedIndex = 0;
		}

		private void FillScripts(Document document)
		{
			if (!string.IsNullOrEmpty(document.CommonScript))
				scriptsListBox.Items.Add(new ScriptItem { Place = document.Name, Text = document.CommonScript });
			foreach (Page page in document.Pages)
			{
				foreach (ScriptInfo script in page.GetScripts())
				{
					if (script.Bindings != null)
					{
						foreach (ReportDataBinding binding in script.Bindings)
							scriptsListBox.Items.Add(new ScriptItem { Place = script.Control.Name + "." + binding.PropertyName, Text = binding.Expression });
					}
					else
					{
						scriptsListBox.Items.Add(new ScriptItem { Place = script.Control.Name + "." + script.EventName, Text = script.ScriptText });
					}
				}
			}
		}
	}
}
