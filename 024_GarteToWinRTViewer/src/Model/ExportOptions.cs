/*
 * Base export options: a page range, an all-pages flag and an open-after-export flag.
 * GetOptionsDictionary turns them into a string-keyed dictionary that subclasses extend by
 * overriding it and adding keys to the base result. IsAllPagesSelected defaults to true, so by
 * default the dictionary sends an empty page range.
 */
using System.Collections.Generic;

namespace GarteTo.WinRT.Viewer.Model
{
    public class ExportOptions
    {
        /// <summary>
        /// Used as the dictionary key, so subclasses must not add the same key again.
        /// </summary>
        public const string ClientOpenAfterExport = "ClientOpenAfterExport";

        private bool _openAfter;
        private string _pageRange = string.Empty;
        private bool _isAllPagesSelected = true;

        public ExportOptions()
        {
            _openAfter = false;
            _pageRange = string.Empty;
        }

        public bool OpenAfter
        {
            get
            {
                return _openAfter;
            }
            set
            {
                _openAfter = value;
            }
        }

        public string PageRange
        {
            get
            {
                return _pageRange;
            }
            set
            {
                _pageRange = value;
            }
        }

        public bool IsAllPagesSelected
        {
            get
            {
                return _isAllPagesSelected;
            }
            set
            {
                _isAllPagesSelected = value;
            }
        }

        /// <summary>
        /// Builds a new dictionary on each call. When all pages are selected it overwrites
        /// PageRange with an empty string on the object itself, so a range typed earlier is lost.
        /// Example: PageRange "2-4" with IsAllPagesSelected true yields Pages "" and PageRange
        /// stays "".
        /// </summary>
        public virtual Dictionary<string, object> GetOptionsDictionary()
        {
			Dictionary<string, object> options = new Dictionary<string, object>();
            if (IsAllPagesSelected)
            {
                PageRange = string.Empty;
            }

            options.Add("Pages", PageRange);
            options.Add(ClientOpenAfterExport, OpenAfter);			

            return options;
        }
    }
}
