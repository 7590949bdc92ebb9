using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Drawing.Design
{
	/// <summary>
	/// Edits a <see cref="Fill"/> property in the fill editor dialog and paints a preview of it.
	/// </summary>
	[ExcludeDocumentation]
	public class FillEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// The dialog is offered only when there is an object being edited. Otherwise the base
			// edit style applies.
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context == null || context.Instance == null || provider == null)
				return value;
			IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (edSvc == null)
				return value;
			// Cancelling returns the value passed in.
			using (IFillEditorForm form = FrameworkFormFactory.Factory.CreateFillForm(value as Fill))
			{
				if (edSvc.ShowDialog(form as Form) == DialogResult.OK)
				{
					value = form.Fill;
					// Tells the designer that the component changed, so the new fill is recorded.
					context.OnComponentChanged();
				}
			}
			return value;
		}

		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			Fill fill = e.Value as Fill;
			if (fill == null)
				return;
			// The preview brush spans the swatch bounds, so a gradient fits the small rectangle.
			using (Brush brush = fill.CreateBrush(e.Bounds))
			{
				if (brush != null)
					e.Graphics.FillRectangle(brush, e.Bounds);
			}
		}
	}
}
