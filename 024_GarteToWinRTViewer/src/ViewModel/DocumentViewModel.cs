/*
 * Keeps a collection of page view models in step with the document manager's load cycle. Subscribe
 * hooks the manager's loading and loaded events. On loading, the old pages are unsubscribed and an
 * empty collection is started. On loaded, the collection gets one subscribed PageViewModel per
 * document page, and then this class raises its own DocumentLoaded. All pages share the Zoom
 * object passed to the constructor, and Unsubscribe detaches the manager handlers and the pages in
 * the current collection.
 */
using GarteTo.WinRT.Viewer.Managing;
using System;
using System.Collections.ObjectModel;
using GarteTo.WinRT.Viewer.Model;
using GarteTo.WinRT.Viewer.Utils;

namespace GarteTo.WinRT.Viewer.ViewModel
{
    class DocumentViewModel : ViewModelBase
    {        
        /// <summary>
        /// Null until the first DocumentLoading, and replaced with a new collection on each load
        /// rather than cleared.
        /// </summary>
        private ObservableCollection<PageViewModel> _pages = null;
        /// <summary>
        /// Handed to every PageViewModel built here, so all pages read and write the same zoom
        /// state.
        /// </summary>
        private Zoom _zoom;

        public DocumentViewModel(DocumentManagerBase documentManager, CommandManager commandManager, Zoom zoom)
            : base(documentManager, commandManager)
        {            
            _zoom = zoom;
        }

        public override void Unsubscribe()
        {
            // Removing with a new delegate instance works because delegates compare equal by
            // target and method, matching the ones added in Subscribe.
            DocumentManager.DocumentLoading -= new EventHandler<EventArgs>(DocumentManager_DocumentLoading);
            DocumentManager.DocumentLoaded -= new EventHandler<DocumentLoadedEventArgs>(DocumentManager_DocumentLoaded);

            // Guards against Unsubscribe being called before any document has started loading.
            if (_pages != null)
            {
                foreach (var page in _pages)
                {
                    page.Unsubscribe();
                }
            }
        }

        public override void Subscribe()
        {
            DocumentManager.DocumentLoading += new EventHandler<EventArgs>(DocumentManager_DocumentLoading);
            DocumentManager.DocumentLoaded += new EventHandler<DocumentLoadedEventArgs>(DocumentManager_DocumentLoaded);
        }

        void DocumentManager_DocumentLoading(object sender, EventArgs e)
        {
            // Old pages still hold handlers on their Page and on the shared Zoom, so they are
            // detached before the collection is dropped; otherwise they would keep reacting to
            // later zoom changes.
            if(_pages != null)
            {
                foreach (var page in _pages)
                {
                    page.Unsubscribe();
                }
            }

            _pages = new ObservableCollection<PageViewModel>();
        }

        /// <summary>
        /// Adds to the collection created in DocumentManager_DocumentLoading, so that event must
        /// have fired first. An empty document leaves the collection empty but still raises
        /// DocumentLoaded.
        /// </summary>
        void DocumentManager_DocumentLoaded(object sender, DocumentLoadedEventArgs e)
        {
            var args = e;
            if (!args.Document.IsEmpty)
            {
                foreach (var page in args.Document.Pages)
                {
                    var pageViewModel = new PageViewModel(page, _documentManager, _commandManager, _zoom);
                    pageViewModel.Subscribe();
                    _pages.Add(pageViewModel);
                }
            }

            // Raised after all pages are added, so listeners see the complete Pages collection.
            DocumentLoaded.Raise(this, e);
        }

        internal event EventHandler<DocumentLoadedEventArgs> DocumentLoaded;

        private DocumentManagerBase DocumentManager
        {
            get
            {
                return _documentManager;
            }
        }

        public Document Document
        {
            get
            {
                return _documentManager.Document;
            }
        }

        public string Title
        {
            get
            {
                // Gives bindings an empty string while no document is loaded.
                if (Document == null)
                {
                    return "";
                }
                return Document.Title;
            }
            set
            {
                if (Document.Title != value)
                {
                    Document.Title = value;
                    RaisePropertyChanged("Title");
                }
            }
        }

        public String Id
        {
            get
            {
                return Document.Id;
            }
            set
            {
                if (Document.Id != value)
                {
                    Document.Id = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        public ObservableCollection<PageViewModel> Pages
        {
            get
            {
                return _pages;
            }
            private set
            {
                _pages = value;
            }
        }
    }
}
