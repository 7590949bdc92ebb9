using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Reporting.Designer;
using GarteTo.Reporting.Windows.Forms;

namespace GarteTo.Reporting.DOM.Design
{
	/// <summary>
	/// Edits an expression of the property grid (a sub-report parameter's, a binding's) in the
	/// script editor, highlighted in the script language of the designer's document.
	/// </summary>
	public class ScriptEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Shows the script editor on the value; OK returns the edited script, otherwise the value
		/// is returned unchanged.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService edSvc = provider != null
				? (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) : null;
			if (edSvc == null)
				return value;
			IReportDesignerService designer = (IReportDesignerService)provider.GetService(typeof(IReportDesignerService));
			using (IScriptEditorForm form = ReportingFormFactory.Factory.CreateScriptEditorForm(designer))
			{
				if (context != null && context.PropertyDescriptor != null)
					form.Title = context.PropertyDescriptor.DisplayName;
				form.Parser = new ScriptParser(designer != null ? designer.Document : null, ScriptParserType.Expression).CreateParser();
				form.ScriptText = value as string;
				if (edSvc.ShowDialog((Form)form) == DialogResult.OK)
					value = form.ScriptText;
			}
			return value;
		}
	}
}
