/*
 * A tree view item that carries a LineForeground brush and copies it onto each child container it
 * creates, so a nested bookmark tree picks up the brush set on its root. The copy is a one-time
 * assignment made when the child is created, so changing the brush on a parent later does not
 * reach children that already exist. Measure and arrange just defer to the base TreeViewItem.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class BookmarksTreeViewItem : TreeViewItem
    {
        /// <summary>
        /// Registered with no metadata, so the brush is null until something sets it.
        /// </summary>
        public static readonly DependencyProperty LineForegroundProperty =
            DependencyProperty.Register("LineForeground", typeof(Brush), typeof(BookmarksTreeViewItem), null);
        
        public Brush LineForeground
        {
            get { return (Brush)GetValue(LineForegroundProperty); }
            set { SetValue(LineForegroundProperty, value); }
        }


        protected override Size ArrangeOverride(Size finalSize)
        {
            return base.ArrangeOverride(finalSize);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            return base.MeasureOverride(availableSize);
        }


        /// <summary>
        /// Overriding this makes nested items BookmarksTreeViewItem instances rather than plain
        /// TreeViewItems, and each one starts with its parent's current brush.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new BookmarksTreeViewItem()
            {
                LineForeground = this.LineForeground
            };
        }

     

    }


   
}
