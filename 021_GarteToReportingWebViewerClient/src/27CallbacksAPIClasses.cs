/*
 * Declares the callback signatures the web viewer client uses to pass loaded report parameters,
 * page sizes, page content, document map, thumbnails, search results, highlights, navigation and
 * errors back to its host. It also declares enums for error kinds and document status.
 */
using GarteTo.Reporting.WebViewer.Model;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Client
{
    public delegate void ReportParametersLoadedCallback(List<ParameterModel> parameters);

    public delegate void DocumentInfoLoadedCallback(List<ElementSizeModel> pages);

    public delegate void PageInfoLoadedCallback(int pageNumber, string pageContent);

    public delegate void DocumentMapInfoCallback(string documentTree);

    public delegate void ThumbnailsInfoLoadedCallback(List<string> thumbnailsLink);

    /// <summary>
    /// Carries only whether the search matched anything, not where the match is.
    /// </summary>
    public delegate void SearchCompletedCallback(bool textFound);

    public delegate void HighlightElementCallback(int pageIndex, int x, int y, int width, int height, string uid);

    public delegate void PrintCallback();

    public delegate void DocumentMapElementClickCallback(string bookmarkName);

    public delegate void ErrorCallback(ErrorModel errorModel);

    /// <summary>
    /// Values start at 1, so the default value 0 names none of these members.
    /// </summary>
    public enum ErrorType
    {
        ClientError = 1,
        ServerError = 2,
        CommunicationError = 3,
    }

    public enum DocumentStatus
    {
        Loading = 1,
        Loaded = 2,
        Error = 3,
    }

    public delegate void PageCallback(int pageNumber);

    public delegate void HyperlinkCallback(string hyperlink);
}
