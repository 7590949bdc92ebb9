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
	/// Edits a document's style sheet from the property grid; OK returns the edited copy.
	/// </summary>
	public class StyleSheetEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService edSvc = provider != null
				? (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) : null;
			if (edSvc == null)
				return value;
			// May be null; it is passed on to the form as it is.
			IReportDesignerService designer = (IReportDesignerService)provider.GetService(typeof(IReportDesignerService));
			using (IStyleSheetEditorForm form = ReportingFormFactory.Factory.CreateStyleSheetEditorForm(value as StyleSheet, designer))
			{
				// The factory's form must be a Form for this cast. The value changes only on OK,
				// and then becomes the form's copy, so the sheet passed in is never edited in
				// place.
				if (edSvc.ShowDialog((Form)form) == DialogResult.OK)
					value = form.StyleSheet;
			}
			return value;
		}
	}
}
