/*
 * Connects the document manager's thumbnail collection to the shared command manager, so that each
 * thumbnail added after Subscribe can resolve its page-navigation command. Calls to Subscribe and
 * Unsubscribe are meant to come in pairs.
 */
using GarteTo.WinRT.Viewer.Managing;
using GarteTo.WinRT.Viewer.Model;
using System;
using System.Collections.Specialized;

namespace GarteTo.WinRT.Viewer.ViewModel
{
    class ThumbnailCollectionViewModel : ViewModelBase
    {
        public ThumbnailCollectionViewModel(DocumentManagerBase documentManager, CommandManager commandManager)
            : base(documentManager, commandManager)
        {
        }

        public override void Subscribe()
        {
            base.Subscribe();
            this._documentManager.ThumbnailCollection.CollectionChanged += ThumbnailCollection_CollectionChanged;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            this._documentManager.ThumbnailCollection.CollectionChanged -= ThumbnailCollection_CollectionChanged;
        }

        void ThumbnailCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems is null for removals and resets, so those events assign nothing. Items
            // already present before Subscribe are never visited here.
            if (e.NewItems != null)
            {
                // The cast throws if an added item is not a ThumbnailImage.
                foreach (ThumbnailImage item in e.NewItems)
                {
                    item.SetCommandManager(this._commandManager);
                }
            }
        }

        public ThumbnailImageCollection Images
        {
            get { return this._documentManager.ThumbnailCollection; }
        }
    }
}
