/*
 * A grid item with one of two roles in the bookmark list: a collapse entry that shows ". . ." and
 * runs the collapse command, or a navigate entry for one bookmark with its text, a child count and
 * an expand button. The role is fixed in the constructor. A navigate entry then needs SetViewModel
 * before its template is applied, because OnApplyTemplate reads the bookmark to fill the template
 * parts.
 */
using System;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Shapes;
using Windows.Foundation;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.ViewModel;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Controls.Primitives;
using GarteTo.WinRT.Viewer.Commands;

namespace GarteTo.WinRT.Viewer.Controls.CustomItems
{
	[TemplatePart(Name = NavigateToBookmarkButtonName, Type = typeof(Button))]
	[TemplatePart(Name = ExpandSubtreeButtonName, Type = typeof(Button))]
	[TemplatePart(Name = InfoTextBlockName, Type = typeof(TextBlock))]
	public sealed class BookmarkItemPresenter : GridViewItem
	{
		private const string NavigateToBookmarkButtonName = "NavigateToBookmarkButton";
		private const string ExpandSubtreeButtonName = "ExpandSubtreeButton";
		private const string InfoTextBlockName = "InfoTextBlock";

		private Button _navigateToBookmarkButton;
		private Button _expandSubtreeButton;
		private TextBlock _infoTextBlock;

		private BookmarkItemType _type;
		private ReportViewerCommand<object> _collapseCommand;
		private ReportViewerCommand<ItemBookmarkViewModel> _navigateToBookmarkCommand;
		private ReportViewerCommand<ItemBookmarkViewModel> _expandSubtreeCommand;

		private ItemBookmarkViewModel _associatedItem;

		public BookmarkItemPresenter(BookmarkItemType type, ReportViewerCommand<object> collapseCommand)
			: base()
		{
			DefaultStyleKey = typeof(BookmarkItemPresenter);

			_type = type;
			// The collapse command is kept only for collapse entries; navigate entries take their
			// commands from the bookmark.
			if (type == BookmarkItemType.Collapse)
				_collapseCommand = collapseCommand;
		}

		internal void SetViewModel(ItemBookmarkViewModel associatedItem)
		{
			_associatedItem = associatedItem;
			// Collapse entries accept any item, null included; other types require one and throw
			// InvalidOperationException on null.
			if (_type != BookmarkItemType.Collapse)
			{
				if (_associatedItem != null)
				{
					_navigateToBookmarkCommand = _associatedItem.NavigateToBookmarkCommand;
					_expandSubtreeCommand = _associatedItem.ExpandSubtreeCommand;
				}
				else
				{
					throw new InvalidOperationException();
				}
			}
		}

		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// The template must contain all three named parts, because both branches below set
			// properties on them.
			_navigateToBookmarkButton = GetTemplateChild(NavigateToBookmarkButtonName) as Button;
			_expandSubtreeButton = GetTemplateChild(ExpandSubtreeButtonName) as Button;
			_infoTextBlock = GetTemplateChild(InfoTextBlockName) as TextBlock;

			if (_type == BookmarkItemType.Collapse)
			{
				_navigateToBookmarkButton.Content = ". . .";
				_navigateToBookmarkButton.Command = _collapseCommand;
				_infoTextBlock.Visibility = Visibility.Collapsed;
				_expandSubtreeButton.Visibility = Visibility.Collapsed;
				// With the expand button hidden, the navigate button takes a fixed width of 300,
				// as in the leaf case below.
				_navigateToBookmarkButton.Width = 300;
			}
			else if (_type == BookmarkItemType.Navigate)
			{
				_navigateToBookmarkButton.Content = _associatedItem.Text;
				_navigateToBookmarkButton.Command = _associatedItem.NavigateToBookmarkCommand;
					
				// The bookmark itself is the command parameter for both the navigate and the
				// expand command.
				_navigateToBookmarkButton.CommandParameter = _associatedItem;
				// A bookmark with three children shows "3 item(s)" and an expand button; one with
				// no children, or null Children, hides both.
				if (_associatedItem.Children != null && _associatedItem.Children.Count()>0)
				{
					string info = string.Format("{0} item(s)", _associatedItem.Children.Count());
					_infoTextBlock.Text = info;
					_expandSubtreeButton.Command = _associatedItem.ExpandSubtreeCommand; 
					_expandSubtreeButton.CommandParameter = _associatedItem;
				}
				else
				{
					_infoTextBlock.Visibility = Visibility.Collapsed;
					_expandSubtreeButton.Visibility = Visibility.Collapsed;
					_navigateToBookmarkButton.Width = 300;
				}
			}
		}
	}
}
