/*
 * Design-time drop-down editor that lets a property grid user pick a type as a data source.
 * EditValue builds a TreeView with a None node followed by one node per assembly, each holding the
 * types found in it, and preselects the current value. It then blocks in DropDownControl until a
 * mouse-up or key handler closes the list. The handlers record in returnCode whether the choice is
 * accepted. EditValue then maps the selected node back to a Type, to null for None, or to the
 * unchanged value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Reflection;
using System.ComponentModel;


namespace GarteTo.Reporting.Silverlight.Server.Binding
{
    public class DataSourceListEditor : UITypeEditor
    {
        /// <summary>
        /// These fields are set during each EditValue call and read by the event handlers while the
        /// drop-down is open.
        /// </summary>
        private IWindowsFormsEditorService edSvc = null;
        private bool returnCode;
        private List<Type> types;
        private TreeView control;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a target instance or a service provider, the value comes back unchanged.
            if (context == null || context.Instance == null || provider == null)
            {
                return value;
            }

            edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (edSvc == null)
            {
                return value;
            }
            
            ITypeDiscoveryService typeSvc = provider.GetService(typeof(ITypeDiscoveryService)) as ITypeDiscoveryService;
            
            control = new TreeView();
            control.Width = 200;
            control.Height = 100;

            control.BorderStyle = BorderStyle.None;            

            
            // The None node has no Tag, and EditValue relies on that to return null when it is
            // chosen.
            TreeNode noneNode = control.Nodes.Add("None");

            types = new List<Type>();
            // Asks for all types derived from object; the second argument true excludes global
            // assembly cache types.
            foreach (Type found in typeSvc.GetTypes(typeof(object), true))
            {
                types.Add(found);
            }
            
            TreeNode asNode, tpNode;
            Assembly ar;
            foreach (Type type in types)
            {
                ar = Assembly.GetAssembly(type);
                // Assembly nodes are created on first use and found again by their Tag, so types
                // from the same assembly share one parent node.
                asNode = GetAssemblyNode(control, ar);
                if (asNode == null)
                {
                    asNode = new TreeNode();
                    asNode.Text = ar.GetName().Name;
                    asNode.Tag = ar;
                    control.Nodes.Add(asNode);
                }

                tpNode = new TreeNode();
                tpNode.Text = type.Name;
                tpNode.Tag = type;

                asNode.Nodes.Add(tpNode);                                             
            }            
           

            if (value == null)
            {
                control.SelectedNode = noneNode;
            }
            else
            {
                // If value is not a Type or has no node, SelectedNode becomes null and nothing is
                // preselected.
                control.SelectedNode = GetTypeNode(control, value as Type);
            }

            control.MouseUp += new MouseEventHandler(control_MouseUp);
            control.KeyDown += new KeyEventHandler(control_KeyDown);

            // Starts true, so closing the list by clicking elsewhere keeps the selection; only
            // Escape sets it false.
            returnCode = true;
            edSvc.DropDownControl(control);

            // A cancelled drop-down or an empty selection leaves the value unchanged.
            if (!returnCode || control.SelectedNode == null )
            {
                return value;
            }

            if (control.SelectedNode.Tag == null)
            {
                return null;
            }

            // If an assembly node is selected, Tag as Type is null, Find matches nothing, and null
            // is returned below.
            Type selectedType = types.Find(cur => cur == (control.SelectedNode.Tag as Type));
            // Compares the runtime type of the current object with the selected type; when they
            // differ, the selected Type object itself is returned.
            if (value != null && value.GetType() == selectedType)
            {
                return value;
            }
            return selectedType;
        }

        private void control_AfterSelect(object sender, TreeViewEventArgs e)
        {
            
        }

        /// <summary>
        /// Scans only the top-level nodes and matches the assembly stored in Tag by reference;
        /// returns null when there is no match.
        /// </summary>
        private TreeNode GetAssemblyNode(TreeView tree, Assembly assembly)
        {
            foreach (TreeNode node in tree.Nodes)
            {
                if (node.Tag == assembly)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Scans only the second level, where type nodes sit under their assembly node; returns
        /// null when no Tag holds this Type.
        /// </summary>
        private TreeNode GetTypeNode(TreeView tree, Type type)
        {
            foreach (TreeNode asNode in tree.Nodes)
            {
                foreach (TreeNode node in asNode.Nodes)
                {
                    if (node.Tag == type)
                    {
                        return node;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the drop-down style only when an actual instance is being edited, matching the
        /// guard at the start of EditValue.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }

        /// <summary>
        /// Enter accepts and Escape cancels. The list closes only when no node or a type node is
        /// selected, so Enter on an assembly node or on None keeps it open.
        /// </summary>
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return ||
                e.KeyCode == System.Windows.Forms.Keys.Escape  ||
                e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                returnCode = true;
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    returnCode = false;
                }
                if (edSvc != null)
                {
                    if (control.SelectedNode == null || control.SelectedNode.Tag is Type)
                    {
                        edSvc.CloseDropDown();  
                    }                    
                }                
            }
        }

        /// <summary>
        /// Any mouse release accepts. Like the key handler, it closes the list only for a type node
        /// or no selection, so clicking an assembly node or None leaves the list open.
        /// </summary>
        private void control_MouseUp(object sender, MouseEventArgs e)
        {
            returnCode = true;            
            if (edSvc != null)
            {
                if (control.SelectedNode == null || control.SelectedNode.Tag is Type)
                {
                    edSvc.CloseDropDown();  
                }                
            }
        }
    }
}
