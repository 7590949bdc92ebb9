/*
 * Shows a program's metadata as a tree with an icon for each node and reports which metadata item
 * the user selects. LoadMetadata rebuilds the tree from a Session: one root node per top-level
 * collection, a node per object under it, and child groups for register measures and resources,
 * requisites and table parts. An optional MetadataNodeCriteriaHandler decides which nodes are
 * built. Each node's Tag holds its metadata item, and FormatTreeNode takes the node's text and
 * image key from that Tag. Selection changes go through treeView_AfterSelect, which highlights the
 * selected node and raises SelectedMetadataChanged when the selected item changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cyrevik.V8x1C.DOM;

namespace Cyrevik.V8x1C.UI
{
    public class ConfigTreeControl : UserControl
    {
        private Panel panel1;
        private TreeView treeView;

        private System.ComponentModel.IContainer components = null;

        public ConfigTreeControl()
        {
            InitializeComponent();

            // Every image is stored under the name of its MetadataType value, the same key
            // FormatTreeNode puts in ImageKey, so a node's icon is looked up by its metadata type.
            var imageList = new ImageList();
            imageList.ImageSize = new Size(16, 16);

            AddIcon(imageList, MetadataType.Constants, "Constants.png");
            AddIcon(imageList, MetadataType.Constant, "Constant.png");
            AddIcon(imageList, MetadataType.Documents, "Documents.png");
            AddIcon(imageList, MetadataType.Document, "Document.png");
            AddIcon(imageList, MetadataType.DocumentJournals, "DocumentJournals.png");
            AddIcon(imageList, MetadataType.DocumentJournal, "DocumentJournal.png");
            AddIcon(imageList, MetadataType.Requisites, "Requizites.png");
            AddIcon(imageList, MetadataType.Requisite, "Requizite.png");
            AddIcon(imageList, MetadataType.Catalogs, "Catalogs.png");
            AddIcon(imageList, MetadataType.Catalog, "Catalog.png");
            AddIcon(imageList, MetadataType.InformationRegisters, "InformationRegisters.png");
            AddIcon(imageList, MetadataType.InformationRegister, "InformationRegister.png");
            AddIcon(imageList, MetadataType.AccumulationRegisters, "AccumulationRegisters.png");
            AddIcon(imageList, MetadataType.AccumulationRegister, "AccumulationRegister.png");
            AddIcon(imageList, MetadataType.AccountingRegisters, "AccountingRegisters.png");
            AddIcon(imageList, MetadataType.AccountingRegister, "AccountingRegister.png");
            AddIcon(imageList, MetadataType.CalculationRegisters, "CalculationRegisters.png");
            AddIcon(imageList, MetadataType.CalculationRegister, "CalculationRegister.png");
            AddIcon(imageList, MetadataType.Enums, "Enums.png");
            AddIcon(imageList, MetadataType.Enum, "Enum.png");
            AddIcon(imageList, MetadataType.Measures, "Measures.png");
            AddIcon(imageList, MetadataType.Measure, "Measure.png");
            AddIcon(imageList, MetadataType.Resources, "Resources.png");
            AddIcon(imageList, MetadataType.Resource, "Resource.png");

            // The handler is attached only after the image list is set. LoadMetadata detaches it
            // and attaches it again around each rebuild.
            treeView.ImageList = imageList;
            treeView.AfterSelect += treeView_AfterSelect;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The item in the Tag of the selected node. It is null when nothing is selected or when
        /// the node's Tag is not a MetadataBase, such as the table-parts caption node.
        /// </summary>
        private MetadataBase _selectedMetadata = null;
        
        public MetadataBase SelectedMetadata { get { return _selectedMetadata; } }

        private EventHandler _selectedMetadataChangedEvent;

        public event EventHandler SelectedMetadataChanged
        {
            add { _selectedMetadataChangedEvent += value; }
            remove { _selectedMetadataChangedEvent -= value; }
        }

        public void LoadMetadata(Session session)
        {
            LoadMetadata(session, null);
        }

        /// <summary>
        /// A null session returns at once and leaves the current tree and selection as they are.
        /// When a criteria handler is given, it is asked about every collection and object before a
        /// node is built, and a false answer drops that node and its whole subtree.
        /// </summary>
        public void LoadMetadata(Session session, MetadataNodeCriteriaHandler metadataNodeCriteria)
        {
            if (session == null)
                return;

            // The handler is detached so that clearing and refilling the nodes do not run the
            // highlight and selection-change code on nodes that are being thrown away.
            treeView.AfterSelect -= treeView_AfterSelect;
            treeView.Nodes.Clear();
            // The old highlighted node has left the tree, so its TreeView is null. If it were
            // kept, the next AfterSelect would call FormatTreeNodeView on it and fail when it
            // reads node.TreeView.BackColor.
            _prevFormatedNode = null;

            try
            {
                // This array fixes the order of the root nodes, from constants down to calculation
                // registers.
                var rootCollections = new MetadataObjectCollection[]
                {
                    session.Metadata.Constants,
                    session.Metadata.Catalogs,
                    session.Metadata.Documents,
                    session.Metadata.DocumentJournals,
                    session.Metadata.Enums,
                    session.Metadata.InformationRegisters,
                    session.Metadata.AccumulationRegisters,
                    session.Metadata.AccountingRegisters,
                    session.Metadata.CalculationRegisters
                };

                foreach (var rootCollection in rootCollections)
                {
                    if (metadataNodeCriteria != null && !metadataNodeCriteria(rootCollection))
                        continue;

                    TreeNode rootNode = new TreeNode();
                    rootNode.Tag = rootCollection;
                    treeView.Nodes.Add(rootNode);
                    FormatTreeNode(rootNode);
                    ReloadRootNode(rootNode.Nodes, rootCollection, metadataNodeCriteria);
                }
            }
            finally
            {
                // In finally, so the handler is attached again even if building fails. The
                // selection is then checked again, which raises SelectedMetadataChanged if the
                // item selected before the rebuild is gone.
                treeView.AfterSelect += treeView_AfterSelect;
                UpdateSelectedMetadata(treeView.SelectedNode);
            }
        }

        private TreeNode _prevFormatedNode = null;

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The previously highlighted node is repainted first. By now it is no longer selected,
            // so FormatTreeNodeView gives it the tree's background again, and the new node then
            // gets the grey highlight.
            if (_prevFormatedNode != null)
                FormatTreeNodeView(_prevFormatedNode);

            _prevFormatedNode = e.Node;
            if (_prevFormatedNode != null)
                FormatTreeNodeView(_prevFormatedNode);

            UpdateSelectedMetadata(e.Node);
        }

        private void UpdateSelectedMetadata(TreeNode selectedNode)
        {
            object oldSelectedMetadata = _selectedMetadata;
            
            // Tags that are not MetadataBase give null, so selecting a plain caption node counts
            // as having no selection.
            _selectedMetadata = selectedNode == null
                ? null
                : selectedNode.Tag as MetadataBase;

            // Compares references. The event fires only when a different item, or null, takes the
            // place of the old one.
            if (_selectedMetadata != oldSelectedMetadata)
            {
                if (_selectedMetadataChangedEvent != null)
                {
                    _selectedMetadataChangedEvent(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Fills one root collection's node list. Each object that passes the criteria gets a node,
        /// and its children are added in this order: measures and resources (registers only),
        /// requisites, then table parts with their requisites nested directly under each part.
        /// </summary>
        private static void ReloadRootNode(
                TreeNodeCollection nodeCollection, 
                MetadataObjectCollection rootMetaObjectCollection,
                MetadataNodeCriteriaHandler metadataNodeCriteria)
        {
            for (int i = 0; i < rootMetaObjectCollection.Count; i++)
            {
                MetadataObject metadataObject = rootMetaObjectCollection[i];
                if (metadataNodeCriteria != null && 
                    !metadataNodeCriteria(metadataObject))
                    continue;

                TreeNode metadataNode = AddNode(nodeCollection, metadataObject);

                if (metadataObject is RegisterMetadataBase)
                {
                    RegisterMetadataBase registerMetadataObject = metadataObject as RegisterMetadataBase;

                    // Measures and resources are not passed to the criteria. A group node is added
                    // whenever the collection is non-null, even when it is empty.
                    MetadataObjectCollection metaColletction = registerMetadataObject.Measures;
                    if (metaColletction != null)
                    {
                        TreeNode metaCollectionNode = AddNode(metadataNode.Nodes, metaColletction);
                        for (int j = 0; j < metaColletction.Count; j++)
                        {
                            AddNode(metaCollectionNode.Nodes, metaColletction[j]);
                        }
                    }

                    metaColletction = registerMetadataObject.Resources;
                    if (metaColletction != null)
                    {
                        TreeNode metaCollectionNode = AddNode(metadataNode.Nodes, metaColletction);
                        for (int j = 0; j < metaColletction.Count; j++)
                        {
                            AddNode(metaCollectionNode.Nodes, metaColletction[j]);
                        }
                    }
                }

                MetadataObjectCollection requisiteCollection = metadataObject.Requisites;
                // The requisites group is added only when it has items and passes the criteria.
                // Its items are then filtered one by one, so a group can end up with no children
                // if the handler rejects all of them.
                if (requisiteCollection != null && requisiteCollection.Count > 0 &&
                    (metadataNodeCriteria == null || metadataNodeCriteria(requisiteCollection))
                )
                {
                    TreeNode requizitesNode = AddNode(metadataNode.Nodes, requisiteCollection);
                    for (int j = 0; j < requisiteCollection.Count; j++)
                    {
                        var reqMetadata = requisiteCollection[j];
                        if (metadataNodeCriteria != null && 
                            !metadataNodeCriteria(reqMetadata))
                            continue;

                        AddNode(requizitesNode.Nodes, reqMetadata);
                    }
                }

                MetadataObjectCollection tablePartCollection = metadataObject.TableParts;
                if (tablePartCollection != null &&
                    (metadataNodeCriteria == null || metadataNodeCriteria(tablePartCollection))
                )
                {
                    // A plain caption node with no Tag, so FormatTreeNode is not called for it. It
                    // is added whenever the table-part collection is non-null and passes the
                    // criteria, even when it has no parts.
                    TreeNode tableNode = new TreeNode("ТабличныеЧасти");
                    metadataNode.Nodes.Add(tableNode);

                    if (tablePartCollection != null && tablePartCollection.Count > 0)
                    {
                        for (int j = 0; j < tablePartCollection.Count; j++)
                        {
                            var tableMetadata = tablePartCollection[j];
                            if (metadataNodeCriteria != null &&
                                !metadataNodeCriteria(tableMetadata))
                                continue;

                            TreeNode tablePartNode = AddNode(tableNode.Nodes, tableMetadata);
                            MetadataObjectCollection tableRequisites =
                                tableMetadata.Requisites;

                            if (tableRequisites != null && tableRequisites.Count > 0)
                            {
                                for (int k = 0; k < tableRequisites.Count; k++)
                                {
                                    var tableReqMetadata = tableRequisites[k];
                                    if (metadataNodeCriteria != null &&
                                        !metadataNodeCriteria(tableReqMetadata))
                                        continue;

                                    AddNode(tablePartNode.Nodes, tableReqMetadata);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The Tag is set before FormatTreeNode runs, because formatting reads the node's text and
        /// icon key from the Tag.
        /// </summary>
        private static TreeNode AddNode(TreeNodeCollection rootNodes, object newNodeData)
        {
            TreeNode newNode = new TreeNode();
            newNode.Tag = newNodeData;
            rootNodes.Add(newNode);
            FormatTreeNode(newNode);

            return newNode;
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(266, 47);
            this.panel1.TabIndex = 1;
            this.panel1.Visible = false;
            // 
            // treeView
            // 
            this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Location = new System.Drawing.Point(0, 47);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(266, 532);
            this.treeView.TabIndex = 2;
            // 
            // ConfigTreeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.panel1);
            this.Name = "ConfigTreeControl";
            this.Size = new System.Drawing.Size(266, 579);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Nodes whose Tag is not MetadataBase keep their current Text and get the key "None". No
        /// image is added under that key in the constructor.
        /// </summary>
        private static void FormatTreeNode(TreeNode node)
        {
            node.ImageKey = null;

            MetadataType metadataType = MetadataType.None;
            if (node.Tag is MetadataBase)
            {
                MetadataBase mObj = (MetadataBase)node.Tag;
                metadataType = mObj.MetadataType;
                node.Text = mObj.Name;
            }
            
            node.ImageKey = metadataType.ToString();
            node.SelectedImageKey = node.ImageKey;
        }

        /// <summary>
        /// Needs a node that is still attached to a tree, because the unselected branch reads the
        /// background colour from node.TreeView.
        /// </summary>
        private static void FormatTreeNodeView(TreeNode node)
        {
            if (node.IsSelected)
            {
                node.BackColor = Color.LightGray;
            }
            else
            {
                node.BackColor = node.TreeView.BackColor;
            }
        }

        /// <summary>
        /// Uses the enum name as the key, e.g. MetadataType.Catalog is stored as "Catalog".
        /// ResourcesManager.GetImage supplies the image for the file name.
        /// </summary>
        private static void AddIcon(ImageList imageList, MetadataType metadataType, string imageFileName)
        {
            imageList.Images.Add(metadataType.ToString(), ResourcesManager.GetImage(imageFileName));
        }

        /// <summary>
        /// Returns true to keep a node. It receives both collections and single objects.
        /// </summary>
        public delegate bool MetadataNodeCriteriaHandler(MetadataBase metadata);
    }
}
