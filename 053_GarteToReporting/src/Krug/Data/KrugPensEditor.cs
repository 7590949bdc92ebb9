using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework;

namespace GarteTo.Reporting.Krug.Data
{
    /// <summary>
    /// Picks the pens of a trend table in <see cref="KrugPensCollectionEditorForm"/>.
    /// </summary>
    [ExcludeDocumentation]
    internal class KrugPensEditor : UITypeEditor
    {
        /// <summary>
        /// Modal only when an instance is being edited; otherwise the base style applies and no
        /// dialog button is offered.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
                return UITypeEditorEditStyle.Modal;
            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && provider != null
                && provider.GetService(typeof(IWindowsFormsEditorService)) != null)
            {
                var ids = value as uint[];
                // The form gets a copy of the ids, so Cancel or closing the window leaves the
                // property's array as it was.
                using (var form = new KrugPensCollectionEditorForm(ids == null ? null : new HashSet<uint>(ids)))
                {
                    form.ShowDialog();
                    // OK gives a new array sorted ascending, so the same selection always yields
                    // the same order.
                    if (form.Result == DialogResult.OK)
                        value = form.SelectedPens.OrderBy(id => id).ToArray();
                }
            }
            return value;
        }
    }
}
