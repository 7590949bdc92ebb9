/*
 * Opens a modal dialog to edit SQL text for a property. EditValue gets the editor service and
 * creates the form through ReportingFormFactory. It then fills the form with the instance's
 * parameter names and its placeholder settings from SqlParametersSettingsAttribute. It returns the
 * edited text only when the dialog ends with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using GarteTo.Reporting.Designer;
using GarteTo.Reporting.Windows.Forms;

namespace GarteTo.Reporting.Data.Design
{
    internal class SqlTextEditor : UITypeEditor
    {
        private IWindowsFormsEditorService edSvc;

        public override object EditValue(ITypeDescriptorContext context,
            IServiceProvider provider, object value)
        {
            // Without a context, an instance or a provider, the value is returned unchanged.
            if (context != null && context.Instance != null && provider != null)
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(
                    typeof(IWindowsFormsEditorService));

                IReportDesignerService designerService = (IReportDesignerService)provider.GetService(typeof(IReportDesignerService));
                if (edSvc != null)
                {
                    // The using block disposes the form once the dialog closes.
                    using (ISqlTextEditorForm form = ReportingFormFactory.Factory.CreateSqlTextEditorForm())
                    {                        
                        ApplyParameterSettings(context, form);
                        // The value must be a string or null; any other type throws
                        // InvalidCastException.
                        form.SqlText = (string)value;

                        if (edSvc.ShowDialog(form as System.Windows.Forms.Form) == System.Windows.Forms.DialogResult.OK)
                        {
                            value = form.SqlText;
                        }
                    }
                }
            }

            return value;
        }

        private void ApplyParameterSettings(ITypeDescriptorContext context, ISqlTextEditorForm form)
        {
            // When the instance is not a ParametrizedDataSource, FillParameters does nothing and
            // the form's list is left as it was.
            FillParameters(form, context.Instance as ParametrizedDataSource);
            SqlParametersSettingsAttribute attribute = SqlParametersSettingsAttribute.GetValue(context.Instance.GetType());
            if (attribute != null)
            {
                form.ParameterChar = attribute.StartSymbol;
                form.ParameterMode = attribute.ParameterMode;
            }
            else
                form.ParameterMode = ParameterMode.None;
        }

        private void FillParameters(ISqlTextEditorForm form, ParametrizedDataSource parametrizedDataSource)
        {
            if (parametrizedDataSource != null)
            {
                // Cleared first so the form lists exactly the data source's parameter names.
                form.Parameters.Clear();
                foreach (Parameter parameter in parametrizedDataSource.Parameters )
                {
                    form.Parameters.Add( parameter.Name );
                }
            }
        }

        /// <summary>
        /// Gets the editor style.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal only when there is an instance, matching the check EditValue makes before
            // showing the dialog.
            if (context != null && context.Instance != null)
                return UITypeEditorEditStyle.Modal;
            return base.GetEditStyle(context);
        }
    }
}
