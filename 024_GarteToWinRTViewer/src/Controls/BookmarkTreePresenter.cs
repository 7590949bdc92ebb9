/*
 * Lists the children of the selected bookmark as items of a templated GridView, after one collapse
 * item that runs CollapseCommand. The list is rebuilt whenever SelectedBookmark changes and again
 * once the template is applied, since a change that arrives before then finds no GridView and is
 * skipped.
 */
using System;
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
using GarteTo.WinRT.Viewer.Controls.CustomItems;

namespace GarteTo.WinRT.Viewer.Controls
{
	[TemplatePart(Name = BookmarksTreeViewName, Type = typeof(GridView))]
	public sealed class BookmarkTreePresenter : Control
	{
		public static readonly DependencyProperty SelectedBookmarkProperty =
			DependencyProperty.Register("SelectedBookmark", typeof(ItemBookmarkViewModel), typeof(BookmarkTreePresenter), new PropertyMetadata(null, SelectedBookMarkChanged));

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

		public static readonly DependencyProperty CollapseCommandProperty =
			DependencyProperty.Register("CollapseCommand", typeof(ReportViewerCommand<object>), typeof(BookmarkTreePresenter), new PropertyMetadata(null));

		public ReportViewerCommand<object> CollapseCommand
		{
			get
			{
				return (ReportViewerCommand<object>)GetValue(CollapseCommandProperty);
			}
			set
			{
				SetValue(CollapseCommandProperty, value);
			}
		}

		private static void SelectedBookMarkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = d as BookmarkTreePresenter;
			control.LoadContent();
		}

		/// <summary>
		/// Each rebuild replaces all items; CollapseCommand is read at this point, so a later
		/// change to it reaches the collapse item only on the next rebuild.
		/// </summary>
		private void LoadContent()
		{
			// Null until OnApplyTemplate runs, or when the template has no GridView named
			// BookmarksTreeView.
			if (_bookmarksTreeView == null)
				return;
			_bookmarksTreeView.Items.Clear();

			_collapseItem = new BookmarkItemPresenter(BookmarkItemType.Collapse,CollapseCommand);
			_bookmarksTreeView.Items.Add(_collapseItem);

			// SelectedBookmark may still be null; then only the collapse item is shown.
			if (SelectedBookmark == null)
				return;
			foreach (var bookmark in SelectedBookmark.Children)
			{
				// Navigate items get no collapse command and must receive their bookmark through
				// SetViewModel before their own template is applied.
				var btn = new BookmarkItemPresenter(BookmarkItemType.Navigate, null);
				btn.SetViewModel(bookmark);

				_bookmarksTreeView.Items.Add(btn);
			}
		}

		private const string BookmarksTreeViewName = "BookmarksTreeView";
		private GridView _bookmarksTreeView;
		private BookmarkItemPresenter _collapseItem;

		public BookmarkTreePresenter()
		{
			this.DefaultStyleKey = typeof(BookmarkTreePresenter);
		}

		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			_bookmarksTreeView = GetTemplateChild(BookmarksTreeViewName) as GridView;
			LoadContent();
		}
	}
}
