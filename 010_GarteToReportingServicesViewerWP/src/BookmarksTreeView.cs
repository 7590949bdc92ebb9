/*
 * Tree view for bookmarks that pushes its two brush properties, LineForeground and
 * TreeViewForeground, down onto BookmarksTreeViewItem containers. When either property changes,
 * its static callback walks the item collection and sets the matching brush on each container it
 * finds. Containers created later take the current LineForeground when they are created.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GarteTo.ReportingServices.Viewer.WPF
{
	public class BookmarksTreeView : TreeView
	{
		/// <summary>
		/// Registered with a change callback but no default value, so the brush is null until it is
		/// set.
		/// </summary>
		public static readonly DependencyProperty LineForegroundProperty =
			DependencyProperty.Register("LineForeground",
				typeof(Brush),
				typeof(BookmarksTreeView),
				new PropertyMetadata(new PropertyChangedCallback(LineForegroundChanged)));

		public static readonly DependencyProperty TreeViewForegroundProperty =
			DependencyProperty.Register("TreeViewForeground",
				typeof(Brush),
				typeof(BookmarksTreeView),
				new PropertyMetadata(new PropertyChangedCallback(TreeViewForegroundChanged)));

		public virtual Brush LineForeground
		{
			get { return (Brush)GetValue(LineForegroundProperty); }
			set { SetValue(LineForegroundProperty, value); }
		}

		public virtual Brush TreeViewForeground
		{
			get { return (Brush)GetValue(TreeViewForegroundProperty); }
			set { SetValue(TreeViewForegroundProperty, value); }
		}

		/// <summary>
		/// Acts only when the sender is a BookmarksTreeView. The new brush goes to the containers'
		/// own Foreground, not to this control's Foreground.
		/// </summary>
		private static void TreeViewForegroundChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			BookmarksTreeView treeView = sender as BookmarksTreeView;
			if (treeView != null)
			{
				treeView.ChangeNodesColor(treeView.Items, (Brush)e.NewValue);
			}
		}

		/// <summary>
		/// Recursively sets Foreground on the containers. An item whose container has not been
		/// generated yet, or is not a BookmarksTreeViewItem, is skipped along with its children.
		/// </summary>
		private void ChangeNodesColor(ItemCollection itemCollection, Brush brush)
		{
			foreach (Object item in itemCollection)
			{
				BookmarksTreeViewItem treeItem = this.ItemContainerGenerator.ContainerFromItem(item) as BookmarksTreeViewItem;
				if (treeItem != null)
				{
					treeItem.Foreground = brush;
					if (treeItem.Items != null)
					{
						ChangeNodesColor(treeItem.Items, brush);
					}
				}
			}
		}

		/// <summary>
		/// Same walk as ChangeNodesColor, but it sets each container's LineForeground.
		/// </summary>
		private void ChangeNodesLineColor(ItemCollection collection, Brush brush)
		{
			foreach (Object item in collection)
			{
				BookmarksTreeViewItem treeItem = this.ItemContainerGenerator.ContainerFromItem(item) as BookmarksTreeViewItem;
				if (treeItem != null)
				{
					treeItem.LineForeground = brush;
					if (treeItem.Items != null)
					{
						ChangeNodesLineColor(treeItem.Items, brush);
					}
				}
			}
		}

		private static void LineForegroundChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			BookmarksTreeView treeView = sender as BookmarksTreeView;
			if (treeView != null)
			{
				treeView.ChangeNodesLineColor(treeView.Items, (Brush)e.NewValue);
			}
		}

		protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
		{
			return base.ArrangeOverride(finalSize);
		}

		protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize)
		{
			return base.MeasureOverride(availableSize);
		}

		/// <summary>
		/// Copies the current LineForeground into each new container, so items generated after a
		/// change still get the brush that the change callback could not reach.
		/// </summary>
		protected override DependencyObject GetContainerForItemOverride()
		{
			return new BookmarksTreeViewItem { LineForeground = LineForeground };
		}
	}
}
