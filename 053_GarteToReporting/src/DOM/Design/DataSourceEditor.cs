/*
 * Lets a designer property pick a data source path from a drop-down tree. EditValue keeps the
 * incoming value, builds the tree from the designer's data sources and waits while it is shown.
 * The double-click and key handlers then replace the kept value and close the drop-down, so
 * EditValue returns either the chosen path or the original value.
 */
using System; 
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM.Design
{
    public  class DataSourceEditor : UITypeEditor
    {
        /// <summary>
        /// Kept from the last EditValue call so the event handlers can close the drop-down.
        /// </summary>
        private IWindowsFormsEditorService edSvc = null;
        
        /// <summary>
        /// Value that EditValue returns; only the handlers change it while the tree is open.
        /// </summary>
        private string oldValue;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider,
            object value)
        {
            oldValue = value as string;
            if (context != null && context.Instance != null && provider != null)
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(
                    typeof(IWindowsFormsEditorService));
                GarteTo.Reporting.Designer.IReportDesignerService designerService =
                    (GarteTo.Reporting.Designer.IReportDesignerService)provider
                    .GetService(typeof(GarteTo.Reporting.Designer.IReportDesignerService));
                // The tree opens only when both services and a data source manager exist;
                // otherwise the original value is returned unchanged.
                if (edSvc != null && designerService != null && designerService.DataSourceManager!=null)
                {
                    DataSourceTreeView objectSel = new DataSourceTreeView();
                    oldValue = (string) value;
                    objectSel.Manager = new CompositeDataSourceManager(designerService.DataSourceManager, designerService.Document);
                    objectSel.BuildTree(oldValue, true, false);
                    objectSel.Height = 300;
                    objectSel.Width = 400;
                    objectSel.DoubleClick += this.DoubleClick;
                    objectSel.KeyDown += this.KeyDown;
                    // DropDownControl blocks until CloseDropDown runs or focus leaves, so the
                    // return below sees any handler's change.
                    edSvc.DropDownControl(objectSel);
                }


            }

            return oldValue;
        }

        /// <summary>
        /// Drop-down style needs an instance to edit; without one the base style applies.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            return base.GetEditStyle(context);
        }

        private void DoubleClick(object sender, EventArgs e)
        {
            if (edSvc != null)
            {
                DataSourceTreeView ts = sender as DataSourceTreeView;
                // The "(none)" entry clears the property to an empty string instead of storing a
                // path.
                if (ts.CurrentPath != "(none)")
                {
                    oldValue = ts.SelectedNode.FullPath;
                }
                else
                {
                    oldValue = String.Empty;
                }

                edSvc.CloseDropDown();
            }
        }
        private void KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                DataSourceTreeView ts = sender as DataSourceTreeView;
                if (ts.CurrentPath != "(none)")
                { 
                    oldValue = ts.SelectedNode.FullPath;
                }else
                {
                    oldValue = string.Empty;
                }
                edSvc.CloseDropDown();
                // Escape, below, closes without touching oldValue, so the original value is kept.
                e.Handled = true;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                edSvc.CloseDropDown();
            }
        }
    }
}
