/*
 * Describes a document as a whole: the size of every page, its title, a Tree string, a thumbnail
 * size, a bookmark map from string keys to int values, and four margins. No values are set by
 * default, so PagesSizes, Title, Tree and Bookmark start as null. Document has margin properties
 * with the same names.
 */
using System.Collections.Generic;

namespace GarteTo.WinRT.Viewer.Model
{
    public class DocumentInfo
    {
        #region public Size<double>[] PagesSizes { get; set; }

        /// <summary>
        /// One Size entry per page; null until it is assigned.
        /// </summary>
        public Size<double>[] PagesSizes
        {
            get;
            set;
        }

        #endregion

        #region public string Title { get; set; }

        public string Title
        {
            get;
            set;
        }

        #endregion

        #region public string Tree { get; set; }

        /// <summary>
        /// Stored as a raw string; no parsing happens here.
        /// </summary>
        public string Tree
        {
            get;
            set;
        }

        #endregion

        #region public Size<double> ThumbnailSize { get; set; }

        public Size<double> ThumbnailSize
        {
            get;
            set;
        }

        #endregion

        #region public Dictionary<string, int> Bookmark { get; set; }

        /// <summary>
        /// Maps string keys to int values; null unless it is assigned.
        /// </summary>
        public Dictionary<string, int> Bookmark
        {
            get;
            set;
        }

        #endregion

        #region public double MarginTop { get; set; }

        /// <summary>
        /// The margins are plain doubles with no range checks.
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
