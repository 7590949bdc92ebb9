/*
 * Design-time support for DataCube: the default action or the smart-tag command opens
 * DataCubeWizard, and the smart tag also exposes DataSource, JointFields, Caption, ShowSingleFact
 * and ShowZeroValues. The wizard receives the cube's Layout string and accessible field names, and
 * on OK its settings are written back to Layout. Writes from the wizard and the action lists go
 * through a PropertyDescriptor instead of the property setter, so the designer host sees them as
 * component changes. The three action lists share the designer as owner and reach the cube through
 * its Component property.
 */
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using GarteTo.Framework;
using GarteTo.Framework.Design;
using GarteTo.Framework.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Olap.Windows.Forms;

namespace GarteTo.Olap.Design
{
    /// <summary>
    /// Summary description for DataCubeDesigner.
    /// </summary>
    internal class DataCubeDesigner : ComponentDesigner
    {
        private DesignerActionListCollection actionLists;
        private DataCube dataCube;

        /// <summary>
        /// Null when the designed component is not a DataCube.
        /// </summary>
        public new DataCube Component
        {
            get { return base.Component as DataCube; }
        }

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Built on first use and cached; later calls return the same lists.
                if (actionLists == null)
                {
                    actionLists = new DesignerActionListCollection();
                    actionLists.Add(new RunDesignerActionList(this));
                    actionLists.Add(new SourceDesignerActionList(this));
                    actionLists.Add(new PropertiesDesignerActionList(this));
                }
                return actionLists;
            }
        }

        public override void DoDefaultAction()
        {
            ExecuteDesigner();
        }

        private void ExecuteDesigner()
        {
            dataCube = Component;
            // Nothing happens when the component is not a DataCube.
            if (dataCube != null)
            {
                using (DataCubeWizard dataCubeWizard = new DataCubeWizard(dataCube))
                {
                    dataCubeWizard.DataCubeSettings = dataCube.Layout;
                    dataCubeWizard.AccessibleFieldsNames = dataCube.GetAccessibleFieldsNames();
                    dataCubeWizard.ShowStylesPage = true;


                    if (dataCubeWizard.ShowDialog() == DialogResult.OK)
                    {
                        string settings = dataCubeWizard.DataCubeSettings;
                        string old = dataCube.Layout;

                        // Writing through the descriptor rather than dataCube.Layout lets the
                        // designer host record the change; if no Layout property is found the
                        // layout stays as it was, yet DataCubeChanged is still raised.
                        PropertyDescriptor p = TypeDescriptor.GetProperties(dataCube)["Layout"];

                        if (p != null)
                        {
                            p.SetValue(dataCube, settings);
                        }
                        // Raised after the layout write, so listeners see the new settings.
                        dataCube.RaiseDataCubeChanged();
                    }
                }
            }
        }
        #region ActionLists
        /// <summary>
        /// Smart-tag list with a single command that runs the wizard.
        /// </summary>
        protected class RunDesignerActionList : DesignerActionList
        {
            DataCubeDesigner owner;
            public RunDesignerActionList(DataCubeDesigner owner)
                : base(owner.Component)
            {
                this.owner = owner;
            }

            public override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection runItems = new DesignerActionItemCollection();
                // "RunDesigner" must match the public method name below, because the item invokes
                // it by name on this list.
                DesignerActionMethodItem actionItem =
                   new DesignerActionMethodItem(this, "RunDesigner",
                                                Language.CurrentLanguage.GetString("Olap.DataCubeDesigner",
                                                                                    "RunDesigner", "Run Designer"));
                actionItem.RelatedComponent = owner.Component;
                runItems.Add(actionItem);

                return runItems;
            }

            public void RunDesigner()
            {
                owner.ExecuteDesigner();
            }

        }

        /// <summary>
        /// Lists the binding properties; each item name must match a public property of this list,
        /// which forwards to the cube.
        /// </summary>
        private class SourceDesignerActionList : DesignerActionList
        {
            DataCubeDesigner owner;
            public SourceDesignerActionList(DataCubeDesigner owner)
                : base(owner.Component)
            {
                this.owner = owner;
            }
            
            public override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection items = new DesignerActionItemCollection();

                items.Add(new DesignerActionPropertyItem("DataSource",
                    Language.CurrentLanguage.GetString("Olap.DataCubeDesigner", "DataSource", "Data source")));
                items.Add(new DesignerActionPropertyItem("JointFields",
                    Language.CurrentLanguage.GetString("Olap.DataCubeDesigner", "JointFields", "Joint fields")));
                foreach (DesignerActionPropertyItem item in items)
                {
                    item.RelatedComponent = owner.Component;
                }
                    
                return items;
            }

            /// <summary>
            /// Shows the standard data-source picker from System.Design for this property.
            /// </summary>
            [EditorAttribute("System.Windows.Forms.Design.DataSourceListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
            public object DataSource
            {
                get { return owner.Component.DataSource; }
                set 
                {
                    // Looks up the descriptor on the DataCube type and writes through it so the
                    // change is recorded.
                    PropertyDescriptor p = TypeDescriptor.GetProperties(typeof(DataCube))["DataSource"];
                    p.SetValue(owner.Component, value);
                }
            }
            
            public string[] JointFields
            {
                get { return owner.Component.JointFields; }
                set 
                {
                    PropertyDescriptor p = TypeDescriptor.GetProperties(typeof(DataCube))["JointFields"];
                    p.SetValue(owner.Component, value);
                
                }
            }
        }

        /// <summary>
        /// Lists the display options shown in the smart tag.
        /// </summary>
        private class PropertiesDesignerActionList : DesignerActionList
        {
            DataCubeDesigner owner;
            public PropertiesDesignerActionList(DataCubeDesigner owner)
                : base(owner.Component)
            {
                this.owner = owner;
            }
            
            public override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection runItems = new DesignerActionItemCollection();

                runItems.Add(new DesignerActionPropertyItem("Caption",
                    Language.CurrentLanguage.GetString("Olap.DataCubeDesigner", "Caption", "Caption")));
                runItems.Add(new DesignerActionPropertyItem("ShowSingleFact",
                    Language.CurrentLanguage.GetString("Olap.DataCubeDesigner", "ShowSingleFact", "Show single fact")));
                runItems.Add(new DesignerActionPropertyItem("ShowZeroValues",
                    Language.CurrentLanguage.GetString("Olap.DataCubeDesigner", "ShowZeroValues", "Show zero values")));
                foreach (DesignerActionPropertyItem item in runItems)
                {
                    item.RelatedComponent = owner.Component;
                }
                return runItems;
            }
            /// <summary>
            /// Same pattern as the other properties: read straight from the cube, write through its
            /// descriptor.
            /// </summary>
            public string Caption
            {
                get { return owner.Component.Caption; }
                set
                {
                    PropertyDescriptor p = TypeDescriptor.GetProperties(typeof(DataCube))["Caption"];
                    p.SetValue(owner.Component, value);
                }
            }
            public bool ShowSingleFact
            {
                get { return owner.Component.ShowSingleFact; }
                set
                {
                    PropertyDescriptor p = TypeDescriptor.GetProperties(typeof(DataCube))["ShowSingleFact"];
                    p.SetValue(owner.Component, value);
                }
            }
            public bool ShowZeroValues
            {
                get { return owner.Component.ShowZeroValues; }
                set
                {
                    PropertyDescriptor p = TypeDescriptor.GetProperties(typeof(DataCube))["ShowZeroValues"];
                    p.SetValue(owner.Component, value);
                }
            }
        }
        #endregion ActionLists

    }
}
