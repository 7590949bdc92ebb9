using System.Collections.Generic;

namespace GarteTo.Examples.RSS.Core.TreeStructure
{
	/// <summary>
	/// A folder of the samples catalogue holding items and folders.
	/// </summary>
	public class Folder : TreeNode
	{
		private List<TreeNode> children = new List<TreeNode>();

		public Folder(string title) : base(title)
		{
		}

		/// <summary>
		/// Gets the nodes of the folder.
		/// </summary>
		public List<TreeNode> Children
		{
			get { return children; }
		}
	}
}
