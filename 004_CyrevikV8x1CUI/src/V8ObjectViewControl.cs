using System;
using System.Windows.Forms;

using Cyrevik.V8x1C.DOM;

namespace Cyrevik.V8x1C.UI
{
    /// <summary>
    /// The configuration's metadata tree with the properties of the selected object beside it.
    /// </summary>
    public class V8ObjectViewControl : UserControl
    {
        private readonly ConfigTreeControl configTreeControl = new ConfigTreeControl();
        private readonly PropertyGrid propertyGrid = new PropertyGrid();

        public V8ObjectViewControl()
        {
            var splitContainer = new SplitContainer();
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.SplitterDistance = 300;
            configTreeControl.Dock = DockStyle.Fill;
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.ToolbarVisible = false;
            splitContainer.Panel1.Controls.Add(configTreeControl);
            splitContainer.Panel2.Controls.Add(propertyGrid);
            Controls.Add(splitContainer);
            Size = new System.Drawing.Size(600, 500);

            configTreeControl.SelectedMetadataChanged += delegate
            {
                propertyGrid.SelectedObject = configTreeControl.SelectedMetadata;
            };
        }

        /// <summary>
        /// Loads the session's metadata tree, keeping the nodes that the criteria accepts (all when null).
        /// </summary>
        public void LoadData(Session session, ConfigTreeControl.MetadataNodeCriteriaHandler metadataNodeCriteria)
        {
            configTreeControl.LoadMetadata(session, metadataNodeCriteria);
        }
    }
}
