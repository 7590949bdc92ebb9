/*
 * Opens a modal editor for an ObjectPointerCollection property, created through
 * ReportingFormFactory, and returns the form's Objects as the new value. Editing happens only when
 * there is a context, an instance, a provider and an IWindowsFormsEditorService; otherwise the
 * value comes back unchanged.
 */
using GarteTo.Reporting.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GarteTo.Reporting.Components.Design
{
    internal class ObjectPointerCollectionEditor : UITypeEditor
    {
        IWindowsFormsEditorService edSvc = null;

        public override object EditValue(ITypeDescriptorContext context,
            IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && provider != null)
            {
                // The service is only checked for presence; the dialog itself is shown with
                // ShowDialog rather than through the service.
                edSvc = (IWindowsFormsEditorService)provider.GetService(
                    typeof(IWindowsFormsEditorService));

                if (edSvc != null)
                {
                    using (IObjectPointerCollectionEditorForm editor =
                        ReportingFormFactory.Factory.CreateObjectPointerCollectionEditorForm(
                            context, value as ObjectPointerCollection))
                    {
                        // The dialog result is not checked: Objects is taken and the change
                        // reported however the form was closed, and the using block then disposes
                        // the form.
                        editor.ShowDialog();
                        value = editor.Objects;
                        context.OnComponentChanged();
                    }

                    return value;
                }
            }

            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }

            return base.GetEditStyle(context);
        }
    }
}
