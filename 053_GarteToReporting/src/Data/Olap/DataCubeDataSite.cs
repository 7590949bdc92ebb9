using System;
using System.Collections;
using GarteTo.Framework;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Data.Olap
{
	/// <summary>
	/// Represents a class to get OLAP-specific properties.
	/// </summary>
	[ExcludeDocumentation]
	public class DataCubeDataSite
	{
		#region Private/Internal Fields

		/// <summary>
		/// The data source name is the root of every nested path; nested navigators are opened with
		/// paths combined from it.
		/// </summary>
		private string					dataSource ;
		private DataNavigationManager	manager ;
		private DataNavigator			navigator ;
		private Hashtable				fieldValues ;
		/// <summary>
		/// Nested relation paths, plus every prefix of each, ordered shallow to deep so a parent is
		/// always built before its children.
		/// </summary>
		private SortedList				nestedFieldNames ;
		/// <summary>
		/// Root holds the top-level navigator; each child navigates one nested relation of its
		/// parent.
		/// </summary>
		private JointPassTreeNode		root ;
		/// <summary>
		/// Deepest, last-added leaf; stepping starts here and carries outward along the Neighbor
		/// chain.
		/// </summary>
		private JointPassTreeNode		workingNode ;
		private bool					pass ;
		private ByPassRecordDelegate	byPass ;
		private CalculateRecordDelegate	calculate ;

		#endregion

		#region Constructor

		/// <summary>
		/// Takes as arguments a set of DataSet and data
		/// manager, which creates an iterator to search through
		/// a given table.
		/// </summary>
		public DataCubeDataSite( NestedFieldCollection nestedFields, string dataSource, DataNavigationManager manager, ByPassRecordDelegate byPass, CalculateRecordDelegate calculate )
		{
			this.dataSource = dataSource ;
			this.manager = manager ;
			this.byPass = byPass ;
			this.calculate = calculate ;
			nestedFieldNames = GetNestedFieldNames(nestedFields) ;
		}

		#endregion
		
		#region Properties

		/// <summary>
		/// Gets the value indicating if there
		/// are more data items left available in the data navigator.
		/// </summary>
		public bool HasMoreItems 
		{
			get { return HasMoreItem(); } 
		}
		/// <summary>
		/// Gets the current DataNavigator.
		/// </summary>
		public DataNavigator Navigator
		{
			get	{ return navigator ; }
		}

		#endregion
		
		#region Public Methods

		/// <summary>
		/// Starts the data navigation.
		/// </summary>
		public void StartNavigation()
		{
			// The navigator must be started before the tree is built, because the root node wraps
			// it.
			navigator = manager.StartNavigator(dataSource) ;
			if( navigator is NullNavigator )
				throw( ReportingExceptionBuilder.CanNotFindDataSource(dataSource) ) ;
			root = new JointPassTreeNode(navigator) ;
			BuildTree() ;
			workingNode = GetWorkingNode() ;
			// Sewing links each node to the node that advances after it is exhausted, turning the
			// tree into an odometer.
			SewTree(workingNode) ;
			// Every node but the working one stands on its first record; the working node starts
			// before its first, so the first MoveNext reads the first joint record.
			if( workingNode != root )
			{
				root.Navigator.MoveNext() ;
				workingNode.Navigator.Reset() ;
			}
		}

		/// <summary>
		/// Ends the data navigation.
		/// </summary>
		public void EndNavigation()
		{
			// Children are ended first, then the root navigator.
			EndNavigation(root) ;
			manager.EndNavigator(root.Navigator) ;
		}
		private void EndNavigation( JointPassTreeNode node )
		{
			for( int i = 0; i < node.ChildNodes.Count; i++ )
				EndNavigation(node.ChildNodes[i]) ;
			manager.EndNavigator(node.Navigator) ;
		}

		/// <summary>
		/// Gets the value of the given field.
		/// </summary>
		/// <param name="fieldName">Field name.</param>
		/// <returns>Field value.</returns>
		public object GetFieldValue( string fieldName )
		{
            return fieldValues[fieldName];
		}

		/// <summary>
		/// Determines whether the current record is filtered out.
		/// </summary>
		/// <returns>True if the filtration test rejects the record, otherwise false.</returns>
		public bool IsFiltered()
		{
			try
			{
				pass = !byPass() ;
			}
			catch( Exception ex )
			{
				throw( GetCalculateException("Filtration",ex) ) ;
			}
			return pass ;
		}

		/// <summary>
		/// Moves pointer to the next record in the data source.
		/// </summary>
		public void MoveNext()
		{
			MoveNext(workingNode) ;
			try
			{
				fieldValues = calculate() ;
			}
			catch( Exception ex )
			{
				throw( GetCalculateException("Calculating", ex) ) ;
			}
		}
		/// <summary>
		/// Works like an odometer: the first node with items left advances, each exhausted node on
		/// the way goes back to its first record and the carry moves to its Neighbor.
		/// </summary>
		private void MoveNext( JointPassTreeNode node )
		{
			JointPassTreeNode temp ;
			for( temp = node; temp != null; temp = temp.Neighbor )
			{
				if( temp.Navigator.HasMoreItems )
				{
					temp.Navigator.MoveNext() ;
					break ;
				}
				temp.Navigator.Reset() ;
				temp.Navigator.MoveNext() ;
			}
			// Once an outer record has moved, the nested navigators below it hold rows of the old
			// record, so they are ended and rebuilt for the new one and the chain is sewn again.
			if( temp.ChildNodes.Count != 0 )
			{
				for( int i = 0; i < temp.ChildNodes.Count; i++ )
					EndNavigation(temp.ChildNodes[i]) ;
				temp.ChildNodes.Clear() ;
				BuildTree(temp) ;
				workingNode = GetWorkingNode() ;
				SewTree(workingNode) ;
			}
		}
		#endregion
		
		#region Private Methods

		private void BuildTree()
		{
			for( int i = 0; i < nestedFieldNames.Count; i++ )
				BuildTree((string)nestedFieldNames.GetByIndex(i)) ;
		}
		/// <summary>
		/// The new navigator is moved once, so it starts on its first record rather than before it.
		/// </summary>
		private void BuildTree( string path )
		{
			JointPassTreeNode parent = FindNode(path) ;
			DataNavigator newNavigator = manager.StartNavigator(DataNavigationManager.CombinePathItem(dataSource,path)) ;
			parent.ChildNodes.Add(new JointPassTreeNode(newNavigator,parent)) ;
			newNavigator.MoveNext() ;
		}

		/// <summary>
		/// Drops the last path item, so the combined path of a nested relation yields the name of
		/// its parent's navigator.
		/// </summary>
		private string JointParent( string path )
		{
			string result = string.Empty ;
			string[] resultArray = DataNavigationManager.StringToPath(path) ;
			for( int i = 0; i < resultArray.Length-1; i++ )
			{
				if( result.Length == 0 )
					result = resultArray[i] ;
				else
					result = DataNavigationManager.CombinePathItem(result,resultArray[i]) ;
			}
			return result ;
		}
		private void BuildTree( JointPassTreeNode root )
		{
			for( int i = 0; i < nestedFieldNames.Count; i++ )
			{
				string path = DataNavigationManager.CombinePathItem(dataSource,(string)nestedFieldNames.GetByIndex(i)) ;
				// Only relations whose parent path equals this node's navigator name are attached
				// under it; the recursion then builds deeper levels.
				if( root.Navigator.Name == JointParent(path) )
				{
					JointPassTreeNode node = new JointPassTreeNode(manager.StartNavigator(path), root) ;
					root.ChildNodes.Add(node) ;
					node.Navigator.MoveNext() ;
					BuildTree(node) ;
				}
			}
		}
		/// <summary>
		/// Walks down from the root one path item at a time; a missing level leaves the result at
		/// the deepest node found.
		/// </summary>
		private JointPassTreeNode FindNode( string path )
		{
			JointPassTreeNode result = root ;
			string[] pathArray = DataNavigationManager.StringToPath(path) ;
			string tempPath = pathArray[0] ;
			for( int i = 0; i < pathArray.Length-1; i++ )
			{
				for( int j = 0; j < result.ChildNodes.Count; j++ )
				{
					if( result.ChildNodes[j].Navigator.Name == DataNavigationManager.CombinePathItem(dataSource,tempPath) )
					{
						result = result.ChildNodes[j] ;
						break ;
					}
				}
				tempPath = DataNavigationManager.CombinePathItem(tempPath, pathArray[i+1]) ;
			}
			return result ;
		}
		private JointPassTreeNode GetWorkingNode()
		{
			return GetWorkingNode(root) ;
		}
		private JointPassTreeNode GetWorkingNode( JointPassTreeNode node )
		{
			while( node.ChildNodes.Count > 0 )
			{
				// Each pass moves to the last child, so the walk ends at the rightmost leaf.
				for( int i = 0; i < node.ChildNodes.Count; node = node.ChildNodes[node.ChildNodes.Count-1], i++ ) ;
			}
			return node ;
		}
		private void SewTree( JointPassTreeNode node )
		{
			JointPassTreeNode neighbour ;
			while( node != null )
			{
				neighbour = FindNeighbour(node) ;
				node.Neighbor = neighbour ;
				node = neighbour ;
			}
		}
		/// <summary>
		/// The neighbour is the rightmost leaf of the previous sibling, or the parent when the node
		/// is the first child; the root has none, which ends the chain.
		/// </summary>
		private JointPassTreeNode FindNeighbour( JointPassTreeNode node )
		{
			if( node.Parent != null )
			{
				int index = node.Parent.ChildNodes.IndexOf(node) ;
				if( index > 0 )
				{
					node = node.Parent.ChildNodes[index-1] ;
					node = GetWorkingNode(node) ;
				}
				else
					node = node.Parent ;
			}
			else
				node = null ;
			return node ;
		}
		private Exception GetCalculateException( string stage, Exception ex )
		{
			return new Exception("An error was occurs during " + stage + ": " + ex.Message) ;
		}
		private SortedList GetNestedFieldNames( NestedFieldCollection nestedFields )
		{
			// For path "A.B.C" the list receives "A", "A.B" and "A.B.C"; ContainsValue keeps
			// shared prefixes from being added twice.
			SortedList result = new SortedList(new NestedFieldsComparer()) ;
			for( int i = 0; i < nestedFields.Count; i++ )
			{
				string[] path = DataNavigationManager.StringToPath(nestedFields[i].Path) ;
				string fieldPath = "" ;
				for( int j = 0; j < path.Length; j++ )
				{
					string nextPathItem = DataNavigationManager.PathItemToString(path[j]) ;
					if( fieldPath.Length > 0 )
						fieldPath = DataNavigationManager.CombinePathItem(fieldPath,nextPathItem) ;
					else
						fieldPath = nextPathItem ;
					if( !result.ContainsValue(fieldPath) )
						result.Add( fieldPath, fieldPath ) ;
				}
			}
			return result ;
		}
		
		/// <summary>
		/// True while any node on the chain can still advance.
		/// </summary>
		private bool HasMoreItem()
		{
			for( JointPassTreeNode node = workingNode; node != null; node = node.Neighbor )
			{
				if( node.Navigator.HasMoreItems )
					return true ;
			}
			return false ;
		}
		#endregion
	}

	/// <summary>
	/// Orders paths only by depth; it never returns 0, so equal-depth paths keep insertion order
	/// and SortedList never sees a duplicate key from it.
	/// </summary>
	internal class NestedFieldsComparer : IComparer
	{

		#region Implementation of IComparer

		public int Compare(object x, object y)
		{
			if( DataNavigationManager.StringToPath(x.ToString()).Length < DataNavigationManager.StringToPath(y.ToString()).Length )
				return -1 ;
			return 1 ;
		}

		#endregion
	}
}
