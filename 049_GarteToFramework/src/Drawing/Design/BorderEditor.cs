/*
 * Lets a property grid edit a Border through a modal dialog. GetEditStyle asks for the modal
 * ellipsis button only when there is a real component instance. EditValue then opens a dialog
 * built by the framework form factory and returns its Border only if the user confirms.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Drawing.Design;

namespace GarteTo.Framework.Drawing.Design
{
	internal class BorderEditor : UITypeEditor
	{
		private IWindowsFormsEditorService edSvc;
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// The incoming value is returned unchanged on cancel, when the context or provider is
			// missing, or when no editor service exists.
			object ret = value;
			if(context != null && context.Instance != null && provider != null)
			{
				edSvc = ((IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)));
				if(edSvc != null)
				{
					IBorderForm form = FrameworkFormFactory.Factory.CreateBorderForm((Border)value);
					// ShowDialog blocks until the dialog closes, so reading form.Border afterwards
					// sees the final edits.
					if(edSvc.ShowDialog(form as Form) == DialogResult.OK)
					{
						ret = form.Border;
						// Tells the designer the component changed, so the edit is persisted.
						context.OnComponentChanged();
					}
					// Disposed whatever the result, because the form exists only for this one
					// edit.
					form.Dispose();
				}
			}
			return ret;
		}
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Without a component instance, the base editor's style is used.
			if(context != null && context.Instance != null)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle (context);
		}
	}
}
