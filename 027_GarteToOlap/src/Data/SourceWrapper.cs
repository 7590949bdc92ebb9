/*
 * Walks a data source and the nested lists reached through dotted joint-field paths, yielding each
 * combination of current items as a JointValueCollection. The constructor expands the paths, then
 * StartNavigation builds a tree of RecordWrapper cursors, one per list, and links them from the
 * deepest node through Neighbor up to the root. MoveNext advances that chain like an odometer: the
 * deepest node moves fastest, exhausted nodes reset and carry into the next one, and a node that
 * advances rebuilds the subtree below it for its new item. The class is its own enumerator, so all
 * enumerations share one position.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using GarteTo.Framework;
using GarteTo.Framework.ComponentModel;

namespace GarteTo.Olap.Data
{
	/// <summary>
	/// Summary description for SourceWrapper.
	/// </summary>
    [ExcludeDocumentation]
	public class SourceWrapper : IEnumerable, IEnumerator
	{
        private const string	dataSource = "DataSource";

        private string[]		jointFieldNames = null;
        private IList			sourceList = null;
        private RecordWrapper	root = null;
        private RecordWrapper	workingNode = null;

        public SourceWrapper(object source, string[] jointFields)
        {
            // Paths come back sorted so a parent precedes its nested paths: "Orders.Items" yields
            // "Orders", then "Orders.Items".
            SortedList sl = GetJointFieldNames(jointFields);
            jointFieldNames = new string[ sl.Count];
            for (int i = 0; i < sl.Count; i++)
            {
                jointFieldNames[i] = sl.GetByIndex(i).ToString();
            }

            this.sourceList	= GetList(source);
            StartNavigation();
        }

        private object GetChildSource(object item, string name)
        {
            // Only the last segment is read, because item is already the parent level's current
            // object: "Orders.Items" reads the property Items. Returns null when no such property
            // exists.
            string[] strName = name.Split('.');
            name = strName[strName.Length-1];
            object val = null;
            PropertyDescriptor p = TypeDescriptor.GetProperties(item)[name];
            if (p != null)
                val = p.GetValue(item);
            return val;
        }

		#region Navigation methods

		private void StartNavigation()
		{
			root = new RecordWrapper(sourceList, dataSource);
			BuildTree();

			// Set a node for start navigation.
			workingNode = GetWorkingNode(root);
			// The deepest node starts one before its first item so the first MoveNext lands on
			// item 0; a tree that is only the root keeps index 0.
			if( workingNode != root) 
			{ 
				workingNode.Index = -1;
			}

			// Create link between this node and other nodes.
			SewTree(workingNode);
		}

		private RecordWrapper GetWorkingNode(RecordWrapper node)
		{
			// Follows the last child at each level until it reaches a node with no children, which
			// is the deepest, last-built node.
			while (node.Children.Count > 0)
			{
				for (int i = 0; i < node.Children.Count; i++)
				{
					node = node.Children[node.Children.Count-1];
				}
			}

			return node;
		}

		private string JointParent(string path)
		{
			string parent = String.Empty;

			// Drops the last segment: "DataSource.Orders.Items" gives "DataSource.Orders", and a
			// single segment gives an empty string.
			string[] partPath = path.Split('.');
			
			for (int i = 0; i < partPath.Length - 1; i++)
			{
				if (parent.Length == 0)
				{
					parent = partPath[i];
				}
				else
				{
					parent += "." + partPath[i];
				}
			}

			return parent;
		}

		private bool BuildTree()
		{
			bool		available = false;

			// Builds one child per joint path under the root's current item; when a path finds no
			// non-empty list, the root moves to its next item, the partial children are cleared
			// and the paths are retried. Returns false once the root runs out of items.
			do 
			{
				for (int i = 0; i < jointFieldNames.Length; i++)
				{
					available = BuildTree(jointFieldNames[i]);
					if(!available && root.HasMoreItem)
					{
						root.MoveNext();
						root.Children.Clear();
						break;
					}
					else if(!available && !root.HasMoreItem)
					{
						return false;
					}
				}
			} while(root.HasMoreItem && !available);

			return available;
		}

		private bool BuildTree(string path)
		{
			RecordWrapper node = FindNode(path);
			IList tempSource = null;

			do 
			{
                // Skips parent items whose nested list is missing or empty; the loop stops at a
                // non-empty list or at the parent's last item.
                tempSource = GetList(GetChildSource(node.Current, path));

				if ((tempSource == null || tempSource.Count == 0))
				{
					node.MoveNext();
				}
			} 
			while ((tempSource == null || tempSource.Count == 0) && node.HasMoreItem);

			// An empty list can remain here only when the parent has no more items.
			if ((tempSource == null || tempSource.Count == 0) )
			{
				if (!node.HasMoreItem)
				{
					return false;
				}
			}

			// The "DataSource." prefix lets FindNode and JointParent match this child by
			// SourceName.
			string childName = dataSource + "."+ path;
			RecordWrapper newItem = new RecordWrapper(tempSource, childName, node);

			node.Children.Add(newItem);

			return true;
		}

		/// <summary>
		/// Rebuilds the children of subRoot for its current item: each joint path whose parent name
		/// equals subRoot's name gets a child, and the recursion builds the deeper levels.
		/// </summary>
		private void BuildTree(RecordWrapper subRoot)
		{
			for (int i = 0; i < jointFieldNames.Length; i++)
			{
				string path = dataSource + "." + jointFieldNames[i];
				if (subRoot.SourceName == JointParent(path))
				{
					IList tempSource = null;
					do 
					{
                        // A missing list becomes an empty ArrayList, so a child is always created
                        // even when subRoot runs out of items with non-empty lists.
                        tempSource = GetList(GetChildSource(subRoot.Current, path)) ?? new ArrayList();

						if (tempSource.Count == 0)
						{
							subRoot.MoveNext();
						}
					} while (tempSource.Count == 0 && subRoot.HasMoreItem);

					RecordWrapper newItem = new RecordWrapper(tempSource, path, subRoot);
					subRoot.Children.Add(newItem);
					this.BuildTree(newItem);
				}
			}
		}

		private RecordWrapper FindNode(string path)
		{
			RecordWrapper node = root;
			// Walks down from the root one segment at a time: "Orders.Items" matches the child
			// "DataSource.Orders" and returns it, and a single-segment path returns the root. A
			// segment with no matching child leaves the walk at the current node.
			string[] splittedPath = path.Split('.');
			
			string namePath = splittedPath[0];
		
			for (int i = 0; i < splittedPath.Length - 1; i++)
			{
				for (int j = 0; j < node.Children.Count; j++)
				{
					if (node.Children[j].SourceName == dataSource + "." + namePath)
					{
						node = node.Children[j];
						break;
					}
				}
				namePath += "."+splittedPath[i+1];
			}

			return node;

		}

		private void SewTree(RecordWrapper node)
		{
			RecordWrapper nextNode;

			// The chain ends when FindNeighbour reaches the root, whose Parent is null.
			while( node != null ) 
			{
				nextNode = FindNeighbour( node );
				node.Neighbor = nextNode;

				node = nextNode;
			}
		}

		private RecordWrapper FindNeighbour(RecordWrapper node)
		{
			if( node.Parent != null ) 
			{
				// The neighbour is the deepest last descendant of the preceding sibling, or the
				// parent for a first child: with leaves A then B under the root, B links to A and
				// A to the root.
				int index = node.Parent.Children.IndexOf( node );
			
				if( index > 0 ) 
				{
					node = node.Parent.Children[index - 1];
					node = GetWorkingNode(node);
				}
				else
				{
					node = node.Parent;
				}
			}
			else 
			{
				node = null;
			}

			return node;
		}
		#endregion Navigation methods

		private bool MoveNext(RecordWrapper node)
		{
			RecordWrapper tempNode = node;
			// Advance the working node and
			// reset any node that reaches its upper boundary.
			while (tempNode != null)
			{
				if (tempNode.HasMoreItem)
				{
					tempNode.Index += 1;
					break;
				}
				else
				{
					tempNode.Reset();
				}
				tempNode = tempNode.Neighbor;
			}

			// Every node was at its last item and has been reset, so enumeration ends.
			if(tempNode == null)
			{
				return false;
			}

     		// Clear all children so we can rebuild them from scratch.
			if (tempNode.Children.Count != 0)
			{
				// The old child wrappers belong to the previous item; after the rebuild, Neighbor
				// links still point at them, which is why the chain is re-sewn from the new
				// deepest node.
				tempNode.Children.Clear();

				// Rebuild
				BuildTree(tempNode);

				// Reset the workingNode and update links between all nodes.
				workingNode = GetWorkingNode(root);
				SewTree(workingNode);
			}

			return true;
		}

		private IList GetList(object source)
		{
			// An IList is used as is, an IListSource such as a DataTable is asked for its list,
			// and anything else, including null, yields null.
			if (source != null)
			{
				if (source is IList)
				{
					return source as IList;
				}
				else if (source is IListSource)
				{
					return (source as IListSource).GetList();
				}
			}
			return null;
		}

		private JointValueCollection GetCurrent()
		{
			// Pairs run from the deepest node to the root, each holding the node's name and its
			// current item.
			JointValueCollection values = new JointValueCollection();

			RecordWrapper node = workingNode;

			while (node != null) 
			{
				values.Add(new JointValue(node.SourceName, node.Current));
				node = node.Neighbor;
			}

			return values;
		}

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			// Returns itself, so a second enumeration continues from the current position unless
			// Reset is called.
			return this;
		}

		#endregion

		#region IEnumerator Members

		public void Reset()
		{
			// Rebuilds the whole tree from the first root item rather than only rewinding indexes.
			StartNavigation();
		}

		public object Current
		{
			get
			{
				return GetCurrent();
			}
		}

		public bool MoveNext()
		{
			return MoveNext(workingNode);
		}

		#endregion

        private SortedList GetJointFieldNames(string[] nestedFields)
        {
            // The comparer never returns 0, so lookups by key can't find equal keys; duplicates
            // are kept out with ContainsValue instead.
            SortedList targetFields = new SortedList(new NestedFieldsComparer());

            for ( int i = 0; i < nestedFields.Length; i++ )
            {
                string nestedField = nestedFields[i];
                int j = 0;

                // Adds each prefix that ends before a dot, then the whole path: "A.B.C" adds "A",
                // "A.B" and "A.B.C". The search starts at j+1 to move past the dot just found.
                do {
                    string field = String.Empty;
                    if (j+1 <= nestedField.Length)
                    {
                        j = nestedField.IndexOf(".", j+1);
                        if ( j >= 0 )
                        {
                            field = nestedField.Substring(0, j);
                        
                        }
                        else
                            field = nestedField;
                    }
                    else j = -1;

                    if ( !targetFields.ContainsValue(field) )
                    {
                        targetFields.Add(field, field);
                    }
                }
                while(j >= 0);
            }

            return targetFields;
        }
    }
    internal class NestedFieldsComparer: IComparer
    {
        public int Compare(object x, object y)
        {
            // Orders by segment count only; paths of equal depth never compare equal.
            if (x.ToString().Split('.').Length < y.ToString().Split('.').Length)
                return -1;
            else
                return 1;
        }
    }
}
