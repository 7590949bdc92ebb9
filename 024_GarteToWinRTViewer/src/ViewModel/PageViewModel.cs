/*
 * Wraps one model page for display and keeps its zoom level in step with a Zoom object shared by
 * all pages. Subscribe hooks the page's Loaded event and the shared zoom's change event, and
 * Unsubscribe removes both. When the page loads, the content and loaded flags are announced again
 * and the Loaded callback is invoked. Zoom changes flow from the shared object into each page's
 * local factor, and a change made on the page that the zoom marks as current is pushed back to the
 * shared object.
 */
using System;

using GarteTo.WinRT.Viewer.Model;
using GarteTo.WinRT.Viewer.Managing;
using GarteTo.WinRT.Viewer.Localization;
using GarteTo.WinRT.Viewer.Utils;
using GarteTo.WinRT.Viewer.Controls;

namespace GarteTo.WinRT.Viewer.ViewModel
{
    internal class PageViewModel : ViewModelBase
    {
        Page _page;
        private Zoom _zoom;
        private SearchResult _searchResult;
        private bool _isSearchActive;
        /// <summary>
        /// The per-page factor read by bindings; it starts at 1.0 until the shared zoom first
        /// reports a change.
        /// </summary>
        private float _localZoomFactor = 1.0f;

        public PageViewModel(Page page, DocumentManagerBase documentManager, CommandManager commandManager, Zoom zoom)
            : base(documentManager, commandManager)
        {
            // Zoom is checked before page, so if both are null the message names zoom.
            if (zoom == null)
            {
                throw new ArgumentException("zoom can not be null");
            }

            if (page == null)
            {
                throw new ArgumentException("page can not be null");
            }

            _page = page;
            _zoom = zoom;
        }

        public override void Subscribe()
        {
            _page.Loaded += new EventHandler(_page_Loaded);
            _zoom.ZoomFactorChanged += new EventHandler<EventArgs>(_zoom_ZoomFactorChanged);
        }

        /// <summary>
        /// Copies the shared value into this page through the ZoomFactor setter, so the same
        /// write-back and notification rules apply.
        /// </summary>
        void _zoom_ZoomFactorChanged(object sender, EventArgs e)
        {
            ZoomFactor = _zoom.ZoomFactor;
        }

        public override void Unsubscribe()
        {
            _page.Loaded -= new EventHandler(_page_Loaded);
            _zoom.ZoomFactorChanged -= new EventHandler<EventArgs>(_zoom_ZoomFactorChanged);
        }

        void _page_Loaded(object sender, EventArgs e)
        {
            // Both values are computed from the page, so announcing them makes bindings reread the
            // content once it has loaded.
            RaisePropertyChanged("PageContent");
            RaisePropertyChanged("IsLoaded");

            // Loaded is a plain delegate field rather than an event, and it is null-checked before
            // it is raised.
            if (Loaded != null)
            {
                Loaded.Raise(this, EventArgs.Empty);
            }
        }

		public float ZoomFactor
		{
			get
			{
				return _localZoomFactor;
			}
			// Only the current page writes back to the shared zoom; the other pages just take the
			// value. For example, setting current page 3 to 2.0 stores 2.0 in the shared zoom.
			// When the resulting change reaches page 3 again, the values already match, so nothing
			// is pushed a second time.
			set
			{
                if (_zoom.ZoomFactor != value && _page.PageNumber == _zoom.CurrentPage)
				{
					_zoom.ZoomFactor = value;
				}
                if (_localZoomFactor != value)
                {
                    _localZoomFactor = value;
                    if (_page.PageNumber != _zoom.CurrentPage)
                    {
                        // Only pages other than the current one raise ZoomFactor here.
                        RaisePropertyChanged("ZoomFactor");
                    }
                }
			}
		}

        public bool IsLoaded
        {
            get
            {
                return _page.IsLoaded;
            }
            // The assigned value is ignored; setting only prompts bindings to reread IsLoaded from
            // the page.
            set
            {
                RaisePropertyChanged("IsLoaded");
            }
        }

        public OrphanGrid PageContent
        {
            get
            {
				// Null until the page is loaded and has non-empty XAML content. The control's
				// minimum size is then set to the page size, so it is never laid out smaller than
				// the page.
				if (_page.IsLoaded && !string.IsNullOrEmpty(_page.XamlContent))
                {
					var control = _page.PageContent;
					control.MinHeight = _page.Size.Height;
					control.MinWidth = _page.Size.Width;
    				return control;
                }
                return null;
            }
            set
            {
                RaisePropertyChanged("PageContent");
            }
        }

        public string LoadingMessage
        {
            get
            {
                return LocalizationManager.GetLocalizedString("Progress.PageLoading", "Page is loading...");
            }
        }

        public int Index
        {
            get
            {
                // Zero-based position, so page number 1 gives index 0.
                return _page.PageNumber - 1;
            }
        }

        public SearchResult SearchResult
        {
            get
            {
                return _searchResult;
            }
            set
            {
                _searchResult = value;
                RaisePropertyChanged("SearchResult");
            }
        }

        internal System.EventHandler<EventArgs> Loaded;

        private BookmarkDefinition _selectedBookmarkLabel;
        public BookmarkDefinition SelectedBookmarkLabel
        {
            get
            {
                return _selectedBookmarkLabel;
            }
            set
            {
                if (_selectedBookmarkLabel != value)
                {
                    _selectedBookmarkLabel = value;
                    RaisePropertyChanged("SelectedBookmarkLabel");
                }
            }
        }

        public bool IsSearchActive
        {
            get
            {
                return _isSearchActive;
            }
            set
            {
                if (_isSearchActive != value)
                {
                    _isSearchActive = value;
                    RaisePropertyChanged("IsSearchActive");
                }
            }
        }

        public Commands.ReportViewerCommand<object> ContinueSearchCommand
        {
            get
            {
                // Using "as" yields null if the command manager holds a command of another type.
                return _commandManager.ContinueSearchCommand as Commands.ReportViewerCommand<object>;
            }
        }
    }
}
