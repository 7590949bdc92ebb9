using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Framework.Text.Design
{
	/// <summary>
	/// Edits a <see cref="TextFormat"/> property in the format editor dialog.
	/// </summary>
	[ExcludeDocumentation]
	public class FormatEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Without a component instance the base style applies, and the base UITypeEditor
			// offers no button.
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a context, an instance or the editor service no dialog is shown, and the
			// value comes back unchanged.
			if (context == null || context.Instance == null || provider == null)
				return value;
			IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (edSvc == null)
				return value;
			TextFormat format = value as TextFormat;
			// An existing format seeds the form; otherwise the form opens with its defaults.
			using (IFormatEditorForm form = format != null ?
				FrameworkFormFactory.Factory.CreateFormatEditorForm(format) :
				FrameworkFormFactory.Factory.CreateFormatEditorForm())
			{
				// The form gives null for the General style, which clears the format.
				if (edSvc.ShowDialog(form as Form) == DialogResult.OK)
				{
					value = form.TextFormat;
					// This runs only after OK, so the designer records the change for undo and
					// serialization.
					context.OnComponentChanged();
				}
			}
			return value;
		}
	}
}
