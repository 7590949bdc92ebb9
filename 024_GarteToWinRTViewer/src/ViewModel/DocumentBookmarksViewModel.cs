/*
 * Builds a bookmark tree from the document manager's XML tree string. After Subscribe, each
 * DocumentLoaded event with a non-empty tree calls LoadTree. LoadTree clears the old items and
 * parses rootelement/child, and GetItem turns that node and its descendants into
 * ItemBookmarkViewModel nodes under a parentless root. It then selects the root and raises
 * BookmarksLoaded. A node that fails to parse is dropped together with its whole subtree.
 * GetBookmark searches the finished tree by Text.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using GarteTo.WinRT.Viewer.Managing;
using GarteTo.WinRT.Viewer.Model;
using GarteTo.WinRT.Viewer.Utils;

namespace GarteTo.WinRT.Viewer.ViewModel
{
	internal class DocumentBookmarksViewModel : ViewModelBase
	{
		private ItemBookmarkViewModel _root;
		private ItemBookmarkViewModel _selectedItem;

		/// <summary>
		/// This is a delegate field rather than an event, and Raise tolerates having no subscriber.
		/// </summary>
		internal EventHandler<EventArgs> BookmarksLoaded;

		public DocumentBookmarksViewModel(DocumentManagerBase documentManager, CommandManager commandManager)
			: base(documentManager, commandManager)
		{
			HasElements = false;
			// The root is created once with a null parent and is reused by every LoadTree.
			_root = new ItemBookmarkViewModel(_documentManager, _commandManager, null);
		}

		string DocumentXMLTree
		{
			get { return _documentManager.DocumentXMLTree; }
		}

		public ItemBookmarkViewModel SelectedItem
		{
			get { return _selectedItem; }

			set
			{
				if (_selectedItem != value)
				{
					_selectedItem = value;
					RaisePropertyChanged("SelectedItem");
				}
			}
		}

		public bool HasElements { get; private set; }

		public ItemBookmarkViewModel Root
		{
			get { return _root; }
		}

		public override void Subscribe()
		{
			base.Subscribe();
			_documentManager.DocumentLoaded += _documentManager_DocumentLoaded;
		}

		public override void Unsubscribe()
		{
			base.Unsubscribe();
			_documentManager.DocumentLoaded -= _documentManager_DocumentLoaded;
		}

		private void _documentManager_DocumentLoaded(object sender, DocumentLoadedEventArgs e)
		{
			// When the tree string is null or empty, LoadTree is skipped and the previous
			// bookmarks remain.
			if (!string.IsNullOrEmpty(DocumentXMLTree))
			{
                LoadTree();
			}
		}

		public void LoadTree()
		{
			ClearTree();

			System.Xml.Linq.XDocument doc = XDocument.Parse(DocumentXMLTree);
			// A rootelement root holding a child element is required; if either is missing, the
			// next member access throws.
			System.Xml.Linq.XElement rootElement = doc.Element("rootelement");
			XElement parentElement = rootElement.Element("child");

			var elements = parentElement.Elements();

			// This reflects whether the child node has sub-elements, not whether any item survived
			// parsing, and it raises no PropertyChanged.
			HasElements = elements.Count() > 0;

			_root.Children = new ObservableCollection<ItemBookmarkViewModel>();

			ItemBookmarkViewModel item = GetItem(parentElement, _root);

			if (item != null)
				_root.Children.Add(item);

			// The field is set directly, so no SelectedItem notification is raised.
			_selectedItem = _root;

			BookmarksLoaded.Raise(this, EventArgs.Empty);
		}

		private ItemBookmarkViewModel GetItem(XElement xmlNode, ItemBookmarkViewModel parent)
		{
			ItemBookmarkViewModel viewModelItem = new ItemBookmarkViewModel(_documentManager, _commandManager, parent);

			try
			{
				// Text and PageNumber are required: a missing one throws inside the try, and the
				// node is dropped.
				viewModelItem.Text = xmlNode.Attribute("Text").Value;

				viewModelItem.UniqueID = xmlNode.Attributes().Any(c => c.Name == "UniqueId") ? xmlNode.Attribute("UniqueId").Value : string.Empty;

				// Missing geometry defaults to a rectangle at (0,0) of size 1x1. Parsing uses the
				// invariant culture, so "1.5" reads the same in any locale.
				double x = xmlNode.Attributes().Any(c => c.Name == "X") ? double.Parse(xmlNode.Attribute("X").Value, CultureInfo.InvariantCulture) : 0;
				double y = xmlNode.Attributes().Any(c => c.Name == "Y") ? double.Parse(xmlNode.Attribute("Y").Value, CultureInfo.InvariantCulture) : 0;
				double width = xmlNode.Attributes().Any(c => c.Name == "Width") ? double.Parse(xmlNode.Attribute("Width").Value, CultureInfo.InvariantCulture) : 1;
				double height = xmlNode.Attributes().Any(c => c.Name == "Height") ? double.Parse(xmlNode.Attribute("Height").Value, CultureInfo.InvariantCulture) : 1;

				Int32 pageIndex;

				// A non-integer PageNumber such as "abc" returns null, which discards this node
				// and all of its descendants.
				if (Int32.TryParse(xmlNode.Attribute("PageNumber").Value, out pageIndex))
				{
					ReportRegion region = new ReportRegion(pageIndex, new Windows.Foundation.Rect(x, y, width, height));
					viewModelItem.ReportRegion = region;
				}
				else
					return null;
			}
			catch
			{
				return null;
			}


			// Children are built only after the node itself has parsed; a failing child is skipped
			// and its siblings are kept.
			if (xmlNode.HasElements)
			{
				viewModelItem.Children = new ObservableCollection<ItemBookmarkViewModel>();
				foreach (XElement child in xmlNode.Elements())
				{
					ItemBookmarkViewModel subItem = GetItem(child, viewModelItem);

					if (subItem != null)
						viewModelItem.Children.Add(subItem);
				}
			}

			return viewModelItem;
		}

		private void ClearTree()
		{
			if (_root.Children != null)
				_root.Children.Clear();
		}

		public BookmarkDefinition GetBookmark(string bookmark)
		{
			return GetBookmark(Root, bookmark);
		}

		/// <summary>
		/// Depth-first pre-order search that checks a node before its children, so with duplicate
		/// texts the first one in tree order wins.
		/// </summary>
		private BookmarkDefinition GetBookmark(ItemBookmarkViewModel item, string bookmark)
		{
			if (item.Text == bookmark)
			{
				return item.BookmarkDefinition;
			}
			if (item.Children != null)
			{
				for (int i = 0; i < item.Children.Count; i++)
				{
					BookmarkDefinition b = GetBookmark(item.Children[i], bookmark);

					if (b != null)
						return b;
				}
			}

			return null;
		}
	}
}
