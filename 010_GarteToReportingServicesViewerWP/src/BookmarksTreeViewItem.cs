/*
 * Tree view item that carries a LineForeground brush and passes it on to the child containers it
 * generates, so each nested level gets the brush in effect when it is created.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GarteTo.ReportingServices.Viewer.WPF
{
	public class BookmarksTreeViewItem : TreeViewItem
	{
		/// <summary>
		/// Null metadata means there is no default value and no change callback, so setting this
		/// brush does not update children that already exist.
		/// </summary>
		public static readonly DependencyProperty LineForegroundProperty =
				DependencyProperty.Register("LineForeground",
					typeof(Brush),
					typeof(BookmarksTreeViewItem),
					null);

		public Brush LineForeground
		{
			get { return (Brush)GetValue(LineForegroundProperty); }
			set { SetValue(LineForegroundProperty, value); }
		}

		protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
		{
			return base.ArrangeOverride(finalSize);
		}

		protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize)
		{
			return base.MeasureOverride(availableSize);
		}

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new BookmarksTreeViewItem { LineForeground = LineForeground };
		}
	}
}
