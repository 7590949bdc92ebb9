/*
 * Builds the request objects sent to the report service, with one static factory per operation and
 * no shared state, so calls can come in any order. Most factories stamp a fresh RequestID from
 * Guid.NewGuid() and pass through the caller's optional session id. The parameter-carrying
 * requests flatten model report parameters into service parameters, and single-valued parameters
 * become one-element arrays. The debug helpers give an empty debug block list, insert a timer
 * entry at its front, and join the blocks into one newline-separated string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using GarteTo.ReportingServices.Viewer.WinRT.ReportService;
using GarteTo.WinRT.Framework.PerformanceMeasurement;

namespace GarteTo.ReportingServices.Viewer.WinRT.Communications.Helpers
{
    /// <summary>
    /// Holds no fields. Each method builds and returns a new object, or reads or changes only the
    /// object passed to it.
    /// </summary>
    [Guid("9D6704E3-3260-44D7-82CC-91C9D2BE2BAD")]
    internal static class ComposeRequestHelper
    {
        internal static AcquireBuiltReportRequest GetAcquireBuiltReportRequest(Guid? sessionId, String historyID, String docType)
        {
            return new AcquireBuiltReportRequest()
                {
                    RequestID = Guid.NewGuid(),
                    SessionID = sessionId,
                    HistoryID = historyID,
                    DocType = docType
                };
        }

        internal static SetParametersRequest GetSetParametersRequest(Guid? sessionId, String executionID, Model.ReportParameter[] reportParameters)
        {
            // A null array is rejected here, before the Select below would dereference it. The
            // exception message carries only the argument name.
            if (reportParameters == null) throw new NullReferenceException("reportParameters");

            // Each model parameter maps to one service parameter. Values is sent as given only
            // when MultiValue is true and Values has at least one entry; otherwise the single
            // Value is wrapped. For example, MultiValue false with Values {"a","b"} and Value "c"
            // sends {"c"}. MultiValue true with an empty Values and a null Value sends {null}.
            var setParametersRequest = new SetParametersRequest()
                {
                    ExecutionID = executionID,
                    RequestID = Guid.NewGuid(),
                    Parameters = reportParameters.Select(t => new ServiceReportParameter()
                                                                  {
                                                                      Name = t.Name,
                                                                      Values = t.Values == null || t.Values.Length == 0 || t.MultiValue == false
                                                                                                       ? new string[1] {t.Value}
                                                                                                       : t.Values
                                                                  }).ToArray(),
                    SessionID = sessionId
                };

            return setParametersRequest;
        }

        /// <summary>
        /// Uses the same parameter mapping as GetSetParametersRequest and adds the data source
        /// prompts, copied field by field including UseDefaultDataSource.
        /// </summary>
        internal static SetExecutionInformationRequest GetSetExecutionInformationRequest(Guid? sessionId, String executionID,
                                                                                         GarteTo.WinRT.Viewer.Model.ReportParameter[] reportParameters,
                                                                                         GarteTo.WinRT.Viewer.Model.ReportDataSource[] reportDataSources)
        {
            if (reportParameters == null) throw new NullReferenceException("reportParameters");

            // Parameters follow the same rule as in GetSetParametersRequest: the Values array is
            // sent only for a multi-value parameter with values, else a one-element array holding
            // Value.
            var setExecutionInformationRequest = new SetExecutionInformationRequest
                {
                    DataSourcePrompts = reportDataSources.Select(t => new ReportDataSource()
                        {
                            DataSourceID = t.DataSourceID,
                            Name = t.Name,
                            Prompt = t.Prompt,
                            UseDefaultDataSource = t.UseDefaultDataSource
                        }).ToArray(),
                    ExecutionID = executionID,
                    Parameters = reportParameters.Select(t => new ServiceReportParameter()
                        {
                            Name = t.Name,
                            Values = t.Values == null || t.Values.Length == 0 || t.MultiValue == false
                                                             ? new string[1] {t.Value}
                                                             : t.Values
                        }).ToArray(),
                    RequestID = Guid.NewGuid(),
                    SessionID = sessionId
                };

            return setExecutionInformationRequest;
        }

        /// <summary>
        /// The page range is passed exactly as given. Nothing here orders or bounds-checks
        /// startPage against endPage.
        /// </summary>
        internal static GetDocumentThumbnailsRequest GetGetThumbnailsRequest(Guid? sessionId, String documentId, Int32 startPage, Int32 endPage)
        {
            return new GetDocumentThumbnailsRequest
                {
                    DocumentID = documentId,
                    EndPage = endPage,
                    RequestID = Guid.NewGuid(),
                    SessionID = sessionId,
                    StartPage = startPage
                };
        }

        internal static GetDocumentInfoRequest GetGetDocumentInfoRequst(Guid? sessionId, String documentId)
        {
            return new GetDocumentInfoRequest
                {
                    DocumentID = documentId,
                    RequestID = Guid.NewGuid(),
                    SessionID = sessionId
                };
        }

        /// <summary>
        /// The place size is narrowed from double to float for the service's SizeF, so widths and
        /// heights lose precision beyond float's range.
        /// </summary>
        internal static GetDocumentPageXamlRequest GetDocumentPageXamlRequest(Guid? sessionId, string documentId, int pageNumber, int magnification, GarteTo.WinRT.Viewer.Model.Size<double> plaseSize)
        {
            return new GetDocumentPageXamlRequest
                {
                    DocumentID = documentId,
                    PageNumber = pageNumber,
                    Magnification = magnification,
                    ViewerPlaceSize = new SizeF() {width = (float)plaseSize.Width, height = (float)plaseSize.Height},
                    RequestID = Guid.NewGuid(),
                    SessionID = sessionId
                };
        }

        /// <summary>
        /// sessionId is ignored and no RequestID is set. The call only supplies an empty, non-null
        /// DebugInfoBlock list, which SetDebugData needs before it will insert anything.
        /// </summary>
        internal static ServiceType GetDebugRequest(Guid? sessionId)
        {
            return new ServiceType
                   {
                       DebugInfoBlock = new List<DebugBlockBase>()
                   };
        }

        /// <summary>
        /// Formats the elapsed timer value through TimerWatcher under the service's communication
        /// group name, passing an empty string as the last argument.
        /// </summary>
        internal static String GetDebugTimerString(Int64 timer, String measurer)
        {
            return new TimerWatcher(timer).GetMeasureString(measurer, ServiceType.CommunicationGroupName, String.Empty);
        }

        internal static String GetDebugString(ServiceType returnValue)
        {
            // A null or empty list yields String.Empty. This guard also keeps the seedless
            // Aggregate from throwing on an empty sequence. Otherwise each block's ToString is
            // joined with newlines, so three blocks give "b1\nb2\nb3" with the platform newline.
            return returnValue.DebugInfoBlock != null && returnValue.DebugInfoBlock.Count != 0
                       ? returnValue.DebugInfoBlock.Select(t => t.ToString()).ToArray()
                                    .Aggregate((t1, t2) => t1 + Environment.NewLine + t2)
                       : String.Empty;
        }

        /// <summary>
        /// When the list is null, nothing happens and the timer value is dropped.
        /// </summary>
        internal static void SetDebugData(ServiceType returnValue, Int64 timer)
        {
            if (returnValue.DebugInfoBlock != null)
            {
                // Inserting at index 0 puts the timer entry ahead of any blocks already present.
                // The value is formatted with the invariant culture, so 1234567 becomes "1234567"
                // with no group separators.
                returnValue.DebugInfoBlock.Insert(0, new TimerDebugInfoData
                    {
                        Key = TimerWatcher.RollbackKeyword,
                        Value = timer.ToString(CultureInfo.InvariantCulture),
                        Owner = new AdditionalDebugInfo {Name = String.Empty}
                    });
            }
        }

        /// <summary>
        /// FromBegining is true exactly when an end page index is supplied. ClientSessionID gets
        /// its own new Guid on each call, separate from RequestID, and SearchType is always
        /// Reporting.
        /// </summary>
        internal static SearchRequest GetSearchRequest(Guid? sessionId, String documentId, String searchText, Model.SearchDirectionEnum searchDirection, Int32? endPageIndex)
        {
            return new SearchRequest
                {
                    RequestID = Guid.NewGuid(),
                    DocumentID = documentId,
                    EndPageNumber = endPageIndex,
                    FromBegining = endPageIndex.HasValue,
                    Text = searchText,
                    SearchDirection = ToServiceType(searchDirection),
                    SessionID = sessionId,
                    ClientSessionID = Guid.NewGuid(),
                    SearchType = SearchTypeEnum.Reporting
                };
        }

        private static SearchDirectionEnum ToServiceType(Model.SearchDirectionEnum searchDirection)
        {
            // Any value other than Forward maps to Backward, so this conversion never throws,
            // unlike the enum switches in the model converter.
            return searchDirection == Model.SearchDirectionEnum.Forward ? SearchDirectionEnum.Forward : SearchDirectionEnum.Backward;
        }

        public static ReportExecutionInfoRequest GetReportExecutionInfoRequest(Guid? sessionId)
        {
            return new ReportExecutionInfoRequest
            {
                RequestID = Guid.NewGuid(),
                SessionID = sessionId
            };
        }

        public static GetCatalogItemsRequest GetGetCatalogItemsRequest(Guid? sessionId, string path)
        {
            // Only null is rejected; an empty path is passed through to the request.
            if (path == null) throw new NullReferenceException("path");

            return new GetCatalogItemsRequest
            {
                RequestID = Guid.NewGuid(),
                SessionID = sessionId,
                Path = path
            };
        }

        public static AcquireExecutionSessionRequest GetAcquireExecutionSessionRequest(Guid? sessionId, String executionID)
        {
            // Only null is rejected; an empty execution id still produces a request.
            if (executionID == null) throw new NullReferenceException("executionID");

            return new AcquireExecutionSessionRequest
                {
                    RequestID = Guid.NewGuid(),
                    SessionID = sessionId,
                    ExecutionID = executionID
                };
        }
    }
}
