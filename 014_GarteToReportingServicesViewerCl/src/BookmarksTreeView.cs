namespace GarteTo.ReportingServices.Viewer.Client
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;

/// <summary>
	/// Represents a control that displays items in a tree structure
	/// in which each item can be expanded or collapsed.
	/// </summary>
	public class BookmarksTreeView : TreeView
	{
		#region DependencyProperties
		/// <summary>Identifies the LineForeground dependency property.</summary>
		public static readonly DependencyProperty
			LineForegroundProperty = DependencyProperty.Register(
			  "LineForeground", typeof(Brush), typeof(BookmarksTreeView), new
			PropertyMetadata(LineForegroundChanged));

		/// <summary>Identifies the TreeViewForeground dependency property.</summary>
		public static readonly DependencyProperty
			TreeViewForegroundProperty = DependencyProperty.Register(
			  "TreeViewForeground", typeof(Brush), typeof(BookmarksTreeView), new
			PropertyMetadata(TreeViewForegroundChanged));

		/// <summary>Changes TreeViewForeground dependency property.</summary>
		/// <param name="sender">The <see cref="DependencyObject" /> on which
		/// the property has changed value.</param>
		/// <param name="e">Event data that is issued by any event that
		/// tracks changes to the effective value of this property.
		/// The event data reports the old value, the new value,
		/// and information to support routed events.</param>
		private static void TreeViewForegroundChanged(
			  DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			// The callback is static and shared. A sender that is not a BookmarksTreeView is
			// ignored.
			BookmarksTreeView treeView = sender as BookmarksTreeView;
			if(treeView != null)
				treeView.ChangeNodesColor(treeView.Items, (Brush)e.NewValue);
		}

		/// <summary>
		/// Changes nodes color.
		/// </summary>
		/// <param name="itemCollection">Item collection.</param>
		/// <param name="brush">New brush.</param>
		private void ChangeNodesColor(ItemCollection itemCollection, Brush brush)
		{
			// Walks the whole item hierarchy with the same brush. An item with no
			// BookmarksTreeViewItem container is skipped together with its subtree, so only
			// realised nodes are recoloured.
			foreach (object item in itemCollection)
			{
				BookmarksTreeViewItem treeViewItem = this.GetContainerFromItem(item) as
			BookmarksTreeViewItem;
				if (treeViewItem != null)
				{
					treeViewItem.Foreground = brush;
					// Descends into child items so nested bookmarks get the brush too.
					if (treeViewItem.Items != null)
						ChangeNodesColor(treeViewItem.Items, brush);
				}
			}
		}

		/// <summary>
		/// Changes nodes line color.
		/// </summary>
		/// <param name="collection">Item collection.</param>
		/// <param name="brush">New brush.</param>
		private void ChangeNodesLineColor(ItemCollection collection, Brush brush)
		{
			// Same walk as ChangeNodesColor, but it sets the line brush. Items without a container
			// and their children are left unchanged.
			foreach (var item in collection)
			{
				BookmarksTreeViewItem treeViewItem = this.GetContainerFromItem(item) as
				BookmarksTreeViewItem;
				if (treeViewItem != null)
				{
					treeViewItem.LineForeground = brush;
					if (treeViewItem.Items != null)
						this.ChangeNodesLineColor(treeViewItem.Items, brush);
				}
			}
		}

		/// <summary>Changes LineForeground dependency property.</summary>
		/// <param name="sender">The <see cref="DependencyObject" /> on which
		/// the property has changed value.</param>
		/// <param name="e">Event data that is issued by any event that
		/// tracks changes to the effective value of this property.
		/// The event data reports the old value, the new value,
		/// and information to support routed events.</param>
		private static void LineForegroundChanged(
			 DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			// Any sender that is not a BookmarksTreeView is ignored. Otherwise the new line brush
			// is pushed to every realised node.
			BookmarksTreeView treeView = sender as BookmarksTreeView;
			if (treeView != null)
				treeView.ChangeNodesLineColor(treeView.Items, (Brush)e.NewValue);
		}

		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets a brush used for the line foreground.
		/// </summary>
		/// <value>A brush used for the line foreground.</value>
		public virtual Brush LineForeground
		{
			get { return (Brush)GetValue(LineForegroundProperty); }
			set { SetValue(LineForegroundProperty, value); }
		}

		/// <summary>
		/// Gets or sets a brush used for the tree view foreground.
		/// </summary>
		/// <value>A brush used for the tree view foreground.</value>
		public virtual Brush TreeViewForeground
		{
			get { return (Brush)GetValue(TreeViewForegroundProperty); }
			set { SetValue(TreeViewForegroundProperty, value); }
		}
		#endregion


		#region Methods
		/// <summary>
		/// When overridden in a derived class, is invoked whenever
		/// application code or internal processes (such as a rebuilding layout
		/// pass) call <see cref="M:System.Windows.Controls.ItemsControl.ArrangeOverride(System.Windows.Size)" />.
		/// In simplest terms, this means the method is called just after
		/// a layout pass for this element.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that this
		/// object should use to arrange itself and its children.</param>
		/// <returns>The actual size that is used after the element is arranged
		/// in layout.</returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// Pass-through override. Layout is the same as the base TreeView.
			return base.ArrangeOverride(finalSize);
		}

		/// <summary>
		/// When overridden in a derived class, is invoked whenever
		/// application code or internal processes (such as a rebuilding layout
		/// pass) call <see cref="ItemsControl.MeasureOverride" />. In simplest terms,
		/// this means the method is called just before the layout
		/// system system calls <see cref="ItemsControl.ArrangeOverride" /> for this
		/// element and its children.
		/// </summary>
		/// <param name="availableSize">The available size that was given by
		/// the parent. Child objects can choose to size themselves as they want
		/// within that available size.</param>
		/// <returns>The size that this <see cref="ItemsControl" />
		/// determines it needs during layout, based on its calculations of child
		/// object sizes.</returns>
		protected override Size MeasureOverride(Size availableSize)
		{
			// Pass-through override. Measuring is the same as the base TreeView.
			return base.MeasureOverride(availableSize);
		}

		/// <summary>
		/// Creates or identifies the element that is used to display
		/// the given item.
		/// </summary>
		/// <returns>The element that is used to display the given item.</returns>
		protected override DependencyObject GetContainerForItemOverride()
		{
			// New containers start with the tree's current LineForeground, so nodes realised after
			// a change still match. Foreground is not copied, so only containers that exist when
			// TreeViewForeground changes receive that brush.
			return new BookmarksTreeViewItem
			{
			LineForeground = this.LineForeground
			};
		}
		#endregion
	}
}
