/*
 * Applies a bold, italic or underline change to the selected report controls by calling the
 * matching FontService method for the style given at construction.
 */
using System;
using System.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Designer.Services;

namespace GarteTo.Reporting.Designer.Actions
{
	class FontStyleChangeAction : ReportAction
	{
		private ReportDesigner designer;
		private FontService service;
		private System.Drawing.FontStyle style;

		#region Ctors

		public FontStyleChangeAction(ReportDesigner designer, FontService service, System.Drawing.FontStyle style)
		{
			this.designer = designer;
			this.service = service;
			this.style = style;
			// Name, Text and ToolTip all come from the enum name, e.g. FontStyle.Bold gives
			// "BoldFontStyleChange" and Text "Bold".
			this.Name = style.ToString() + "FontStyleChange";
			this.Text = style.ToString();
			this.ToolTip = style.ToString();
		}

		#endregion

		#region Public abstract members

		public override bool IsLegalControl(ReportControl rc)
		{
			return true;
		}

		public override void Action_Execute(object sender, EventArgs e)
		{
			// Only the single flags Bold, Underline and Italic dispatch; Regular, Strikeout or a
			// combined value such as Bold|Italic reach default and do nothing.
			switch (this.style)
			{
				case System.Drawing.FontStyle.Bold:
					service.BoldChange(designer);
					break;
				case System.Drawing.FontStyle.Underline:
					service.UnderlineChange(designer);
					break;
				case System.Drawing.FontStyle.Italic:
					service.ItalicChange(designer);
					break;
				default:
					break;
			}
		}

		public override void Localize()
		{
			FontDescriptor d = new FontDescriptor();
		}
		#endregion Public abstract members
	}
}
