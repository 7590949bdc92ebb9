/*
 * A tree node pairing a data navigator with links to a parent, a neighbor node and child nodes. A
 * node built without a parent is a root. Parent and Neighbor can be reassigned later, but the
 * navigator is fixed when the node is built.
 */
namespace GarteTo.Reporting.Data.Olap
{
    public class JointPassTreeNode
    {
        private JointPassTreeNode parent;
        private JointPassTreeNode neighbor;
        private JointPassTreeNodeCollection childNodes = new JointPassTreeNodeCollection();
        private DataNavigator navigator;

        public JointPassTreeNode(DataNavigator navigator) : this(navigator, null)
        {
        }

        /// <summary>
        /// Passing a parent only records the link, and the node is not added to the parent's
        /// ChildNodes, so callers must add it there themselves.
        /// </summary>
        public JointPassTreeNode(DataNavigator navigator, JointPassTreeNode parent)
        {
            this.navigator = navigator;
            this.parent = parent;
        }

        public JointPassTreeNode Parent
        {
            get { return this.parent; }
            set { this.parent = value; }
        }
        public JointPassTreeNode Neighbor
        {
            get { return this.neighbor; }
            set { this.neighbor = value; }
        }
        public DataNavigator Navigator
        {
            get { return this.navigator; }
        }
        public JointPassTreeNodeCollection ChildNodes
        {
            get { return this.childNodes; }
        }
    }
}
