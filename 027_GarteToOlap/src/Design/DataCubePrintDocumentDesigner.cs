/*
 * Supplies the design-time smart-tag actions for a DataCubePrintDocument. There are two action
 * lists: one edits the source DataCube, the other edits DocumentName and OriginAtMargins. Both
 * read values straight from the component. Writes go through TypeDescriptor property descriptors,
 * so the design environment records them as component changes. The lists are built once and then
 * cached.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

using GarteTo.Framework.Design;
using CD = System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using GarteTo.Framework.ComponentModel;
using GarteTo.Framework.Drawing;

namespace GarteTo.Olap.Design
{
    #region DataCubePrintDocumentDesigner

    internal class DataCubePrintDocumentDesigner : ComponentDesigner
    {
        /// <summary>
        /// Action list holding the single item used to pick the source data cube.
        /// </summary>
        private class SourceDesignerActionList : DesignerActionList
        {
            #region Fileds
            private DataCubePrintDocumentDesigner owner;
            #endregion 

            #region Constructor
            public SourceDesignerActionList(DataCubePrintDocumentDesigner owner)
                : base(owner.Component)
            {
                this.owner = owner;
            }
            #endregion

            #region Overrides
            /// <summary>
            /// Returns the collection of <see cref="DesignerActionItem"/> objects contained in the list.
            /// </summary>
            /// <returns>A <see cref="DesignerActionItem"/> array that contains the items in this list.</returns>
            public override DesignerActionItemCollection GetSortedActionItems()
            {
                // Create a new collection of DesignerActionItem objects.
                DesignerActionItemCollection items = new DesignerActionItemCollection();
                // The first argument must match the DataCube property name on this list class,
                // because the action item binds to that member by name.
                DesignerActionPropertyItem prop1 = new DesignerActionPropertyItem("DataCube", "Source data cube");
                items.Add(prop1);
                // Attaches the item to the designed component, so its edits apply to that
                // component.
                prop1.RelatedComponent = owner.Component;
                return items;
            }
            #endregion 

            #region Properties
            /// <summary>
            /// Gets and sets the currently related <see cref="DataCube"/>.
            /// </summary>
            public DataCube DataCube
            {
                get
                {
                    return owner.Component.DataCube;
                }
                set
                {
                    // Sets the value through the property descriptor rather than assigning it
                    // directly. On a sited component this raises change notifications, so the
                    // designer serializes the change and can undo it.
                    PropertyDescriptor pD = TypeDescriptor.GetProperties(typeof(DataCubePrintDocument))["DataCube"];
                    pD.SetValue(owner.Component, value);
                }
            }

            #endregion 
        }

        /// <summary>
        /// Action list that exposes the document's name and OriginAtMargins settings.
        /// </summary>
        private class PropertiesDesignerActionList : DesignerActionList
        {
            #region Fileds
            private DataCubePrintDocumentDesigner owner;
            #endregion

            #region Constructor
            public PropertiesDesignerActionList(DataCubePrintDocumentDesigner owner)
                : base(owner.Component)
            {
                this.owner = owner;
            }
            #endregion

            #region Overrides
            /// <summary>
            /// Returns the collection of <see cref="DesignerActionItem"/> objects contained in the list.
            /// </summary>
            /// <returns>A <see cref="DesignerActionItem"/> array that contains the items in this list.</returns>
            public override DesignerActionItemCollection GetSortedActionItems()
            {
                // Create a new collection of DesignerActionItem objects.
                DesignerActionItemCollection items = new DesignerActionItemCollection();
                // These item names must match the DocumentName and OriginAtMargins properties
                // defined below.
                items.Add(new DesignerActionPropertyItem("DocumentName", "Document name"));
                items.Add(new DesignerActionPropertyItem("OriginAtMargins", "Origin at Margins"));
                foreach (DesignerActionPropertyItem item in items)
                    item.RelatedComponent = owner.Component;
                return items;
            }
            #endregion 

            #region Properties
            
            public string DocumentName
            {
                get
                {
                    return owner.Component.DocumentName;
                }
                set
                {
                    // Writes through the descriptor for the same change-tracking reason as the
                    // DataCube setter.
                    PropertyDescriptor pD = TypeDescriptor.GetProperties(typeof(DataCubePrintDocument))["DocumentName"];
                    pD.SetValue(owner.Component, value);
                }
            }
            public bool OriginAtMargins
            {
                get
                {
                    return owner.Component.OriginAtMargins;
                }
                set
                {
                    PropertyDescriptor pD = TypeDescriptor.GetProperties(typeof(DataCubePrintDocument))["OriginAtMargins"];
                    pD.SetValue(owner.Component, value);
                }
            }
            #endregion 
        }
        #region Properties

        public DataCubePrintDocument Component
        {
            get
            {
                // Returns null if the designer is attached to a component that is not a
                // DataCubePrintDocument.
                return base.Component as DataCubePrintDocument;
            }
        }

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Only create DesignerActionLists if they haven't been loaded previously 
                if (null == this.actionLists)
                {
                    this.actionLists = new DesignerActionListCollection();
                    // Add the newly created DesignerActionLists to the collection. 
                    this.actionLists.Add(new SourceDesignerActionList(this));
                    this.actionLists.Add(new PropertiesDesignerActionList(this));
                }
                return this.actionLists;
            }
        }

        #endregion 

        DesignerActionListCollection actionLists;
    }

    #endregion
}
