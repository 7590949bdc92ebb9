namespace GarteTo.Examples.RSS.Core.TreeStructure
{
	/// <summary>
	/// A node of the samples catalogue.
	/// </summary>
	public abstract class TreeNode
	{
		private string title;

		protected TreeNode(string title)
		{
			this.title = title;
		}

		/// <summary>
		/// Gets the text shown for the node.
		/// </summary>
		public string Title
		{
			get { return title; }
		}
	}
}
