/*
 * Modal property editor that opens ExpressionEditorForm for a string expression, handing it the
 * IExpressionDataService the provider offers. The form starts with the current value; OK returns
 * the edited text, while any other result, or a missing context or editor service, returns the
 * value unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using GarteTo.Framework.Design;
using GarteTo.Framework.Expressions.Design;

namespace GarteTo.Olap.Design
{
	/// <summary>
	/// Summary description for ExpressionEditor.
	/// </summary>
	internal class ExpressionEditor: UITypeEditor
	{
        public override object EditValue(ITypeDescriptorContext context, 
                                            IServiceProvider provider, 
                                            object value)
		{
            // The data service may be null when the provider offers none; it is passed to the form
            // as is.
            IExpressionDataService dataService = provider.GetService(typeof(IExpressionDataService)) as IExpressionDataService;
            string val = (string)value;
			if ((context != null) && 
				(context.Instance != null) &&
				(provider != null))
			{
				IWindowsFormsEditorService svc = (IWindowsFormsEditorService) 
					provider.GetService(typeof(IWindowsFormsEditorService));

				if (svc != null)
				{
                    using (ExpressionEditorForm frm = new ExpressionEditorForm(dataService))
                    {
                        frm.Expression = val;
                        if (svc.ShowDialog(frm) == DialogResult.OK)
                        {
                            val = frm.Expression;
                        }
                    }
				}
			}
			return val;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if((context != null) && (context.Instance != null))
			{
				// Modal makes the property grid show a "..." button that calls EditValue.
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);
		}
	}
}
