/*
 * A drop-down property editor that lets the user pick the concrete class of a property value.
 * GetList collects candidate types. EditValue fills a list box with "[None]" followed by those
 * types, shows it through the editor service and waits. The mouse and key handlers close the
 * drop-down and record in returnCode whether the choice counts. A new instance is created only
 * when a different type with a parameterless constructor is chosen.
 */
using System;
using System.Collections;
using System.Reflection;

using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;


namespace GarteTo.Framework.Utilities
{
    [ExcludeDocumentation]
    public class FactoryTypeEditor : UITypeEditor
    {
        /// <summary>
        /// Kept in a field so the list box event handlers can close the drop-down.
        /// </summary>
        private IWindowsFormsEditorService edSvc;
        /// <summary>
        /// Set by the event handlers while the drop-down is open; false means the selection is
        /// discarded.
        /// </summary>
        private bool returnCode;
        /// <summary>
        /// The type shown at list box index i is types[i - 1], because index 0 is "[None]".
        /// </summary>
        private ArrayList types;

        /// <summary>
        /// Returns the type itself if it is concrete, plus every concrete subclass declared in the
        /// same assembly; subclasses in other assemblies are not found.
        /// </summary>
        protected virtual ArrayList GetList(Type t)
        {
            ArrayList myTypes = new ArrayList();
            if (!t.IsAbstract)
                myTypes.Add(t);
            Assembly assembly = t.Assembly;
            foreach(Type tp in assembly.GetTypes())
                if (tp.IsSubclassOf(t) && !tp.IsAbstract)
                    myTypes.Add(tp);
            return myTypes;
        }

        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            if(context != null && context.Instance != null)
                return UITypeEditorEditStyle.DropDown;
            return base.GetEditStyle (context);
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if(context != null && context.Instance != null && provider != null)
            {
                edSvc = ((IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)));
                if(edSvc != null)
                {

				
                    ListBox lb = new ListBox();
                    lb.BorderStyle = BorderStyle.None;
                    
                    lb.Items.Add("[None]");
                    types = GetList(context.PropertyDescriptor.PropertyType);
                    foreach (Type t in types)
                    {
                        lb.Items.Add(RepresentType(t));
                    }
                    if (value == null)
                        lb.SelectedIndex = 0;
                    else
                        lb.SelectedIndex = 1 + types.IndexOf(value.GetType());
                    lb.MouseUp += new MouseEventHandler(ListBox_MouseUp);
                    lb.KeyUp += new KeyEventHandler(ListBox_KeyUp);
					
                    // Reset before each drop-down so a commit from an earlier edit is not reused.
                    returnCode = false;
                    // Blocks until CloseDropDown is called or the drop-down loses focus; in the
                    // latter case returnCode stays false.
                    edSvc.DropDownControl(lb);
                    if (returnCode && lb.SelectedIndex != -1)
                    {
                        // Choosing "[None]" clears the property by returning null.
                        if(lb.SelectedIndex == 0)
                            return null;
                        else
                        {
                            Type t = (Type)types[lb.SelectedIndex - 1];
                            // Picking the value's own type keeps the existing object. A type
                            // without a public parameterless constructor also leaves the value as
                            // it was.
                            if ((value == null || value.GetType() != t) && t.GetConstructor(Type.EmptyTypes) != null)
                                return t.GetConstructor(Type.EmptyTypes).Invoke(null);
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Text shown for each type; subclasses may override it.
        /// </summary>
        protected virtual string RepresentType(Type t)
        {
            return t.Name;
        }

        /// <summary>
        /// Releasing any mouse button commits the current selection.
        /// </summary>
        private void ListBox_MouseUp(object sender, MouseEventArgs e)
        {
            returnCode = true;
            if(edSvc != null)edSvc.CloseDropDown();
        }

        /// <summary>
        /// Return commits and Escape cancels; any other key leaves the drop-down open.
        /// </summary>
        private void ListBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {

                if (e.KeyCode == Keys.Return) returnCode = true;
                if (e.KeyCode == Keys.Escape) returnCode = false;
                if (edSvc != null) edSvc.CloseDropDown();
            }
        }
    }
}
