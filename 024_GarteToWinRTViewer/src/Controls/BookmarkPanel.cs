/*
 * Shows the path from a report's root bookmark down to the selected bookmark as a row of
 * breadcrumb buttons in ContentPanel. Setting SelectedBookmark runs Update, which walks the Parent
 * chain, keeps the root, and rebuilds the buttons from root to selected node. Clicking a button
 * assigns SelectedBookmark on the ReportViewModel found in DataContext. Attaching or detaching a
 * report viewer does nothing here.
 */
using System.Collections.Generic;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using GarteTo.WinRT.Viewer.ViewModel;
using GarteTo.WinRT.Viewer.Commands;
using GarteTo.WinRT.Viewer.Localization;
using Windows.Foundation.Metadata;
using Windows.UI;

namespace GarteTo.WinRT.Viewer.Controls
{
	public class BookmarkPanel : ReportViewerPanel
	{
		/// <summary>
		/// Opaque white; the default for both the hyperlink and the delimiter color.
		/// </summary>
		static Color _foregroundColor = new Color() { R=(byte)255,G=(byte)255,B=(byte)255,A=(byte)255 };

		public static readonly DependencyProperty ContentPanelProperty =
			DependencyProperty.Register("ContentPanel", typeof(Panel), typeof(BookmarkPanel), null);

		public static readonly DependencyProperty SelectedBookmarkProperty =
			DependencyProperty.Register("SelectedBookmark", typeof(ItemBookmarkViewModel), typeof(BookmarkPanel), new PropertyMetadata(null, SelectedBookMarkChanged));

		public static readonly DependencyProperty ForegroundForHyperlinkProperty =
				DependencyProperty.Register("ForegroundForHyperlink", typeof(Color), typeof(BookmarkPanel), new PropertyMetadata(_foregroundColor));

		public static readonly DependencyProperty ForegroundForDelimeterProperty =
				DependencyProperty.Register("ForegroundForDelimeter", typeof(Color), typeof(BookmarkPanel), new PropertyMetadata(_foregroundColor));

		public Panel ContentPanel
		{
			get
			{
				return (Panel)GetValue(ContentPanelProperty);
			}
			set
			{
				SetValue(ContentPanelProperty, value);
			}
		}

		/// <summary>
		/// A null selection empties both the stored chain and the buttons, and any other value
		/// rebuilds them. ContentPanel must already be set, because both paths use its Children.
		/// </summary>
		private static void SelectedBookMarkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			BookmarkPanel control = d as BookmarkPanel;
			var value = (ItemBookmarkViewModel)e.NewValue;
			if (value == null)
			{
				control._bookmarkNodes.Clear();
				control.ContentPanel.Children.Clear();
				return;
			}
			control.Update(value);
		}

		public ItemBookmarkViewModel SelectedBookmark
		{
			get
			{
				return (ItemBookmarkViewModel)GetValue(SelectedBookmarkProperty);
			}
			set
			{
				SetValue(SelectedBookmarkProperty, value);
			}
		}

		public Color ForegroundForHyperlink
		{
			get
			{
				return (Color)GetValue(ForegroundForHyperlinkProperty);
			}
			set
			{
				SetValue(ForegroundForHyperlinkProperty, value);
			}
		}

		public Color ForegroundForDelimeter
		{
			get
			{
				return (Color)GetValue(ForegroundForDelimeterProperty);
			}
			set
			{
				SetValue(ForegroundForDelimeterProperty, value);
			}
		}

		/// <summary>
		/// Ancestors of the selected bookmark, from the selected node itself at index 0 up to the
		/// child of the root; the root is kept apart in _rootNode.
		/// </summary>
		private List<ItemBookmarkViewModel> _bookmarkNodes = new List<ItemBookmarkViewModel>();
		private ItemBookmarkViewModel _rootNode;

		public BookmarkPanel()
		{
		}

		public void Update(ItemBookmarkViewModel node)
		{
			_bookmarkNodes.Clear();
			ContentPanel.Children.Clear();

			// For root R > A > B with B selected, the loop stores [B, A] and stops at R, whose
			// Parent is null; if the root itself is selected, the list stays empty and only the
			// root button is shown.
			while (node.Parent != null)
			{
				_bookmarkNodes.Add(node);
				node = node.Parent;
			}

			_rootNode = node;

			var button = new BookmarkButton(LocalizationManager.GetLocalizedString("Common.RootBookmark", "root"), string.Empty,
				ForegroundForHyperlink, ForegroundForDelimeter);

			button.HyperlinkButton.Click += (object sender, RoutedEventArgs args) =>
			{
				var vm = DataContext as ReportViewModel;
				vm.SelectedBookmark = _rootNode;
			};

			ContentPanel.Children.Add(button);

			// Walks backwards so the buttons run root-first: for [B, A] it adds A and then B, each
			// with a "/" delimiter.
			for (int i = _bookmarkNodes.Count - 1; i >= 0; i--)
			{
				button = new BookmarkButton(_bookmarkNodes[i].Text, "/",
				ForegroundForHyperlink, ForegroundForDelimeter);
				button.HyperlinkButton.Click += button_Click;
				ContentPanel.Children.Add(button);
			}
		}

		void button_Click(object sender, RoutedEventArgs e)
		{
			// The clicked node is found by comparing the hyperlink's Content with each stored
			// node's Text; the root is not in the list and has its own click handler.
			var myButton = sender as HyperlinkButton;
			var header = (string)myButton.Content;
			for (int i = 0; i < _bookmarkNodes.Count; i++)
			{
				ItemBookmarkViewModel node = _bookmarkNodes[i];
				if (node.Text == header)
				{
					var vm = DataContext as ReportViewModel;
					vm.SelectedBookmark = node;
				}
			}
		}

		private void ck(object sender, RoutedEventArgs args)
		{
			var vm = DataContext as ReportViewModel;
			vm.SelectedBookmark = _rootNode;
		}

		/// <summary>
		/// Empty: the panel follows SelectedBookmark alone and takes nothing from the viewer.
		/// </summary>
		protected override void AttachReportViewer(ReportViewerBase reportViewer)
		{
		}

		protected override void DetachReportViewer(ReportViewerBase reportViewer)
		{
		}
	}
}
