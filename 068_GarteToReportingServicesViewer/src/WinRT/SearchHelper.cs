/*
 * Finds the first page, within a window starting at the requested page, whose indexed words
 * contain the search text. FindStrings turns the per-page word index into an ascending list of
 * matching 1-based page numbers. FindString picks the first of them inside the window.
 * PerformSearch wraps the outcome in a SearchResult with a 0-based page index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.ReportingServices.Viewer.WinRT
{
    static class SearchHelper
    {
        internal static SearchResult PerformSearch(this DocumentEx doc, FindOptions findOptions)
        {
            // Page numbers here are 1-based, so startPage includes the current page; a negative
            // EndPageIndex means search to the last page.
            int startPage = findOptions.StartLocation.PageIndex + 1;
            int lastPage = doc.Pages.Count;
            if (findOptions.StartLocation.EndPageIndex >= 0)
            {
                lastPage = findOptions.StartLocation.EndPageIndex + 1;
            }


            List<int> list = FindStrings(findOptions.FindText, doc.FindDictionary);

            var findKey = FindString(startPage, lastPage, list);
            // Example: PageIndex 2 gives startPage 3; matches on pages [1, 4, 7] with lastPage 10
            // give 4, which is reported as PageIndex 3.
            if (findKey > 0)
            {
                int foundPage = findKey - 1;
                // OtherResultsOnCurrentPage is true exactly when a single page in the whole
                // document matched, regardless of the window. Direction is only copied, and the
                // scan always goes forward.
                return new SearchResult()
                {
                    TextFound = true,
                    SearchType = SearchTypeEnum.Local,
                    PageIndex = foundPage,
                    Direction = findOptions.Direction,
                    FindText = findOptions.FindText,
                    FromBegining = findOptions.FromBegining,
                    EndPageIndex = -1,
                    OtherResultsOnCurrentPage = list.Count == 1,
                };
            }

            // When nothing matches, the result keeps the starting page index.
            return new SearchResult()
            {
                TextFound = false,
                SearchType = SearchTypeEnum.Local,
                PageIndex = findOptions.StartLocation.PageIndex,
                Direction = findOptions.Direction,
                FindText = findOptions.FindText,
                FromBegining = findOptions.FromBegining,
            };
        }

        private static int FindString(int startPage, int lastPage, List<int> pageNumbers)
        {
            foreach (int pageNumber in pageNumbers)
            {
                if (pageNumber <= lastPage && pageNumber >= startPage)
                    return pageNumber;
            }

            // Zero cannot clash with a real page because page numbers start at 1.
            return 0;
        }

        private static List<int> FindStrings(string findText, SerializeableDictionary<int, SerializeableDictionary<string, int>> findDictionary)
        {
            List<int> pageNumbers = new List<int>();
            int count = findDictionary.Count;
            // Only the search text is upper-cased, so the ordinal Contains check matches only
            // stored words that contain it in that case.
            string oText = findText.ToUpper();

            for (int pageIndex = 0; pageIndex < count; pageIndex++)
            {
                // Pages are looked up by keys 0 to Count - 1, so the index needs one entry per
                // page under those keys.
                var entry = findDictionary[pageIndex];
                foreach (string str in entry.Keys)
                {
                    // Checking the list keeps each page once even when several of its words match.
                    if (str.Contains(oText) && !pageNumbers.Contains(pageIndex + 1))
                        pageNumbers.Add(pageIndex + 1);
                }
            }

            return pageNumbers;
        }
    }
}
