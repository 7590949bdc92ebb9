using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework;
using GarteTo.Reporting.Ralvatix;
using GarteTo.Reporting.Ralvatix.Data;

namespace GarteTo.Reporting.Krug.Data
{
    /// <summary>
    /// Picks the record and the float attribute that a link property of a
    /// <see cref="IKrugRecordEditor"/> and <see cref="IKrugRecordAtributeEditor"/> names, in the
    /// record and attribute form (which shows any table of the server).
    /// </summary>
    [ExcludeDocumentation]
    internal class KrugRvLinksEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
                return UITypeEditorEditStyle.Modal;
            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && provider != null && context.PropertyDescriptor != null
                && provider.GetService(typeof(IWindowsFormsEditorService)) != null)
            {
                var record = context.Instance as IKrugRecordEditor;
                var atribute = context.Instance as IKrugRecordAtributeEditor;
                if (record != null && atribute != null)
                {
                    string name = context.PropertyDescriptor.Name;
                    var table = KrugDataBase.GetTable(record.GetTableId(name));
                    if (table == null)
                    {
                        MessageBox.Show("Выберите таблицу.");
                        return value;
                    }
                    using (var form = new RalvatixRecordAtributeEditorForm(table, record.GetRecordId(name), (ERvFloatAtributes)atribute.GetAtribute(name)))
                    {
                        form.ShowDialog();
                        // The new record and attribute are written through the interfaces; the
                        // displayed value follows from them.
                        if (form.Result != DialogResult.Cancel)
                        {
                            record.SetRecordId(name, form.SelectedId);
                            atribute.SetAtribute(name, (int)form.SelectedAtribute);
                        }
                    }
                }
            }
            return value;
        }
    }
}
