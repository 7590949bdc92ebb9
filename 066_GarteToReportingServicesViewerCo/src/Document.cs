/*
 * Converts a DocumentEx from the extension layer into the viewer's Document. Its dictionaries are
 * copied into plain Dictionary instances, page sizes are converted to SizeF, and each page's XAML
 * bytes are packaged. The converting constructor assigns a fresh GUID first, because
 * ConvertToPages copies DocumentId into every PageInfo it builds. The parameterless constructor
 * leaves every property unset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using System.IO;

namespace GarteTo.ReportingServices.Viewer.Core
{
    [Serializable]
    public class Document
    {
        public Document()
        { }

        public Document(DocumentEx documentEx)
        {
            // Must stay before the ConvertToPages call: pages read DocumentId and would otherwise
            // receive null.
            DocumentId = Guid.NewGuid().ToString();
            DocumentType = documentEx.DocumentType;
            DocumentInfo = ConvertToDocumentInfo(documentEx.DocumentInfo);
            Pages = ConvertToPages(documentEx.Pages);
            Resources = documentEx.Resources.ToDictionary();
            FindDictionary = ConvertToFindDictionary(documentEx.FindDictionary);
            ToggleDictionary = documentEx.ToggleDictionary.ToDictionary();
            DocumentMapTree = documentEx.DocumentMap;
            BookmarkDictionary = documentEx.BookmarkDictionary.ToDictionary();
        }

        /// <summary>
        /// Copies the two-level find index entry by entry into new dictionaries, with int outer
        /// keys and inner maps from strings to ints. Add throws if a key repeats.
        /// </summary>
        private Dictionary<int, Dictionary<string, int>> ConvertToFindDictionary(
            SerializeableDictionary<int, SerializeableDictionary<string, int>> source)
        {
            var result = new Dictionary<int, Dictionary<string, int>>();
            var sourceDictionary = source.ToDictionary();
            foreach (var pair in sourceDictionary)
            {
                result.Add(pair.Key, new Dictionary<string, int>());
                var innerDictionary = pair.Value.ToDictionary();
                foreach (var innerPair in innerDictionary)
                {
                    result[pair.Key].Add(innerPair.Key, innerPair.Value);
                }
            }
            return result;
        }

        public string DocumentId { get; set; }
        public DocumentExTypeEnum DocumentType { get; set; }
        public DocumentInfo DocumentInfo { get; set; }
        public Dictionary<int, PageInfo> Pages { get; set; }
        public Dictionary<string, ResourceEx> Resources { get; set; }
        public Dictionary<string, int> ToggleDictionary { get; set; }
        public Dictionary<int, Dictionary<string, int>> FindDictionary { get; set; }
        public Dictionary<string, int> BookmarkDictionary { get; set; }
        public DocumentMapEx DocumentMapTree { get; set; }

        /// <summary>
        /// Only the title, page sizes and the four margins are copied; Tree, ThumbnailSize and
        /// Bookmark stay unset.
        /// </summary>
        private DocumentInfo ConvertToDocumentInfo(DocumentInfoEx documentInfo)
        {
            return new DocumentInfo
            {
                Title = documentInfo.Title,
                PagesSizes = ConvertSizes(documentInfo.PagesSizes),
                MarginBottom = documentInfo.MarginBottom,
                MarginTop = documentInfo.MarginTop,
                MarginLeft = documentInfo.MarginLeft,
                MarginRight = documentInfo.MarginRight
            };
        }

        /// <summary>
        /// Builds one SizeF per entry, casting width and height to float; an empty array gives an
        /// empty array.
        /// </summary>
        private SizeF[] ConvertSizes(SizeFEx[] sizeFEx)
        {
            var result = new SizeF[sizeFEx.Length];
            for (int i = 0; i < sizeFEx.Length; i++)
            {
                result[i] = new SizeF((float)sizeFEx[i].Width,(float)sizeFEx[i].Height);
            }

            return result;
        }

        /// <summary>
        /// Keeps each source key and stamps the page with this document's id and its page number.
        /// The page's XAML bytes are wrapped in a MemoryStream and passed to
        /// Packaging.CreatePackage.
        /// </summary>
        private Dictionary<int, PageInfo> ConvertToPages(SerializeableDictionary<int, PageInfoEx> dictionary)
        {
            var result = new Dictionary<int, PageInfo>();
            string documentid = DocumentId;
            foreach (var pageExKey in dictionary.Keys)
            {
                result[pageExKey] = new PageInfo
                {
                    DocumentId = documentid,
                    PageNumber = dictionary[pageExKey].PageNumber,
                    CompresedXamlPage = Packaging.CreatePackage(new MemoryStream(dictionary[pageExKey].XamlPage))
                };
            }

            return result;
        }
    }
}
