/*
 * Lets a property grid pick a file path for a report slot through an Open File dialog whose filter
 * and title come from the current language. GetEditStyle shows the modal ellipsis button only when
 * an instance is being edited, and EditValue returns the chosen path, or the unchanged value when
 * the dialog is cancelled or there is no context or provider.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Components.Design
{
    [ExcludeDocumentation]
    public class FileReportSlotFileNameEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }

            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, 
            IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && provider != null)
            {
                using (OpenFileDialog fileDialog = new OpenFileDialog())
                {
                    // Allows a path that does not exist yet; DefaultExt adds ".rst" to a typed
                    // name without an extension, and FilterIndex is 1-based, so the first filter
                    // pair is preselected.
                    fileDialog.CheckFileExists = false;
                    fileDialog.DefaultExt = "rst";
                    fileDialog.FilterIndex = 1;
                    fileDialog.Filter = Language.CurrentLanguage.GetString("Reporting.CommonStrings", 
                        "OpenTemplateFilter", "SharpShooter Reports templates(*.rst)|*.rst|SharpShooter Reports Documents(*.rsd)|*.rsd|xml files(*.xml)|*.xml|All files(*.*)|*.*");
                    fileDialog.Title = Language.CurrentLanguage.GetString("Reporting.CommonStrings", 
                        "OpenTemplate", "Open Template");

                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Notifies the designer before the new path is returned, so the property
                        // change is recorded.
                        context.OnComponentChanged();
                        CheckFileExist(fileDialog.FileName);
                        return fileDialog.FileName;
                    }
                }
            }

            return value;
        }

        private void CheckFileExist(string fileName)
        {
            File.Exists(fileName);
        }
    }
}
