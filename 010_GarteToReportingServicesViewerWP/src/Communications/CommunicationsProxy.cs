/*
 * Defines an abstract asynchronous gateway that the viewer uses to reach the report service. Each
 * operation takes its request data and a callback, returns nothing, and delivers its result
 * through that callback, most often with an Exception argument beside it. Subclasses implement
 * every operation. The base class holds only the ExecutionChanged event and the protected helper
 * that raises it, so a subclass calls OnExecutionChanged whenever it wants listeners to learn of a
 * new execution ID.
 */
using System;
using System.Collections.Generic;
using GarteTo.ReportingServices.Viewer.Core;
using System.Collections.ObjectModel;

namespace GarteTo.ReportingServices.Viewer.WPF.Communications
{
    public abstract class CommunicationsProxy
    {
        /// <summary>
        /// Listeners get the old and new execution IDs in ExecutinChangedEventArgs; nothing in this
        /// class raises it except OnExecutionChanged.
        /// </summary>
        public event EventHandler<ExecutinChangedEventArgs> ExecutionChanged;

        /// <summary>
        /// Virtual so a subclass can add work around raising the event; an override that skips the
        /// base call stops notifying listeners.
        /// </summary>
        protected virtual void OnExecutionChanged(ExecutinChangedEventArgs e)
        {
            // With no subscribers the event field is null, and this check skips the invocation
            // instead of throwing.
            if (ExecutionChanged != null)
                ExecutionChanged(this, e);
        }

        #region RV_WebService methods

        /// <summary>
        /// The callback here takes only an ExportResult, without the separate Exception argument
        /// that most other methods pass.
        /// </summary>
        public abstract void ExportToStreamAsync(RequestCommonInfo requestCommonInfo, string format, Action<ExportResult> callBack);
        public abstract void GetDocumentInfoAsync(RequestCommonInfo requestCommonInfo, Action<DocumentInfo, Exception> callBack);
        public abstract void GetDrillThroughInfoAsync(RequestCommonInfo requestCommonInfo, string drillThoughId, Action<DrillThroughInfo, Exception> callBack);
        public abstract void ListExportsFormatsAsync(Action<ObservableCollection<ExportsEnum>, Exception> callBack);
        public abstract void GetCustomExportFiltersAsync(ThumbnailSize thumbnailSize, List<ICustomFilterInfo> customFilters, Action<ObservableCollection<ExportFilter>, Exception> callBack);
        public abstract void LoadReportAsync(string report, string historyID, string userLanguage, List<WPF.Parameter> parameters, Action<ReportExecutionInfo, Exception> callBack);
        public abstract void LogonUserAsync(string userName, string password, string authority, Action<Exception> callBack);
        public abstract void LogoffAsync(Action<Exception> callBack);
        public abstract void RenderWithCultureInfoAsync(RequestCommonInfo requestCommonInfo, Action<Exception> callBack);
        public abstract void SetDataSourcesCredentialsAsync(RequestCommonInfo requestCommonInfo, ObservableCollection<ReportDataSourceCredential> credentials, Action<ReportExecutionInfo, Exception> callBack);
        public abstract void SetParametersAsync(RequestCommonInfo requestCommonInfo, Action<ReportExecutionInfo, Exception> callBack);
        public abstract void GetPageInfoAsync(RequestCommonInfo requestCommonInfo, int pageNumber, Action<PageInfo, Exception> callBack);
        public abstract void FindAsync(RequestCommonInfo requestCommonInfo, FindOptions options, Action<ExtendedSearchResult, Exception> callBack);
        /// <summary>
        /// The callback reports the page number as an int together with any Exception.
        /// </summary>
        public abstract void ToggleItemPageNumberAsync(RequestCommonInfo requestCommonInfo, string toggleItem, Action<int, Exception> callBack);
        public abstract void ToggleItemAsync(RequestCommonInfo requestCommonInfo, string toggleParams, List<string> toggles, Action<Exception> callBack);
        public abstract void SortAsync(RequestCommonInfo requestCommonInfo, string elementID, SortDirectionEnum sortDirectionEnum, Action<Exception> callBack);
        public abstract void LoadDrillthroughTargetAsync(RequestCommonInfo requestCommonInfo, string drillThroughId, Action<ReportExecutionInfo, Exception> callBack);

        #endregion

        /// <summary>
        /// As with export, this callback receives only the ThumbnailInfo result and no Exception.
        /// </summary>
        public abstract void GetPageThumbnailAsync(RequestCommonInfo requestCommonInfo, int pageNumber, Action<ThumbnailInfo> callBack);

        /// <summary>
        /// The callback receives only the resource bytes and no Exception.
        /// </summary>
        public abstract void GetResourceAsync(string documentID, string resourceID, Action<byte[]> callBack);

        public abstract void GetPrintableImageSetAsync(RequestCommonInfo requestCommonInfo, PrintSettings settings, Action<byte[], Exception> callBack);
    }
}
