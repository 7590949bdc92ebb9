// Stand-in for the Silverlight Toolkit's System.Windows.Controls.TreeViewExtensions
// (System.Windows.Controls.Toolkit.dll): finds the container of an item at any depth of a TreeView.
using System;

namespace System.Windows.Controls
{
	/// <summary>
	/// Helpers on TreeView.
	/// </summary>
	public static class TreeViewExtensions
	{
		/// <summary>
		/// The TreeViewItem that shows the item, searched through the generated containers of every level; null
		/// when the item has none yet.
		/// </summary>
		public static TreeViewItem GetContainerFromItem(this TreeView view, object item)
		{
			return FindContainer(view, item);
		}

		private static TreeViewItem FindContainer(ItemsControl parent, object item)
		{
			TreeViewItem container = parent.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
			for (int i = 0; container == null && i < parent.Items.Count; i++)
			{
				ItemsControl child = parent.ItemContainerGenerator.ContainerFromIndex(i) as ItemsControl;
				if (child != null)
				{
					container = FindContainer(child, item);
				}
			}
			return container;
		}
	}
}
