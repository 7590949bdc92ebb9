/*
 * Exposes a Reporting Services viewer transport that forwards each operation to one
 * ReportServiceAdapter, built once from a WCF binding and endpoint address. Every call goes
 * through that single adapter, so credentials set on it apply to the shared client rather than to
 * one request. Most methods await the adapter's task and return its result unchanged; some first
 * reshape arguments, such as converting enums and credentials to proxy types, unpacking
 * FullRequestParameters fields or supplying the current UI culture.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarteTo.ReportingServices.Viewer.WinRT.Communications.Direct;
using GarteTo.WinRT.Viewer.Model;
using GarteTo.ReportingServices.Viewer.WinRT.Communications.Helpers;
using GarteTo.ReportingServices.Viewer.WinRT.Model;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Globalization;

namespace GarteTo.ReportingServices.Viewer.WinRT.Communications
{
    class DirectReportingServicesTransport : IReportingServicesTransport
    {
        /// <summary>
        /// The only state; every method below calls into it, and it is assigned only in the
        /// constructor.
        /// </summary>
        private ReportServiceAdapter _client;

        public DirectReportingServicesTransport(Binding binding, EndpointAddress address)
        {
            _client = new ReportServiceAdapter(binding, address);
        }

        /// <summary>
        /// Credentials are set on the shared adapter rather than passed with each call.
        /// </summary>
        public void SetCredentials(string userName, string password)
        {
            _client.SetCredentials(userName, password);
        }

        public async Task<DocumentInfo> GetDocumentInfoAsync(string executionID, FullRequestParameters parameters)
        {
            // The culture comes from CultureInfo.CurrentUICulture.Name (for example "en-US")
            // rather than from the parameters argument, which is not read here.
            var task = _client.GetDocumentInfoAsync(executionID, CultureInfo.CurrentUICulture.Name);
            return await task;
        }

        public async Task<byte[]> GetImageAsync(string documentID, string resourceID)
        {
            var task = _client.GetImageStreamAsync(documentID, resourceID);
            return await task;
        }

        public async Task<PageInfo> GetPageInfoAsync(string executionID, int pageNumber, FullRequestParameters parameters)
        {
            var task = _client.GetPageInfoAsync(executionID, CultureInfo.CurrentUICulture.Name, pageNumber);
            return await task;
        }

        public async Task<ThumbnailInfo> GetPageThumbnailAsync(string executionID, int pageNumber, string userLanguage)
        {
            // The adapter takes the page number first and the execution ID second, and
            // userLanguage is not forwarded.
            var task = _client.GetPageThumbnail(pageNumber, executionID);
            return await task;
        }

        public async Task<ICollection<ExportFilter>> GetCustomExportFiltersAsync(Size<double> thumbnailSize)
        {
            return null;
        }

        public async Task<ReportExecutionInfo> LoadReportAsync(string reportName, string historyID, string userLanguage)
        {
            var task = _client.LoadReportAsync(reportName, historyID, userLanguage);
            return await task;
        }

        public async Task<ReportExecutionInfo> LoadDrillthroughTargetAsync(string executionID, string drillThroughID, FullRequestParameters parameters)
        {
            // Only the execution and drillthrough IDs reach the adapter; the parameters argument
            // is not read.
            var task = _client.LoadDrillthroughTargetAsync(executionID, drillThroughID);
            return await task;
        }

        public async Task<ReportExecutionInfo> SetParametersAsync(string executionID, FullRequestParameters parameters)
        {
            // The adapter receives the individual fields of parameters, so parameters must be
            // non-null.
            var task = _client.SetParametersAsync(executionID, parameters.UserLanguage, parameters.ReportParameterValues, parameters.ParametersLanguage);
            return await task;
        }

        public async Task<ReportExecutionInfo> SetDataSourcesCredentialsAsync(string executionID, FullRequestParameters parameters)
        {
            // DataSourceCredentials is converted to the adapter's proxy type before the call.
            var task = _client.SetDataSourcesCredentialsAsync(executionID, parameters.DataSourceCredentials.ToDirectProxyType());
            return await task;
        }

        public async Task<bool> ToggleItemAsync(string executionID, string toggleItemID)
        {
            var task = _client.ToggleItemAsync(executionID, toggleItemID);
            return await task;
        }

        public async Task SortAsync(string executionID, string elementID, SortDirectionEnum direction)
        {
            // The viewer's sort direction enum is converted to the adapter's proxy enum before the
            // call.
            var task = _client.SortAsync(executionID, elementID, direction.ToDirectProxyType());
            await task;
        }

        public async Task<string> RenderAsync(string executionID, FullRequestParameters parameters)
        {
            // Culture, user language and both DPI values are taken from parameters, and the
            // adapter's string result is returned as is.
            var task =_client.RenderAsync(executionID, parameters.Culture, parameters.UserLanguage, parameters.XDpi, parameters.YDpi);
            return await task;
        }

        public async Task<ICollection<ExportsEnum>> ListExportsFormatsAsync()
        {
            var task = _client.ListExportsFormatsAsync();
            return await task;
        }

        public async Task<ExportResult> ExportToStream(ReportExecutionInfo executionInfo, string format)
        {
            var task = _client.ExportToStream(executionInfo, format);
            return await task;
        }

        public async Task<SearchResult> FindAsync(ReportExecutionInfo executionInfo, string userLanguage, FindOptions options)
        {
            // Any exception from the adapter's task is rethrown here by the await, as in the other
            // forwarding methods.
            var task = _client.Find(executionInfo, userLanguage, options);
            return await task;
        }

        public async Task LogoffAsync()
        {
            await _client.LogoffAsync();
        }

        public async Task LogonUserAsync(string userName, string password, string authority)
        {
            var task = _client.LogonUserAsync(userName, password, authority);
            await task;
        }
    }
}
