/*
 * Provides a drop-down editor for Stroke values in the property grid. GetEditStyle requests a
 * drop-down only when there is an instance being edited. EditValue then wraps a
 * StrokeEditorControl in a framework form control and shows it through the editor service. The
 * form's Closed handler returns the edited stroke unless the close was cancelled.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace GarteTo.Framework.Drawing.Design
{
	internal class StrokeEditor : UITypeEditor
	{
        private IWindowsFormsEditorService edSvc;

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // Starting from the incoming value means a missing context, provider or service, or a
            // cancelled close, returns the original object unchanged.
            object result = value;
            // A value that is not a Stroke gives null here, and null is passed to the control.
            Stroke stroke = value as Stroke;

            if (context != null
                && context.Instance != null
                && provider != null)
            {
                // Access the Property Browser's UI display service
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    using (StrokeEditorControl control = new StrokeEditorControl(stroke))
                    {
                        // create a new form for the UI
                        using (GarteTo.Framework.Windows.Forms.IFormControl frmControl = GarteTo.Framework.Windows.Forms.FrameworkFormFactory.Factory.CreateFormControl(control))
                        {
                            frmControl.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
                            frmControl.ShowCloseButton = false;
                            // DropDownControl blocks until CloseDropDown, so this handler sets the
                            // captured result before it is returned.
                            frmControl.Closed += delegate(object sender, GarteTo.Framework.Windows.Forms.FormControl.CloseEventArgs e)
                            {
                                if (!e.Cancel)
                                    result = ((StrokeEditorControl)((GarteTo.Framework.Windows.Forms.IFormControl)sender).Control).Stroke;
                                // This runs even on cancel, so the blocking drop-down always ends
                                // when the form closes.
                                edSvc.CloseDropDown();
                            };
                            // show form
                            edSvc.DropDownControl(frmControl as System.Windows.Forms.Control);
                        }
                    }
                }
            }

            return result;
        }
      
        public override
            System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // This mirrors the instance check in EditValue, so the drop-down is offered only where
            // it can actually be shown.
            if (context != null && context.Instance != null)
                return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
            return base.GetEditStyle(context);
        }
	}
}
