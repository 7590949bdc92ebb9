/*
 * Resets the style properties of the selected controls after the user confirms a prompt. The
 * resets for font, fill, text fill, border and text alignment go into one composite command, so
 * they are undone as a single step. If any reset throws, the error is logged, the resets collected
 * so far are undone, and nothing is registered.
 */
using System;
using System.Text;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Framework.Localization;
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Logging;

namespace GarteTo.Reporting.Designer.Services
{
	internal class ResetService
	{
		public void ResetStyleApply(ReportDesigner Designer)
		{
			string msg = Language.CurrentLanguage.GetString("Reporting.Designer.DesignerForm", "ClearSettingsAndUseStyleSettingsMessage", "Clear all settings and use style settings?");
			// Cancel leaves the selection untouched and creates no command.
			if (FrameworkFormFactory.Factory.ShowMessage(msg, 
					Language.CurrentLanguage.GetString("Reporting.Designer.DesignerForm", "ReportSharpShooterDesigner", "SharpShooter Reports Designer"),
						MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				// Applies default values to the currently selected control(s).
				CompositeCommand command = new CompositeCommand();
				try
				{

					command.Commands.Add(Designer.ResetSelectionProperty("Font", typeof(GarteTo.Framework.Drawing.FontDescriptor)));
					command.Commands.Add(Designer.ResetSelectionProperty("Fill", typeof(GarteTo.Framework.Drawing.Fill)));
					command.Commands.Add(Designer.ResetSelectionProperty("TextFill", typeof(GarteTo.Framework.Drawing.Fill)));
					command.Commands.Add(Designer.ResetSelectionProperty("Border", typeof(GarteTo.Framework.Drawing.Border)));
					command.Commands.Add(Designer.ResetSelectionProperty("TextAlign", typeof(System.Drawing.ContentAlignment)));
				}
				catch (Exception ex)
				{
					Logger.WriteDebug("Cannot reset style " + ex.ToString());
					// This rolls back the resets that already ran before the failing one, so a
					// partial reset is not left behind.
					command.Undo();
					return;
				}

				((IReportDesignerService)Designer).AddCommand(command);
				
				// The view is refreshed only after the composite has been registered.
				Designer.UpdateView();
			}
		}
	}
}
