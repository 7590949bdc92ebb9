/*
 * Models a rendered document as an ordered page list, plus its ID, title and four page margins.
 * The constructor sets a new empty page list and empty strings for ID and title, so a new Document
 * reports IsEmpty. DeletePageContentIfNeeded frees memory by clearing loaded pages that fall
 * outside a window around the current page. Callers can add to Pages but cannot replace the list.
 */
using System.Collections.Generic;

namespace GarteTo.WinRT.Viewer.Model
{
    public class Document
    {
        #region public Document()

        public Document()
        {
            Pages = new List<Page>();
            Id = string.Empty;
            Title = string.Empty;
        }

        #endregion

        #region public IList<Page> Pages { get; private set; }

        /// <summary>
        /// The private setter keeps the list created in the constructor; callers change its
        /// contents, never the reference.
        /// </summary>
        public IList<Page> Pages
        {
            get;
            private set;
        }

        #endregion

        #region public string Id { get; set; }

        public string Id
        {
            get;
            set;
        }

        #endregion
                
        #region internal void DeletePageContentIfNeeded(int pageBufferLengthBefore, int pageBufferLengthAfter, int pageNumber)

        /// <summary>
        /// Treats pageNumber as one-based and keeps zero-based indices from pageNumber - before - 1
        /// through pageNumber + after - 1. Example: pageNumber 5, before 2, after 3 keeps indices 2
        /// to 7, so indices 0, 1 and 8 onward are cleared.
        /// </summary>
        internal void DeletePageContentIfNeeded(int pageBufferLengthBefore, int pageBufferLengthAfter, int pageNumber)
        {
            for (var i = 0; i < Pages.Count; i++)
            {
                // A negative lower bound, as when the current page is near the start, simply
                // clears nothing on that side.
                if (i > pageBufferLengthAfter + pageNumber - 1 || i < pageNumber - pageBufferLengthBefore - 1)
                {
                    // Only pages whose content is loaded are cleared; the others are skipped.
                    if (Pages[i].IsLoaded)
                    {
                        Pages[i].ClearContent();
                    }
                }
            }
        }

        #endregion

        #region public bool IsEmpty { get; }

        /// <summary>
        /// True only when the page list has no entries.
        /// </summary>
        public bool IsEmpty
        {
            get { return Pages.Count == 0;}
        }

        #endregion

        #region public string Title { get; set; }

        public string Title
        {
            get;
            set;
        }

        #endregion

        #region public double MarginTop { get; set; }

        /// <summary>
        /// The four margins are plain stored values with no range checks.
        /// </summary>
        public double MarginTop
        {
            get;
            set;
        }

        #endregion

        #region public double MarginBottom { get; set; }

        public double MarginBottom
        {
            get;
            set;
        }

        #endregion

        #region public double MarginLeft { get; set; }

        public double MarginLeft
        {
            get;
            set;
        }

        #endregion
	
        #region public double MarginRight { get; set; }

        public double MarginRight
        {
            get;
            set;
        }

        #endregion
	
    }
}
