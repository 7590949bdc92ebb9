/*
 * Adapts a local service processor to the viewer's asynchronous CommunicationsProxy contract. Each
 * public Async method queues work on the .NET thread pool and calls a protected virtual
 * synchronous step that forwards to the processor. It then reports the outcome through the
 * caller's callback on that pool thread. Most operations tied to a server-side execution first try
 * the call keyed by requestCommonInfo.ExecutionID. When the SOAP fault says that execution is gone
 * or out of cache, they repeat the work through a FullRequest variant that rebuilds it from report
 * name, history, credentials, parameters and culture, then raise the base class's
 * execution-changed event with the old and new IDs. The processor's InfoKeep cache, looked up by
 * execution ID, feeds the cached-path calls and also serves document resources directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.Services.Protocols;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.Core.Utils;
using GarteTo.ReportingServices.Viewer.WPF.Model;

namespace GarteTo.ReportingServices.Viewer.WPF.Communications
{
    /// <summary>
    /// Most callbacks receive either a result or an exception, with the other argument null or
    /// default, and failures are delivered through the callback instead of escaping the work item.
    /// Subclasses can override any protected virtual step to change one operation while keeping the
    /// threading and retry logic of its Async wrapper.
    /// </summary>
    public class LocalCommunicationsProxy : CommunicationsProxy
    {
        /// <summary>
        /// Define target client for generating XAML
        /// </summary>
        private const string XamlTargetName = "WPF";

        /// <summary>
        /// Created once in the constructor and used by every operation. Its InfoKeep member holds
        /// the execution and document caches that the cached-path steps and GetResourceAsync read.
        /// </summary>
        private LocalServiceProcessor _serviceProcessor;        

        /// <summary>
        /// Provide ServiceProcessor
        /// </summary>
        protected ServiceProcessor ServiceProcessor
        {
            // Exposes the same processor instance under its base type, so overriding subclasses
            // can reach it without depending on the local subtype.
            get { return _serviceProcessor; }
        }

        /// <summary>
        /// Logger service
        /// </summary>
        private ILogger _logger;

        /// <summary>
        /// Initializes a new instance of class
        /// </summary>
        /// <param name="logger">An ILogger to log messages</param>
        /// <param name="settingsProvider"> Settings by viewer of report server</param>
        /// <param name="reportViewer">Report viewer instance</param>
        public LocalCommunicationsProxy(ILogger logger, ISettingsProvider settingsProvider, ReportViewer reportViewer)            
        {
            // Kept for the thumbnail and printable-image wrappers, which log failures here in
            // addition to, or instead of, reporting them.
            _logger = logger;
            // The trial-licence flag is read statically from the ReportViewer type when the
            // processor is created.
            _serviceProcessor = new LocalServiceProcessor(ReportViewer.IsTrialLicence);
            // Service URL, credentials, timeout and thumbnail size are copied into the processor's
            // settings once, here. Assigning new values to the provider's properties later does
            // not update this processor.
            _serviceProcessor.ConnectionSettings.SerivceUrl = settingsProvider.ServiceUrl;
            _serviceProcessor.ConnectionSettings.Credentials = settingsProvider.Credentials;
            _serviceProcessor.ConnectionSettings.Timeout = settingsProvider.Timeout;
            _serviceProcessor.ThumbnailSize = settingsProvider.ThumbnailSize;
        }

        /// <summary>
        /// Export report to stream async
        /// </summary>
        /// <param name="requestCommonInfo"></param>
        /// <param name="format">Format of exported stream</param>
        /// <param name="callBack">Result callback</param>        
        public override void ExportToStreamAsync(RequestCommonInfo requestCommonInfo, string format, Action<ExportResult> callBack)
        {

            // Unlike the other Async methods, the callback is invoked after the try block rather
            // than inside it, so it is called exactly once per request. There is no full-request
            // retry for export, so an expired execution reaches the caller as the exception inside
            // ExportResult.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        Exception exeption = null;
                        byte[] data = null;
                        string fileName = null;
                        string mimeType = null;
                        try
                        {
                            // data is assigned only when ExportToStream returns, so on failure it
                            // stays null in the ExportResult. fileName and mimeType travel as ref
                            // arguments so they can be packed next to the bytes.
                            data = ExportToStream(requestCommonInfo, format, ref fileName, ref mimeType);
                        }
                        catch (Exception ex)
                        {
                            exeption = ex;
                        }

                        // Runs outside the try, so an exception thrown by the callback itself is
                        // not caught by this work item.
                        callBack(new ExportResult(data, exeption, fileName, mimeType));
                    });
        }

        /// <summary>
        /// Export report to stream
        /// </summary>
        /// <param name="requestCommonInfo"></param>
        /// <param name="format">Format of exported stream</param>
        /// <returns></returns>
        /// <param name="fileName">File name with respect to export MIME type and export format</param>
        /// <param name="mimeType">MIME type of exported data</param>
        protected virtual byte[] ExportToStream(RequestCommonInfo requestCommonInfo, string format, ref string fileName, ref string mimeType)
        {
            ExportsEnum type;
            // The processor fills fileName and mimeType directly through the out arguments, which
            // here alias the caller's ref variables.
            MemoryStream result = _serviceProcessor.Export(requestCommonInfo.ExecutionID, requestCommonInfo.ReportName, format, out fileName, out type, out mimeType);
            // MemoryStream.ToArray copies the whole stream contents regardless of Position. A
            // stream left positioned at its end still yields every exported byte.
            return result.ToArray();
        }

        /// <summary>
        /// Get document info
        /// </summary>
        /// <param name="requestCommonInfo"></param>
        /// <param name="callBack"></param>
        public override void GetDocumentInfoAsync(RequestCommonInfo requestCommonInfo, Action<DocumentInfo, Exception> callBack)
        {

            // The inner try handles only SOAP faults. The outer try turns anything else into
            // callBack(null, exception), including a rethrown fault or a failure of the rebuild.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            try
                            {
                                // Because the callback runs inside both try blocks, an exception
                                // thrown by the callback itself is also caught. It is then
                                // reported by a second callback call with a null result, after
                                // going through the SOAP check if it is a SoapException.
                                callBack(GetDocumentInfo(requestCommonInfo), null);
                            }
                            catch (SoapException ex)
                            {
                                // Only a fault that SoapHelper classifies as execution-not-found
                                // leads to the rebuild. Any other SOAP fault is rethrown by the
                                // bare throw, keeping its original stack trace, and ends in the
                                // outer catch.
                                if (!SoapHelper.CheckExceptionIsExecutionNotFound(ex))
                                {
                                    throw;
                                }

                                // The document info returned here belongs to the newly created
                                // execution, whose ID has already been announced by the time the
                                // callback runs.
                                callBack(GetDocumentInfoFullRequest(requestCommonInfo), null);
                            }
                        }
                        catch (Exception exception)
                        {
                            callBack(null, exception);
                        }
                    });
        }

        /// <summary>
        /// Rebuilds the execution from the request's report name, history ID, language, data-source
        /// credentials, parameter values, parameter language and culture, with the XAML target
        /// fixed. The processor hands back the new execution ID through the out argument.
        /// </summary>
        protected virtual DocumentInfo GetDocumentInfoFullRequest(RequestCommonInfo requestCommonInfo)
        {
            string executionID; DocumentInfo result = _serviceProcessor.GetDocumentInfoFullRequest(new FullRequestParameters
                                                                                         {
                                                                                             ReportName = requestCommonInfo.ReportName,
                                                                                             HistoryId = requestCommonInfo.HistoryID,
                                                                                             UserLanguage = requestCommonInfo.UserLanguage,
                                                                                             DataSourceCredentials = requestCommonInfo.CredentialsArray,
                                                                                             ReportParameterValues = requestCommonInfo.ParametersArray,
                                                                                             ParametersLanguage = requestCommonInfo.ParametersLanguage,
                                                                                             Culture = requestCommonInfo.Culture,
                                                                                             XamlTargetClient = XamlTargetName
                                                                                         }, out executionID);
            // Listeners receive the stale ID from requestCommonInfo together with the new one, so
            // holders of the old ID can replace it before the next cached-path call. It is raised
            // before returning, so it precedes the callback.
            OnExecutionChanged(new ExecutinChangedEventArgs(requestCommonInfo.ExecutionID, executionID));

            return result;
        }

        protected virtual DocumentInfo GetDocumentInfo(RequestCommonInfo requestCommonInfo)
        {
            // The execution ID and the cached execution object for it are both forwarded.
            // InfoKeep.GetExecution can yield null, as GetResourceAsync's check shows, and that
            // value is passed on unchanged.
            return _serviceProcessor.GetDocumentInfo(requestCommonInfo.ExecutionID, requestCommonInfo.UserLanguage, _serviceProcessor.InfoKeep.GetExecution(requestCommonInfo.ExecutionID));
        }

        /// <summary>
        /// Get info about drill through
        /// </summary>
        /// <param name="requestCommonInfo"></param>
        /// <param name="drillThoughId">Drill through info</param>
        /// <param name="callBack">Callback, that invoke when operation is completed</param>
        public override void GetDrillThroughInfoAsync(RequestCommonInfo requestCommonInfo, string drillThoughId,
                                                  Action<DrillThroughInfo, Exception> callBack)
        {

            // No retry on a lost execution here. Any failure, SOAP or not, goes straight to
            // callBack(null, exception).
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            // The callback runs inside the try, so an exception it throws leads to
                            // a second call with a null result.
                            callBack(GetDrillThroughInfo(requestCommonInfo, drillThoughId), null);
                        }

                        catch (Exception exception)
                        {
                            callBack(null, exception);
                        }
                    });
        }

        protected virtual DrillThroughInfo GetDrillThroughInfo(RequestCommonInfo requestCommonInfo, string drillThoughId)
        {
            // When called from GetDrillThroughInfoAsync this runs on the pool thread that executes
            // the work item. The culture read is that thread's UI culture, not the one of the
            // thread that made the request.
            string currentUlCulture = Thread.CurrentThread.CurrentUICulture.Name;
            // The processor gets the full rebuild parameters and the current execution ID in one
            // call, plus the drill-through ID and UI culture name. This step raises no
            // execution-changed event.
            return _serviceProcessor.GetDrillThroughInfo(new FullRequestParameters
                                                             {
                                                                 ReportName = requestCommonInfo.ReportName,
                                                                 HistoryId = requestCommonInfo.HistoryID,
                                                                 UserLanguage = requestCommonInfo.UserLanguage,
                                                                 DataSourceCredentials = requestCommonInfo.CredentialsArray,
                                                                 ReportParameterValues = requestCommonInfo.ParametersArray,
                                                                 ParametersLanguage = requestCommonInfo.ParametersLanguage,
                                                                 Culture = requestCommonInfo.Culture,
                                                                 XamlTargetClient = XamlTargetName
                                                             }, requestCommonInfo.ExecutionID, drillThoughId, currentUlCulture);
        }

        /// <summary>
        /// Gets exports list
        /// </summary>
        /// <param name="callBack"></param>
        public override void ListExportsFormatsAsync(Action<ObservableCollection<ExportsEnum>, Exception> callBack)
        {

            // Export formats do not depend on an execution, so there is no retry path. Any failure
            // is reported as callBack(null, exception).
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            callBack(ListExportsFormats(), null);
                        }

                        catch (Exception exception)
                        {
                            callBack(null, exception);
                        }
                    });
        }

        protected virtual ObservableCollection<ExportsEnum> ListExportsFormats()
        {
            // Copying the processor's sequence into a new ObservableCollection gives each caller
            // its own list, created on the pool thread. An empty sequence yields an empty
            // collection, not null.
            return new ObservableCollection<ExportsEnum>(_serviceProcessor.ListExportsFormats());
        }

        /// <summary>
        /// Get list of custom export filters
        /// </summary>
        /// <param name="thumbnailSize">Thumbnail size for this filters</param>
        /// <param name="customFilters">Custom filters takes into account</param>
        /// <param name="callBack"></param>
        public override void GetCustomExportFiltersAsync(ThumbnailSize thumbnailSize, List<ICustomFilterInfo> customFilters,
                                                      Action<ObservableCollection<ExportFilter>, Exception> callBack)
        {

            // Thumbnail size and the filter list are forwarded unchanged. A failure reaches the
            // callback as the exception argument with a null collection.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            callBack(GetCustomExportFilters(thumbnailSize, customFilters), null);
                        }

                        catch (Exception exception)
                        {
                            callBack(null, exception);
                        }
                    });
        }

        protected virtual ObservableCollection<ExportFilter> GetCustomExportFilters(ThumbnailSize thumbnailSize, List<ICustomFilterInfo> customFilters)
        {
            // Wraps the processor's filter sequence in a new ObservableCollection, as
            // ListExportsFormats does for formats.
            return new ObservableCollection<ExportFilter>(_serviceProcessor.GetCustomExportFilters(thumbnailSize,
                                                                                                   customFilters));
        }

        /// <summary>
        /// Loads report without execution
        /// </summary>
        /// <param name="report"></param>
        /// <param name="historyID"></param>
        /// <param name="userLanguage"></param>
        /// <param name="parameters">List of user parameters</param>
        /// <param name="callBack"></param>       
        public override void LoadReportAsync(string report, string historyID, string userLanguage, List<Parameter> parameters, Action<ReportExecutionInfo, Exception> callBack)
        {

            // Loading raises no execution-changed event. The returned ReportExecutionInfo is what
            // tells the caller which execution to use next.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            callBack(LoadReport(report, historyID, userLanguage), null);
                        }
                        catch (Exception exception)
                        {
                            callBack(null, exception);
                        }
                    });
        }

        /// <summary>
        /// Forwards only the report path, history ID and language to the processor.
        /// </summary>
        protected virtual ReportExecutionInfo LoadReport(string report, string historyID, string userLanguage)
        {
            return _serviceProcessor.LoadReport(report, historyID, userLanguage);
        }

        /// <summary>
        /// Success is signalled by callBack(null) and failure by the exception. Nothing else comes
        /// back.
        /// </summary>
        public override void LogonUserAsync(string userName, string password, string authority, Action<Exception> callBack)
        {

            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            // The callback is invoked only after LogonUser returns. An exception
                            // from the callback itself would be caught and passed to a second
                            // callback call.
                            LogonUser(userName, password, authority);
                            callBack(null);
                        }
                        catch (Exception exception)
                        {
                            callBack(exception);
                        }
                    });
        }

        /// <summary>
        /// The user name, password and authority are handed to the processor as received.
        /// </summary>
        protected virtual void LogonUser(string userName, string password, string authority)
        {
            _serviceProcessor.LogonUser(userName, password, authority);
        }

        /// <summary>
        /// Same pattern as LogonUserAsync: callBack(null) on success, the exception on failure.
        /// </summary>
        public override void LogoffAsync(Action<Exception> callBack)
        {

            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            Logoff();
                            callBack(null);
                        }
                        catch (Exception exception)
                        {
                            callBack(exception);
                        }
                    });
        }

        /// <summary>
        /// Delegates to the processor with no arguments, so it acts on whatever logon state the
        /// processor holds.
        /// </summary>
        protected virtual void Logoff()
        {
            _serviceProcessor.Logoff();
        }

        /// <summary>
        /// Set user culture for changing date and currency formatting
        /// </summary>
        /// <param name="requestCommonInfo"></param>
        /// <param name="callBack"></param>
        public override void RenderWithCultureInfoAsync(RequestCommonInfo requestCommonInfo, Action<Exception> callBack)
        {

            // Uses the same two-level retry as GetDocumentInfoAsync, but there is no result to
            // return.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            try
                            {
                                RenderWithCultureInfo(requestCommonInfo);
                            }
                            catch (SoapException ex)
                            {
                                if (!SoapHelper.CheckExceptionIsExecutionNotFound(ex))
                                {
                                    throw;
                                }
                                RenderWithCultureInfoFullRequest(requestCommonInfo);
                            }
                            // Reached after either the cached render or the rebuild finishes. A
                            // rebuilt execution has therefore already been announced before the
                            // caller is told of success.
                            callBack(null);
                        }
                        catch (Exception exception)
                        {
                            callBack(exception);
                        }
                    });
        }

        protected virtual void RenderWithCultureInfoFullRequest(RequestCommonInfo requestCommonInfo)
        {
            // Here the processor returns the new execution ID directly instead of through an out
            // argument. The parameters object carries culture but no DPI values.
            string executionID = _serviceProcessor.RenderWithCultureInfoFullRequest(new FullRequestParameters
                                                                                       {
                                                                                           ReportName = requestCommonInfo.ReportName,
                                                                                           HistoryId = requestCommonInfo.HistoryID,
                                                                                           UserLanguage = requestCommonInfo.UserLanguage,
                                                                                           DataSourceCredentials = requestCommonInfo.CredentialsArray,
                                                                                           ReportParameterValues = requestCommonInfo.ParametersArray,
                                                                                           ParametersLanguage = requestCommonInfo.ParametersLanguage,
                                                                                           Culture = requestCommonInfo.Culture,
                                                                                           XamlTargetClient = XamlTargetName
                                                                                       });
            OnExecutionChanged(new ExecutinChangedEventArgs(requestCommonInfo.ExecutionID, executionID));

        }

        /// <summary>
        /// The cached path forwards culture, language, XAML target and the request's X and Y DPI,
        /// together with the cached execution object.
        /// </summary>
        protected virtual void RenderWithCultureInfo(RequestCommonInfo requestCommonInfo)
        {
            string executionID = requestCommonInfo.ExecutionID;
            // May be null when InfoKeep has no entry for this ID. It is forwarded as is.
            ExecutionCacheObject existingExecution = _serviceProcessor.InfoKeep.GetExecution(requestCommonInfo.ExecutionID);
            _serviceProcessor.RenderWithCultureInfo(executionID, requestCommonInfo.Culture, requestCommonInfo.UserLanguage, XamlTargetName, requestCommonInfo.XDpi, requestCommonInfo.YDpi, existingExecution);
        }

        /// <summary>
        /// Set credentials of data sources
        /// </summary>
        /// <param name="requestCommonInfo"></param>
        /// <param name="collection"> </param>
        /// <param name="callBack">Callback method to call after completion</param>
        public override void SetDataSourcesCredentialsAsync(RequestCommonInfo requestCommonInfo, ObservableCollection<ReportDataSourceCredential> collection, Action<ReportExecutionInfo, Exception> callBack)
        {

            // Same retry shape as GetDocumentInfoAsync, with the credential collection converted
            // once up front.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            // A null collection gives a null array. The array is built before the
                            // first attempt, so the cached call and the rebuild get the same
                            // credentials.
                            ReportDataSourceCredential[] credentials = null;
                            if (collection != null)
                            {
                                credentials = collection.ToArray();
                            }

                            try
                            {
                                callBack(SetDataSourcesCredentials(requestCommonInfo, credentials), null);
                            }
                            catch (SoapException ex)
                            {
                                if (!SoapHelper.CheckExceptionIsExecutionNotFound(ex))
                                {
                                    throw;
                                }
                                // The rebuild runs only for an execution-not-found fault. Its
                                // result, carrying the new execution ID, goes to the callback.
                                callBack(SetDataSourcesCredentialsFullRequest(requestCommonInfo, credentials), null);
                            }
                        }

                        catch (Exception exception)
                        {
                            callBack(null, exception);
                        }
                    });
        }

        /// <summary>
        /// Unlike the other rebuilds, this one passes only report name, history ID and the
        /// credentials, not a FullRequestParameters object. The new execution ID arrives on the
        /// returned info.
        /// </summary>
        protected virtual ReportExecutionInfo SetDataSourcesCredentialsFullRequest(RequestCommonInfo requestCommonInfo, ReportDataSourceCredential[] credentials)
        {
            ReportExecutionInfo result = _serviceProcessor.SetDataSourcesCredentialsFullRequest(requestCommonInfo.ReportName, requestCommonInfo.HistoryID, credentials);
            // If the processor returned null, reading ExecutionID would throw. The outer catch in
            // the Async wrapper would then report that exception instead of a result.
            OnExecutionChanged(new ExecutinChangedEventArgs(requestCommonInfo.ExecutionID, result.ExecutionID));
            return result;

        }

        protected virtual ReportExecutionInfo SetDataSourcesCredentials(RequestCommonInfo requestCommonInfo, ReportDataSourceCredential[] credentials)
        {
            // Applies the credentials to the existing execution identified by
            // requestCommonInfo.ExecutionID.
            return _serviceProcessor.SetDataSourcesCredentials(requestCommonInfo.ExecutionID, credentials);
        }

        /// <summary>
        /// Set values for report parameters
        /// </summary>
        /// <param name="requestCommonInfo"></param>
        /// <param name="callBack">Callback method to call after completion</param>
        public override void SetParametersAsync(RequestCommonInfo requestCommonInfo, Action<ReportExecutionInfo, Exception> callBack)
        {

            // Same retry as the others, written with the test the other way round:
            // execution-not-found rebuilds, and anything else is rethrown.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            try
                            {
                                callBack(SetParameters(requestCommonInfo), null);
                            }
                            catch (SoapException ex)
                            {
                                if (SoapHelper.CheckExceptionIsExecutionNotFound(ex))
                                {
                                    callBack(SetParametersFullRequest(requestCommonInfo), null);
                                }
                                else
                                {
                                    throw;
                                }
                            }
                        }

                        catch (Exception exception)
                        {
                            callBack(null, exception);
                        }
                    });
        }

        protected virtual ReportExecutionInfo SetParametersFullRequest(RequestCommonInfo requestCommonInfo)
        {
            // Parameter values come from ParametersArray, and the execution is rebuilt with them.
            // The returned info carries the new execution ID that is announced below.
            ReportExecutionInfo result = _serviceProcessor.SetParametersFullRequest(new FullRequestParameters
                                                                                        {
                                                                                            ReportName = requestCommonInfo.ReportName,
                                                                                            HistoryId = requestCommonInfo.HistoryID,
                                                                                            UserLanguage = requestCommonInfo.UserLanguage,
                                                                                            DataSourceCredentials = requestCommonInfo.CredentialsArray,
                                                                                            ReportParameterValues = requestCommonInfo.ParametersArray,
                                                                                            ParametersLanguage = requestCommonInfo.ParametersLanguage,
                                                                                            XamlTargetClient = XamlTargetName
                                                                                        });
            OnExecutionChanged(new ExecutinChangedEventArgs(requestCommonInfo.ExecutionID, result.ExecutionID));
            return result;
        }

        protected virtual ReportExecutionInfo SetParameters(RequestCommonInfo requestCommonInfo)
        {
            // The cached path sends requestCommonInfo.Parameters converted with ToArray, while the
            // rebuild uses ParametersArray. A null Parameters throws before any service call, and
            // since that is not a SoapException, no rebuild is attempted.
            return _serviceProcessor.SetParameters(requestCommonInfo.ExecutionID, requestCommonInfo.UserLanguage, requestCommonInfo.Parameters.ToArray(), requestCommonInfo.ParametersLanguage);
        }

        /// <summary>
        /// Get intended page
        /// </summary>
        /// <param name="requestCommonInfo"></param>
        /// <param name="pageNumber">Page number</param>
        public override void GetPageInfoAsync(RequestCommonInfo requestCommonInfo, int pageNumber,
                                           Action<PageInfo, Exception> callBack)
        {

            // The lost-execution test here differs from the execution-not-found check. The fault
            // is wrapped by SoapHelper, and only an ExecutionOutOfCacheException leads to the
            // rebuild.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            try
                            {
                                PageInfo result = GetPageInfo(requestCommonInfo, pageNumber);

                                callBack(result, null);
                            }
                            catch (SoapException ex)
                            {
                                // The wrapper can return null for faults it does not map. Both a
                                // null and any other wrapped type end in the bare throw, which
                                // rethrows the original SoapException rather than the wrapped one.
                                Exception exception = SoapHelper.WrapKnownSoapException(ex);
                                if (exception == null || !(exception is ExecutionOutOfCacheException))
                                {
                                    throw;
                                }
                                // The same page number is requested from the rebuilt execution.
                                // For page 3 of an expired execution, the new execution is created
                                // and its page 3 is returned.
                                var pageInfo = GetPageInfoFullRequest(requestCommonInfo, pageNumber);
                                callBack(pageInfo, null);
                            }
                        }
                        catch (Exception exception)
                        {
                            callBack(null, exception);
                        }
                    });
        }

        protected virtual PageInfo GetPageInfoFullRequest(RequestCommonInfo requestCommonInfo, int pageNumber)
        {
            // Rebuild parameters and the page number go in, and the new execution ID comes back
            // through the out argument.
            string executionID; PageInfo result = _serviceProcessor.GetPageInfoFullRequest(new FullRequestParameters
                                                                           {
                                                                               ReportName = requestCommonInfo.ReportName,
                                                                               HistoryId = requestCommonInfo.HistoryID,
                                                                               UserLanguage = requestCommonInfo.UserLanguage,
                                                                               DataSourceCredentials = requestCommonInfo.CredentialsArray,
                                                                               ReportParameterValues = requestCommonInfo.ParametersArray,
                                                                               ParametersLanguage = requestCommonInfo.ParametersLanguage,
                                                                               Culture = requestCommonInfo.Culture,
                                                                               XamlTargetClient = XamlTargetName
                                                                           }, pageNumber, out executionID);
            // DecompressXaml runs on both the cached and the rebuilt path, so callers get pages in
            // one form. It runs before the event, so a decompression failure leaves the new
            // execution unannounced and reaches the callback as an error.
            result.DecompressXaml();
            OnExecutionChanged(new ExecutinChangedEventArgs(requestCommonInfo.ExecutionID, executionID));

            return result;
        }

        protected virtual PageInfo GetPageInfo(RequestCommonInfo requestCommonInfo, int pageNumber)
        {
            // Fetches the page from the existing execution, passing the cached execution object
            // from InfoKeep alongside its ID.
            PageInfo result = _serviceProcessor.GetPageInfo(requestCommonInfo.ExecutionID, requestCommonInfo.UserLanguage, pageNumber, _serviceProcessor.InfoKeep.GetExecution(requestCommonInfo.ExecutionID));
            result.DecompressXaml();
            return result;
        }

        /// <summary>
        /// Find string in the report
        /// </summary>
        /// <param name="requestCommonInfo"></param>
        /// <param name="options">search options</param>
        /// <param name="callBack"></param>
        public override void FindAsync(RequestCommonInfo requestCommonInfo, FindOptions options,
                                    Action<ExtendedSearchResult, Exception> callBack)
        {
            // Uses the same out-of-cache test as GetPageInfoAsync. The search is repeated on a
            // rebuilt execution only for ExecutionOutOfCacheException.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            try
                            {
                                // options is the lambda's captured copy of the parameter and is
                                // passed by ref into both Find and FindFullRequest.
                                callBack(Find(requestCommonInfo, ref options), null);
                            }
                            catch (SoapException ex)
                            {
                                Exception exception = SoapHelper.WrapKnownSoapException(ex);
                                if (exception == null || !(exception is ExecutionOutOfCacheException))
                                {
                                    throw;
                                }

                                callBack(FindFullRequest(requestCommonInfo, ref options),null);
                            }
                        }
                        catch (Exception exception)
                        {
                            callBack(null, exception);
                        }
                    });
        }

        protected virtual ExtendedSearchResult FindFullRequest(RequestCommonInfo requestCommonInfo, ref FindOptions options)
        {
            // Searches a rebuilt execution, receiving the new execution ID through the out
            // argument. The raw SearchResult is then wrapped and the change is announced first.
            string executionID; SearchResult searchResults = _serviceProcessor.FindFullRequest(new FullRequestParameters
                                                                                   {
                                                                                       ReportName = requestCommonInfo.ReportName,
                                                                                       HistoryId = requestCommonInfo.HistoryID,
                                                                                       UserLanguage = requestCommonInfo.UserLanguage,
                                                                                       DataSourceCredentials = requestCommonInfo.CredentialsArray,
                                                                                       ReportParameterValues = requestCommonInfo.ParametersArray,
                                                                                       ParametersLanguage = requestCommonInfo.ParametersLanguage,
                                                                                       Culture = requestCommonInfo.Culture,
                                                                                       XamlTargetClient = XamlTargetName
                                                                                   }, options, out executionID);
            OnExecutionChanged(new ExecutinChangedEventArgs(requestCommonInfo.ExecutionID, executionID));
            return new ExtendedSearchResult(searchResults);
        }

        protected virtual ExtendedSearchResult Find(RequestCommonInfo requestCommonInfo,  ref FindOptions options)
        {
            // Wraps the processor's SearchResult for the existing execution in an
            // ExtendedSearchResult, so both paths return the same type.
            return new ExtendedSearchResult(_serviceProcessor.Find(requestCommonInfo.ExecutionID, requestCommonInfo.UserLanguage, options, _serviceProcessor.InfoKeep.GetExecution(requestCommonInfo.ExecutionID)));
        }

        /// <summary>
        /// Gets page number of report elements
        /// </summary>
        /// <param name="requestCommonInfo"></param>
        /// <param name="toggleItem">ToggleItem condition</param>
        public override void ToggleItemPageNumberAsync(RequestCommonInfo requestCommonInfo, string toggleItem,
                                                    Action<int, Exception> callBack)
        {

            // No retry on a lost execution. Any failure goes straight to the callback.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            callBack(ToggleItemPageNumber(requestCommonInfo, toggleItem), null);
                        }

                        catch (Exception exception)
                        {
                            // On failure the page number is 0, so callers must check the exception
                            // rather than treat 0 as a page.
                            callBack(0, exception);
                        }
                    });
        }

        protected virtual int ToggleItemPageNumber(RequestCommonInfo requestCommonInfo, string toggleItem)
        {
            // Looks up the page of the toggle item in the existing execution, passing the cached
            // execution object with its ID.
            return _serviceProcessor.ToggleItemPageNumber(requestCommonInfo.ExecutionID, requestCommonInfo.UserLanguage, toggleItem, _serviceProcessor.InfoKeep.GetExecution(requestCommonInfo.ExecutionID));
        }

        /// <summary>
        /// Toggle report item
        /// </summary>
        /// <param name="requestCommonInfo"></param>
        /// <param name="toggleParams">Toggle value</param>
        /// <param name="callBack">Invoked when operation is completed</param>
        public override void ToggleItemAsync(RequestCommonInfo requestCommonInfo, string toggleParams, List<string> toggles, Action<Exception> callBack)
        {

            // The cached call applies the single toggleParams string to the current execution. The
            // rebuild instead passes the whole toggles list, not toggleParams.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            try
                            {
                                // The bool returned by ToggleItem or ToggleItemFullRequest is not
                                // forwarded. The callback only learns success or failure.
                                ToggleItem(requestCommonInfo, toggleParams);
                            }
                            catch (SoapException ex)
                            {
                                if (!SoapHelper.CheckExceptionIsExecutionNotFound(ex))
                                {
                                    throw;
                                }
                                ToggleItemFullRequest(requestCommonInfo, toggles);
                            }
                            callBack(null);
                        }

                        catch (Exception exception)
                        {
                            callBack(exception);
                        }
                    });
        }

        protected virtual bool ToggleItemFullRequest(RequestCommonInfo requestCommonInfo, List<string> toggleParamsList)
        {
            // Sends the rebuild parameters together with the list of toggles, and the new
            // execution ID comes back through the out argument.
            string executionId; bool result = _serviceProcessor.ToggleItemFullRequest(new FullRequestParameters
                                                                                  {
                                                                                      ReportName = requestCommonInfo.ReportName,
                                                                                      HistoryId = requestCommonInfo.HistoryID,
                                                                                      UserLanguage = requestCommonInfo.UserLanguage,
                                                                                      DataSourceCredentials = requestCommonInfo.CredentialsArray,
                                                                                      ReportParameterValues = requestCommonInfo.ParametersArray,
                                                                                      ParametersLanguage = requestCommonInfo.ParametersLanguage,
                                                                                      Culture = requestCommonInfo.Culture,
                                                                                      XamlTargetClient = XamlTargetName
                                                                                  }, toggleParamsList, out executionId);
            OnExecutionChanged(new ExecutinChangedEventArgs(requestCommonInfo.ExecutionID, executionId));

            return result;
        }

        protected virtual bool ToggleItem(RequestCommonInfo requestCommonInfo, string toggleParams)
        {
            // Applies one toggle to the existing execution identified by
            // requestCommonInfo.ExecutionID.
            return _serviceProcessor.ToggleItem(requestCommonInfo.ExecutionID, toggleParams);
        }

        /// <summary>
        /// Sort data in intended group
        /// </summary>
        /// <param name="requestCommonInfo"></param>
        /// <param name="elementID">Element id to sort</param>
        /// <param name="sortDirection"></param>
        /// <param name="callBack">Invoked when operation is completed</param>
        public override void SortAsync(RequestCommonInfo requestCommonInfo, string elementID, SortDirectionEnum sortDirection, Action<Exception> callBack)
        {

            // No retry on a lost execution, and the int returned by Sort is not passed on. The
            // callback gets null on success or the exception.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            Sort(requestCommonInfo, elementID, sortDirection);
                            callBack(null);
                        }
                        catch (Exception exception)
                        {
                            callBack(exception);
                        }
                    });
        }

        protected virtual int Sort(RequestCommonInfo requestCommonInfo, string elementID, SortDirectionEnum sortDirection)
        {            
            // Sorts the element in the existing execution in the given direction.
            return _serviceProcessor.Sort(requestCommonInfo.ExecutionID, elementID, sortDirection);
        }

        /// <summary>
        /// Load drill through target
        /// </summary>
        public override void LoadDrillthroughTargetAsync(RequestCommonInfo requestCommonInfo, string drillThroughId,
                                                      Action<ReportExecutionInfo, Exception> callBack)
        {

            // Uses the out-of-cache test of GetPageInfoAsync. The drill-through is reloaded from a
            // rebuilt source execution only for ExecutionOutOfCacheException.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            try
                            {
                                callBack(LoadDrillthroughTarget(requestCommonInfo, drillThroughId), null);
                            }
                            catch (SoapException ex)
                            {
                                Exception exception = SoapHelper.WrapKnownSoapException(ex);
                                if (exception == null || !(exception is ExecutionOutOfCacheException))
                                {
                                    throw;
                                }

                                callBack(LoadDrillthroughTargetFullRequest(requestCommonInfo, drillThroughId), null);
                            }
                        }
                        catch (Exception exception)
                        {
                            callBack(null, exception);
                        }
                    });
        }

        protected virtual ReportExecutionInfo LoadDrillthroughTargetFullRequest(RequestCommonInfo requestCommonInfo, string drillThroughId)
        {
            // Rebuilds the source execution and loads the drill-through target in one processor
            // call.
            ReportExecutionInfo result = _serviceProcessor.LoadDrillthroughTargetFullRequest(new FullRequestParameters
                                                                                                 {
                                                                                                     ReportName = requestCommonInfo.ReportName,
                                                                                                     HistoryId = requestCommonInfo.HistoryID,
                                                                                                     UserLanguage = requestCommonInfo.UserLanguage,
                                                                                                     DataSourceCredentials = requestCommonInfo.CredentialsArray,
                                                                                                     ReportParameterValues = requestCommonInfo.ParametersArray,
                                                                                                     ParametersLanguage = requestCommonInfo.ParametersLanguage,
                                                                                                     Culture = requestCommonInfo.Culture,
                                                                                                     XamlTargetClient = XamlTargetName
                                                                                                 }, drillThroughId);
            // The announced new ID is taken from the returned info, as in
            // SetParametersFullRequest, so a null result would throw here and be reported by the
            // outer catch.
            OnExecutionChanged(new ExecutinChangedEventArgs(requestCommonInfo.ExecutionID, result.ExecutionID));

            return result;
        }

        /// <summary>
        /// The second argument receives the drill-through id from LoadDrillthroughTargetAsync.
        /// </summary>
        protected virtual ReportExecutionInfo LoadDrillthroughTarget(RequestCommonInfo requestCommonInfo, string drillThroughId)
        {
            // As in GetDrillThroughInfo, when reached from the Async wrapper this is the UI
            // culture of the pool thread running the work item.
            string currentUlCulture = Thread.CurrentThread.CurrentUICulture.Name;
            return _serviceProcessor.LoadDrillthroughTarget(requestCommonInfo.ExecutionID, drillThroughId,
                                                            currentUlCulture);
        }

        /// <summary>
        /// Gets page thumbnail information
        /// </summary>
        /// <param name="requestCommonInfo"></param>
        /// <param name="pageNumber">Page number</param>
        public override void GetPageThumbnailAsync(RequestCommonInfo requestCommonInfo, int pageNumber, Action<ThumbnailInfo> callBack)
        {

            // Failures are logged and the callback receives null. The exception itself is not
            // passed to the caller, whose callback has no error argument.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            callBack(GetPageThumbnail(requestCommonInfo, pageNumber));
                        }

                        catch (Exception exception)
                        {
                            _logger.WriteError("Thumbnail creating", exception);
                            callBack(null);
                        }
                    });
        }

        protected virtual ThumbnailInfo GetPageThumbnail(RequestCommonInfo requestCommonInfo, int pageNumber)
        {
            // Requests the thumbnail with the page number first and the execution ID third, plus
            // the cached execution object.
            return _serviceProcessor.GetPageThumbnail(pageNumber, requestCommonInfo.UserLanguage, requestCommonInfo.ExecutionID, _serviceProcessor.InfoKeep.GetExecution(requestCommonInfo.ExecutionID));
        }

        /// <summary>
        /// Runs synchronously on the calling thread and never contacts the service. It reads only
        /// the InfoKeep caches and calls back with null when anything is missing.
        /// </summary>
        public override void GetResourceAsync(string executionID, string resourceID, Action<byte[]> callBack)
        {
            // First step of the lookup chain: execution ID, then the execution's DocumentId, then
            // the resource ID within that document.
            ExecutionCacheObject executionsCache = _serviceProcessor.InfoKeep.GetExecution(executionID);
            if (executionsCache != null)
            {
                var document = _serviceProcessor.InfoKeep.GetDocument(executionsCache.DocumentId);
                // A missing document or an unknown resource ID falls through to callBack(null),
                // the same answer as an unknown execution.
                if (document != null && (document.Resources.ContainsKey(resourceID)))
                {
                    ExtensionLink.ResourceEx resource = document.Resources[resourceID];
                    callBack(resource.ResourceData);
                    // Returning here keeps the final callBack(null) from running after a resource
                    // was already delivered.
                    return;
                }
            }
            callBack(null);
        }

        public override void GetPrintableImageSetAsync(RequestCommonInfo requestCommonInfo, PrintSettings settings, Action<byte[], Exception> callBack)
        {
            // Uses the same out-of-cache test as GetPageInfoAsync. Failures are both logged and
            // passed to the callback.
            ThreadPool.QueueUserWorkItem(
                state =>
                    {
                        try
                        {
                            try
                            {
                                callBack(GetPrintableImageSet(requestCommonInfo, settings), null);
                            }
                            catch (SoapException ex)
                            {
                                Exception exception = SoapHelper.WrapKnownSoapException(ex);
                                if (exception == null || !(exception is ExecutionOutOfCacheException))
                                {
                                    throw;
                                }
                                callBack(GetPrintableImageSetFullRequest(requestCommonInfo, settings), null);
                            }
                        }

                        catch (Exception exception)
                        {
                            _logger.WriteError("GetPrintableImage", exception);
                            callBack(null, exception);
                        }
                    });
        }

        /// <summary>
        /// Private and not virtual, unlike the other steps, so subclasses cannot change this
        /// rebuild. The processor takes the request fields as separate arguments and returns the
        /// new execution ID through the out argument.
        /// </summary>
        private byte[] GetPrintableImageSetFullRequest(RequestCommonInfo requestCommonInfo, PrintSettings settings)
        {
            string executionID; byte[] result = _serviceProcessor.GetPrintableImageSetFullRequest(requestCommonInfo.ReportName, requestCommonInfo.HistoryID, requestCommonInfo.UserLanguage,
                out executionID, requestCommonInfo.CredentialsArray, requestCommonInfo.ParametersArray, requestCommonInfo.ParametersLanguage, requestCommonInfo.Culture, settings);
            // Announced before the image bytes are returned, so listeners switch IDs before the
            // callback runs.
            OnExecutionChanged(new ExecutinChangedEventArgs(requestCommonInfo.ExecutionID, executionID));

            return result;
        }

        protected virtual byte[] GetPrintableImageSet(RequestCommonInfo requestCommonInfo, PrintSettings settings)
        {
            // Builds the printable image set from the existing execution with the given print
            // settings.
            return _serviceProcessor.GetPrintableImageSet(requestCommonInfo.ExecutionID, settings);
        }
    }
}
