/*
 * A typed list of JointPassTreeNode built on CollectionBase, where the indexer casts each stored
 * item back to a node.
 */
using System.Collections;

namespace GarteTo.Reporting.Data.Olap
{
    public class JointPassTreeNodeCollection : CollectionBase
    {
        public void Add(JointPassTreeNode node)
        {
            this.List.Add(node);
        }
        public JointPassTreeNode this[int index]
        {
            get { return (JointPassTreeNode)this.List[index]; }
        }
        /// <summary>
        /// Uses reference equality, so only the same node instance matches; returns -1 when the
        /// node is absent.
        /// </summary>
        public int IndexOf(JointPassTreeNode node)
        {
            for (int i = 0; i < this.Count; ++i)
            {
                if (this.List[i] == node)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
