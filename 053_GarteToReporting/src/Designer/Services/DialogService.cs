/*
 * Shows a dialog to edit one property of the main selected report control and writes the result
 * back to the selection. ShowDialogWindow finds a writable, browsable property of the dialog by
 * name and exact type, and fills it from the control through PropertyAssignerService. It then
 * shows the dialog and, only on OK, reads the property back and passes it to the service to set on
 * the selection.
 */
using System;
using GarteTo.Reporting;
using GarteTo.Reporting.DOM;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace GarteTo.Reporting.Designer.Services
{
    internal class DialogService
    {
        #region DialogService

        /// <summary>
        /// Returns null unless the component has a property of that name whose type equals
        /// propertyType exactly, so a derived or base type does not match, and which is browsable
        /// and writable.
        /// </summary>
        internal PropertyDescriptor GetPropertyDescriptor(object component, string propName, Type propertyType)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(component,
                new Attribute[] { BrowsableAttribute.Yes });
            PropertyDescriptor propDesc = props[propName];
            if (propDesc == null)
                return null;

            if (propDesc.PropertyType != propertyType)
                return null;
            if (propDesc.IsBrowsable == false)
                return null;
            if (propDesc.IsReadOnly == true)
                return null;

            return propDesc;
        }

        public void ShowDialogWindow(PropertyAssignerService serv, object frm
            , ReportDesigner.GetNewValueMethod getNewValueMethod
            , ReportDesigner.GetOldValueMethod getOldValueMethod
            , string dialogPropertyName, string controlPropertyName
            , System.Type dialogPropertyType, System.Type controlPropertyType, ReportDesigner designer)
        {
            // frm is handled as either a Form or a CommonDialog; any other object leaves dr at
            // None, so nothing is written back to the selection.
            Form form = frm as Form;
            DialogResult dr = DialogResult.None;
            PropertyDescriptor propDesc = GetPropertyDescriptor(frm, dialogPropertyName, dialogPropertyType);

            if (form != null)
            {
                object obj = serv.GetPropertyValue(controlPropertyName, controlPropertyType,
                    getOldValueMethod, designer.Selection.Main);
                if (obj != null)
                {
                    propDesc.SetValue(frm, obj);
                }
                dr = form.ShowDialog();
            }
            else
            {
                GarteTo.Reporting.DOM.TextBox control = new GarteTo.Reporting.DOM.TextBox();
                CommonDialog dialog = frm as CommonDialog;

                object obj;
                obj = serv.GetPropertyValue(controlPropertyName, controlPropertyType,
                    getOldValueMethod, designer.Selection.Main);
                if (obj != null)
                {
                    propDesc.SetValue(frm, obj);
                }

                if (dialog != null)
                {
                    dr = dialog.ShowDialog();
                }
            }

            // Only OK applies the edited value; Cancel or any other result leaves the selection
            // untouched by this method.
            if (dr == DialogResult.OK)
            {
                object obj = propDesc.GetValue(frm);
                serv.SetSelectionPropertyValue(controlPropertyName, controlPropertyType, getNewValueMethod
                    , designer, obj);
            }
        }

        public DialogService()
        {
        }

        #endregion
    }
}
