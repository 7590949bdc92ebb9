/*
 * A tree view whose two brush properties, LineForeground and TreeViewForeground, are pushed down
 * to the BookmarksTreeViewItem containers it has generated whenever either property changes. Each
 * property's static change callback casts the sender and walks the item tree recursively, setting
 * the matching property on every container it finds. Containers created later start with the
 * current LineForeground but not with TreeViewForeground.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class BookmarksTreeView : TreeView
    {
        /// <summary>
        /// Registered with a change callback and no default value, so the getter returns null until
        /// the property is set.
        /// </summary>
        public static readonly DependencyProperty LineForegroundProperty =
            DependencyProperty.Register("LineForeground", typeof(Brush), typeof(BookmarksTreeView), new PropertyMetadata(LineForegroundChanged));

        public static readonly DependencyProperty TreeViewForegroundProperty =
            DependencyProperty.Register("TreeViewForeground", typeof(Brush), typeof(BookmarksTreeView), new PropertyMetadata(TreeViewForegroundChanged));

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
        /// Recolors the existing tree with the new brush. If the sender is not a BookmarksTreeView,
        /// the null-conditional call does nothing.
        /// </summary>
        private static void TreeViewForegroundChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var view = sender as BookmarksTreeView;
            view?.ChangeNodesColor(view.Items, (Brush)e.NewValue);
        }

        /// <summary>
        /// Walks depth-first: each item's container gets the brush, then that container's own
        /// children are walked. An item whose container lookup does not give a
        /// BookmarksTreeViewItem, such as one not yet generated, is skipped along with its whole
        /// subtree.
        /// </summary>
        private void ChangeNodesColor(ItemCollection itemCollection, Brush brush)
        {
            foreach (var item in itemCollection)
            {
                var container = this.GetContainerFromItem(item) as BookmarksTreeViewItem;
                if (container == null) continue;

                container.Foreground = brush;
                if (container.Items != null)
                    ChangeNodesColor(container.Items, brush);
            }
        }

        /// <summary>
        /// Performs the same walk as ChangeNodesColor, but sets LineForeground on each container
        /// instead of Foreground.
        /// </summary>
        private void ChangeNodesLineColor(ItemCollection collection, Brush brush)
        {
            foreach (var item in collection)
            {
                var container = this.GetContainerFromItem(item) as BookmarksTreeViewItem;
                if (container == null) continue;

                container.LineForeground = brush;
                if (container.Items != null)
                    ChangeNodesLineColor(container.Items, brush);
            }
        }

        private static void LineForegroundChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var view = sender as BookmarksTreeView;
            view?.ChangeNodesLineColor(view.Items, (Brush)e.NewValue);
        }

        protected override Size ArrangeOverride( Size finalSize )
        {
            return base.ArrangeOverride( finalSize );
        }

        protected override Size MeasureOverride( Size availableSize )
        {
            return base.MeasureOverride( availableSize );
        }

        /// <summary>
        /// Each new container starts with the tree's current LineForeground. Its Foreground is not
        /// set here, so it changes only when the TreeViewForeground callback runs.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new BookmarksTreeViewItem { LineForeground = this.LineForeground };
        }
    }
}
