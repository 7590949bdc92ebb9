/*
 * Models one node of a bookmark tree for binding. Each node keeps its parent, a children
 * collection set from outside, display text, a unique id and the report region it points to.
 * Navigation and subtree expansion come from the shared command manager, cast to commands typed on
 * this node class. BookmarkDefinition packs the id and region into a new object on each read, and
 * that object is label based when the id is non-empty.
 */
using System.Collections.ObjectModel;

using GarteTo.WinRT.Viewer.Commands;
using GarteTo.WinRT.Viewer.Model;
using GarteTo.WinRT.Viewer.Managing;

namespace GarteTo.WinRT.Viewer.ViewModel
{
    public class ItemBookmarkViewModel : ViewModelBase
    {
        /// <summary>
        /// The parent is fixed at construction and not null-checked, so a root node can pass null.
        /// </summary>
        public ItemBookmarkViewModel(DocumentManagerBase documentManager, CommandManager commandManager, ItemBookmarkViewModel parent)
            : base(documentManager, commandManager)
        {
            _parent = parent;
        }

        public ReportViewerCommand<ItemBookmarkViewModel> NavigateToBookmarkCommand
        {
            get
            {
                // This is a direct cast, so the command manager must hold a
                // ReportViewerCommand<ItemBookmarkViewModel> here, or the getter throws
                // InvalidCastException; the same holds for ExpandSubtreeCommand.
                return (ReportViewerCommand<ItemBookmarkViewModel>)_commandManager.NavigateToBookmarkCommand;
            }
        }
        
        public ReportViewerCommand<ItemBookmarkViewModel> ExpandSubtreeCommand
        {
            get
            {
                return (ReportViewerCommand<ItemBookmarkViewModel>)_commandManager.ExpandSubtreeCommand;
            }
        }

        private ItemBookmarkViewModel _parent;
        public ItemBookmarkViewModel Parent
        {
            get
            {
                return _parent;
            }
        }

        public Model.Document Document
        {
            get
            {
                return _documentManager.Document;
            }
        }


        /// <summary>
        /// Null until assigned, because the node does not build its own children.
        /// </summary>
        private ObservableCollection<ItemBookmarkViewModel> _children;
        public ObservableCollection<ItemBookmarkViewModel> Children
        {
            get
            {
                return _children;
            }
            set
            {
                if (_children != value)
                {
                    _children = value;
                    RaisePropertyChanged("Children");
                }
            }
        }
        
        private string _text = string.Empty;
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    RaisePropertyChanged("Text");
                }
            }
        }

        /// <summary>
        /// Reads through ReportRegion, so ReportRegion must be set before PageNumber is read.
        /// </summary>
        public int PageNumber
        {
            get
            {
                return _reportRegion.PageNumber;
            }
        }

        private ReportRegion _reportRegion;
        public ReportRegion ReportRegion
        {
            get
            {
                return _reportRegion;
            }
            set
            {
                // Unlike the other setters, this one notifies even when the same region is
                // assigned again.
                _reportRegion = value;                
                RaisePropertyChanged("ReportRegion");
            }
        }

        private string _uniqueID = string.Empty;
        public string UniqueID
        {
            get
            {
                return _uniqueID;
            }
            set
            {
                if (_uniqueID != value)
                {
                    _uniqueID = value;
                    RaisePropertyChanged("UniqueID");
                }
            }
        }

        /// <summary>
        /// A new object is built on each read. With UniqueID left at its empty default, the
        /// definition is not label based.
        /// </summary>
        public BookmarkDefinition BookmarkDefinition
        {
            get
            {
                return new BookmarkDefinition() { Label = UniqueID, ReportRegion = ReportRegion };
            }
        }
    }

    public class BookmarkDefinition
    {
        public string Label { get; set; }
        public ReportRegion ReportRegion { get; set; }
        /// <summary>
        /// True for any non-empty label such as "Sales"; a null or empty label gives false.
        /// </summary>
        public bool IsLabelBased { get { return !string.IsNullOrEmpty(Label); } }
    }
}
