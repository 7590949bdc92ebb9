/*
 * Lets a property grid open a maximized modal report designer on the document held by a
 * ReportSlot. EditValue loads the slot's document and connects the designer to the slot's manager
 * for data sources, subreports and data source resolution. It then attaches the slot and document
 * and blocks until the dialog closes. Finally it notifies the context of the change and returns
 * the loaded document.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Designer.RibbonUI;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Components.Design
{
    class ReportSlotEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal editing is offered only when the grid supplies an instance, since EditValue
            // needs it to find the slot.
            if ((context != null) && (context.Instance != null))
                return UITypeEditorEditStyle.Modal;
            return base.GetEditStyle(context);
        }

        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            if ((context != null) && (context.Instance != null) && (provider != null))
            {
                var repSlot = context.Instance as ReportSlot;
                if (repSlot != null)
                {
                    // A slot that cannot save gets an exception, named by its type, instead of the
                    // designer.
                    if (repSlot.SupportsSaving)
                    {
                        Document doc = repSlot.LoadReport();
                        using (RibbonDesignerForm form = RibbonDesignerForm.CreateUnlicenseDesignerForm())
                        {
                            if (repSlot.manager != null)
                                form.Designer.DataSourceManager = new CompositeDataSourceManager(
                                    repSlot.Manager.DataSources, doc);
                            form.Designer.SubReportsResolver = repSlot.Manager;
                            form.Designer.DataSourceResolver = repSlot.Manager;
                            form.Designer.AttachDocument(repSlot, doc);

                            ShowNagScreen();

                            form.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                            form.ShowDialog();
                            context.OnComponentChanged();
                            // The dialog result is ignored, so the loaded document is returned
                            // even when the user cancels.
                            return doc;
                        }
                    }
                    else
                        throw ReportingExceptionBuilder.SlotCanNotSaveDocument(repSlot.GetType().Name);
                }
            }
            // With no context, instance, provider or ReportSlot, the incoming value is returned
            // unchanged.
            return value;
        }

        /// <summary>
        /// Calls are compiled only when the Release symbol is defined.
        /// </summary>
        [System.Diagnostics.Conditional("Release")]
        private void ShowNagScreen()
        {
        }
    }
}
