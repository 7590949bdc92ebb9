using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.Server
{
    /// <summary>
    /// Report service that works against a remote report server, whose address and credentials
    /// stand in the GarteToServices configuration section under the service's type name.
    /// </summary>
    public class ReportServiceRemote : ReportService
    {
        #region Connection

        /// <summary>
        /// Reads the report server's settings of this service type from the configuration.
        /// </summary>
        protected override ReportingServicesConnectionSettings GetReportingServicesConnectionSettings()
        {
            // Looked up by the runtime type's full name, so a derived service needs its own
            // configuration entry.
            MsReportingServerConfigurationElement server = ServicesConfigurationManager.ServicesConfigurationSection
                .GetService(GetType().FullName).MsReportingServerConfigurationElement;
            ReportingServicesConnectionSettings settings = new ReportingServicesConnectionSettings();
            settings.SerivceUrl = server.Url;
            settings.Timeout = server.Timeout;
            // Missing or empty configured credentials fall back to the process's default
            // credentials.
            settings.Credentials = server.Credentials == null || server.Credentials.IsEmpty
                ? CredentialCache.DefaultCredentials
                : new NetworkCredential(server.Credentials.UserName, server.Credentials.Password, server.Credentials.Domain);
            return settings;
        }

        private ServiceConnection Connect(string executionID)
        {
            ReportingServicesConnectionSettings settings = GetReportingServicesConnectionSettings();
            return new ServiceConnection(settings.SerivceUrl, settings.Credentials, settings.Timeout, ParametersStorage, executionID);
        }

        private ReportExecutionInfo Load(ServiceConnection connection, string report, string historyID)
        {
            ReportExecutionInfo info = connection.LoadReport(report, historyID);
            // Cached under the new execution id together with the report and history it came from.
            // Every later call that passes an id looks this entry up.
            ReportCache.AddExecutionToCache(info.ExecutionID, new ExecutionCacheObject(info.ExecutionID, report, historyID));
            // Later calls on this connection act on the execution that was just loaded, which
            // LoadFull relies on. Connect(null) opened the connection without an execution.
            connection.AttachHeaderExecutionID(info.ExecutionID);
            return info;
        }

        /// <summary>
        /// Loads the report of a full request and gives it the request's credentials and parameters.
        /// </summary>
        private ReportExecutionInfo LoadFull(ServiceConnection connection, FullRequestParameters parameters)
        {
            ReportExecutionInfo info = Load(connection, parameters.ReportName, parameters.HistoryId);
            // Credentials are set before parameters, and empty arrays are skipped. The info
            // returned is from the last call that ran.
            if (parameters.DataSourceCredentials != null && parameters.DataSourceCredentials.Length > 0)
            {
                info = connection.SetExecutionCredentials(parameters.DataSourceCredentials);
            }
            if (parameters.ReportParameterValues != null && parameters.ReportParameterValues.Length > 0)
            {
                info = connection.SetExecutionParameters(parameters.ReportParameterValues, parameters.ParametersLanguage);
            }
            return info;
        }

        /// <summary>
        /// After a sort or a toggle the report server's pages change, so the document is rendered anew.
        /// </summary>
        private void DropDocument(string id)
        {
            // An id that is missing, or whose cache entry is of another type, leaves the cache
            // untouched.
            ExecutionCacheObject executionCacheObject = ReportCache.GetExecutionFromCache(id) as ExecutionCacheObject;
            if (executionCacheObject != null && executionCacheObject.DocumentId != null)
            {
                ReportCache.DeleteFromCache(executionCacheObject.DocumentId);
                executionCacheObject.DocumentId = null;
            }
        }

        #endregion

        #region Loading

        public override ReportExecutionInfo LoadReport(string report, string historyID, string userLanguage, out ExceptionDetailBase reportError)
        {
            reportError = null;
            try
            {
                using (ServiceConnection connection = Connect(null))
                {
                    return Load(connection, report, historyID);
                }
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::LoadReport", e);
                reportError = HandleError(e);
            }
            return null;
        }

        public override ReportExecutionInfo LoadDrillthroughTarget(string id, string DrillthroughID, string acceptLanuage, out ExceptionDetailBase reportError)
        {
            reportError = null;
            try
            {
                using (ServiceConnection connection = Connect(id))
                {
                    ReportExecutionInfo info = connection.LoadDrillthroughTarget(DrillthroughID);
                    // The drillthrough target is a separate execution, cached under its own id
                    // with its own report name and history.
                    ReportCache.AddExecutionToCache(info.ExecutionID, new ExecutionCacheObject(info.ExecutionID, info.ReportName, info.HistoryID));
                    return info;
                }
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::LoadDrillthroughTarget", e);
                reportError = HandleError(e);
            }
            return null;
        }

        public override ReportExecutionInfo LoadDrillthroughTargetFullRequest(FullRequestParameters parameters, string drillthroughID, out ExceptionDetailBase ReportError)
        {
            // The parent report is loaded and rendered from the request first, and its new
            // execution is the drillthrough source. Any error from that step returns null without
            // trying the drillthrough.
            string id = RenderWithCultureInfoFullRequest(parameters, out ReportError);
            return ReportError != null ? null : LoadDrillthroughTarget(id, drillthroughID, parameters.AcceptLanguage, out ReportError);
        }

        public override DrillThroughInfo GetDrillThroughInfo(string id, string reportName, string historyID, string userLanguage,
            ReportDataSourceCredential[] credentials, ReportParameterValue[] parametersValues, string parametersLanguage,
            string culture, string drillThroughId, out ExceptionDetailBase ReportError)
        {
            FullRequestParameters parameters = new FullRequestParameters
            {
                ReportName = reportName,
                HistoryId = historyID,
                UserLanguage = userLanguage,
                DataSourceCredentials = credentials,
                ReportParameterValues = parametersValues,
                ParametersLanguage = parametersLanguage,
                Culture = culture
            };
            ReportExecutionInfo info = LoadDrillthroughTargetFullRequest(parameters, drillThroughId, out ReportError);
            return info == null ? null : new DrillThroughInfo { ExecutionInformation = info, DrillThroughId = drillThroughId };
        }

        #endregion

        #region Credentials and parameters

        public override ReportExecutionInfo SetDataSourcesCredentials(string id, ReportDataSourceCredential[] credentials, out ExceptionDetailBase reportError)
        {
            reportError = null;
            try
            {
                using (ServiceConnection connection = Connect(id))
                {
                    return connection.SetExecutionCredentials(credentials);
                }
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::SetDataSourcesCredentials", e);
                reportError = HandleError(e);
            }
            return null;
        }

        public override ReportExecutionInfo SetDataSourcesCredentialsFullRequest(FullRequestParameters parameters, out ExceptionDetailBase ReportError)
        {
            // LoadFull applies credentials and parameters together, so this is the same call as
            // SetParametersFullRequest.
            return SetParametersFullRequest(parameters, out ReportError);
        }

        public override ReportExecutionInfo SetParametersFullRequest(FullRequestParameters parameters, out ExceptionDetailBase ReportError)
        {
            ReportError = null;
            try
            {
                // Every full request loads a fresh execution instead of reusing an id, so each one
                // costs a report load.
                using (ServiceConnection connection = Connect(null))
                {
                    return LoadFull(connection, parameters);
                }
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::SetParametersFullRequest", e);
                ReportError = HandleError(e);
            }
            return null;
        }

        public override ReportExecutionInfo SetParameters(string id, string userLanguage, ReportParameterValue[] paramatersValues, string parametersLanguage, out ExceptionDetailBase reportError)
        {
            reportError = null;
            try
            {
                using (ServiceConnection connection = Connect(id))
                {
                    ReportExecutionInfo info = connection.SetExecutionParameters(paramatersValues, parametersLanguage);
                    // New parameter values make the cached rendering obsolete.
                    DropDocument(id);
                    return info;
                }
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::SetParameters", e);
                reportError = HandleError(e);
            }
            return null;
        }

        #endregion

        #region Rendering

        public override string Render(string id, string userLanguage, out ExceptionDetailBase reportError)
        {
            // Renders at 96 dpi on both axes, with no render culture and no XAML target.
            return RenderWithCultureInfo(id, null, userLanguage, null, 96, 96, out reportError);
        }

        /// <summary>
        /// Renders the execution's document into the cache and returns the execution's id.
        /// </summary>
        public override string RenderWithCultureInfo(string id, string culture, string userLanguage, string xamlTargetClient, int xDpi, int yDpi, out ExceptionDetailBase reportError)
        {
            // An unknown id returns null, with reportError set by GetExecutionCacheObject.
            ExecutionCacheObject executionCacheObject = GetExecutionCacheObject(id, out reportError);
            if (executionCacheObject == null)
            {
                return null;
            }
            try
            {
                // The culture is stored on the cache entry before rendering so that the document
                // is produced with it.
                executionCacheObject.RenderCulture = culture;
                ServiceProcessor.GetDocumentInfo(id, GetAcceptLanguage(userLanguage), executionCacheObject);
                // The document stays in the cache. Callers go on using the same execution id.
                return id;
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::RenderWithCultureInfo", e);
                reportError = HandleError(e);
            }
            return null;
        }

        public override string RenderWithCultureInfoFullRequest(FullRequestParameters parameters, out ExceptionDetailBase ReportError)
        {
            ReportExecutionInfo info = SetParametersFullRequest(parameters, out ReportError);
            if (info == null)
            {
                return null;
            }
            return RenderWithCultureInfo(info.ExecutionID, parameters.Culture, parameters.UserLanguage, parameters.XamlTargetClient, parameters.XDpi, parameters.YDpi, out ReportError);
        }

        public override DocumentInfo GetDocumentInfoFullRequest(FullRequestParameters parameters, out ExceptionDetailBase reportError)
        {
            string id = RenderWithCultureInfoFullRequest(parameters, out reportError);
            return id == null ? null : GetDocumentInfo(id, parameters.UserLanguage, out reportError);
        }

        public override PageInfo GetPageInfoFullRequest(FullRequestParameters parameters, int pageNumber, out ExceptionDetailBase ReportError)
        {
            string id = RenderWithCultureInfoFullRequest(parameters, out ReportError);
            return id == null ? null : GetPageInfo(id, parameters.UserLanguage, pageNumber, out ReportError);
        }

        #endregion

        #region Interactivity

        /// <summary>
        /// Searches the execution's pages from the start location (or the first page) to its end page or the last;
        /// pages are indexed from 0, as the viewers index them, and the report server counts them from 1.
        /// </summary>
        public override SearchResult Find(string id, string userLanguage, FindOptions findOptions, out ExceptionDetailBase reportError)
        {
            ExecutionCacheObject executionCacheObject = GetExecutionCacheObject(id, out reportError);
            if (executionCacheObject == null)
            {
                return null;
            }
            try
            {
                // The document is rendered first to learn the page count. Example: 10 pages,
                // PageIndex 3 and EndPageIndex 6 search server pages 4 to 7. A hit on page 5
                // reports PageIndex 4.
                int pages = ServiceProcessor.GetDocumentInfo(id, GetAcceptLanguage(userLanguage), executionCacheObject).PagesSizes.Length;
                // FromBegining or a missing start location starts at server page 1.
                int start = findOptions.FromBegining || findOptions.StartLocation == null ? 1 : findOptions.StartLocation.PageIndex + 1;
                // A negative EndPageIndex means no end bound, so the search runs to the last page.
                if (findOptions.StartLocation != null && findOptions.StartLocation.EndPageIndex >= 0)
                {
                    pages = Math.Min(pages, findOptions.StartLocation.EndPageIndex + 1);
                }
                using (ServiceConnection connection = Connect(id))
                {
                    // A start past the end counts as not found without asking the server.
                    // PageIndex then stays at the start page.
                    int page = start > pages ? 0 : connection.FindString(start, pages, findOptions.FindText);
                    return new SearchResult
                    {
                        FindText = findOptions.FindText,
                        Direction = findOptions.Direction,
                        FromBegining = findOptions.FromBegining,
                        // The viewers index pages from 0; the report server counts them from 1.
                        PageIndex = page > 0 ? page - 1 : start - 1,
                        EndPageIndex = -1,
                        TextFound = page > 0
                    };
                }
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::Find", e);
                reportError = HandleError(e);
            }
            return null;
        }

        public override SearchResult FindFullRequest(FullRequestParameters parameters, FindOptions findOptions, out ExceptionDetailBase ReportError)
        {
            string id = RenderWithCultureInfoFullRequest(parameters, out ReportError);
            return id == null ? null : Find(id, parameters.UserLanguage, findOptions, out ReportError);
        }

        public override int Sort(string id, string elementId, SortDirectionEnum sortDirection, out ExceptionDetailBase reportError)
        {
            reportError = null;
            try
            {
                using (ServiceConnection connection = Connect(id))
                {
                    string reportItem;
                    int numPages;
                    // Only the page goes back to the caller. reportItem and numPages are
                    // discarded.
                    int page = connection.Sort(elementId, sortDirection, true, out reportItem, out numPages);
                    DropDocument(id);
                    return page;
                }
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::Sort", e);
                reportError = HandleError(e);
            }
            // Zero on failure. Callers tell it apart from a real result only by reportError.
            return 0;
        }

        public override bool ToggleItem(string id, string elementId, out ExceptionDetailBase reportError)
        {
            reportError = null;
            try
            {
                using (ServiceConnection connection = Connect(id))
                {
                    bool found = connection.ToggleItem(elementId);
                    // Dropped even when the item was not found.
                    DropDocument(id);
                    return found;
                }
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::ToggleItem", e);
                reportError = HandleError(e);
            }
            return false;
        }

        /// <summary>
        /// The page of the rendered document that holds the toggle item; zero when none does.
        /// </summary>
        public override int ToggleItemPageNumber(string id, string userLanguage, string elementId, out ExceptionDetailBase reportError)
        {
            ExecutionCacheObject executionCacheObject = GetExecutionCacheObject(id, out reportError);
            if (executionCacheObject == null)
            {
                return 0;
            }
            try
            {
                // Makes sure the document is rendered and cached before its toggle table is read.
                ServiceProcessor.GetDocumentInfo(id, GetAcceptLanguage(userLanguage), executionCacheObject);
                Document document = ReportCache.GetDocumentFromCache(executionCacheObject.DocumentId) as Document;
                int page;
                // A missing document or element gives 0, the same value as a failure.
                return document != null && document.ToggleDictionary.TryGetValue(elementId, out page) ? page : 0;
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::ToggleItemPageNumber", e);
                reportError = HandleError(e);
            }
            return 0;
        }

        #endregion

        #region Authentication

        public override void LogonUser(string userName, string password, string authority, out ExceptionDetailBase ReportError)
        {
            ReportError = null;
            try
            {
                using (ServiceConnection connection = Connect(null))
                {
                    connection.LogonUser(userName, password, authority);
                }
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::LogonUser", e);
                ReportError = HandleError(e);
            }
        }

        public override void Logoff(out ExceptionDetailBase ReportError)
        {
            ReportError = null;
            try
            {
                using (ServiceConnection connection = Connect(null))
                {
                    connection.Logoff();
                }
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::Logoff", e);
                ReportError = HandleError(e);
            }
        }

        #endregion

        #region Export

        public override ExportsEnum[] ListExportsFormats(out ExceptionDetailBase reportError)
        {
            reportError = null;
            try
            {
                using (ServiceConnection connection = Connect(null))
                {
                    // Extensions the viewer does not map come back as Null and are left out.
                    return connection.ListRenderingExtensions().Where(p => p != ExportsEnum.Null).ToArray();
                }
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::ListExportsFormats", e);
                reportError = HandleError(e);
            }
            return null;
        }

        /// <summary>
        /// The exports the configuration adds for this service type, with their pictures.
        /// </summary>
        public override List<ExportFilter> GetCustomExportFilters(out ExceptionDetailBase reportError, ThumbnailSize thumbnailSize)
        {
            reportError = null;
            // The list is returned even on failure, holding the exports added before the error.
            List<ExportFilter> result = new List<ExportFilter>();
            try
            {
                CustomExportsConfigurationElementCollection exports = ServicesConfigurationManager.ServicesConfigurationSection.GetService(GetType().FullName).CustomExports;
                if (exports != null)
                {
                    foreach (CustomExportConfigurationElement export in exports)
                    {
                        // A missing or empty image path gives the export no picture instead of
                        // failing.
                        byte[] picture = string.IsNullOrEmpty(export.ImgPath) || !File.Exists(export.ImgPath) ? null : File.ReadAllBytes(export.ImgPath);
                        result.Add(new ExportFilter(export.Name, export.DisplayName, picture));
                    }
                }
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::GetCustomExportFilters", e);
                reportError = HandleError(e);
            }
            return result;
        }

        /// <summary>
        /// Renders the execution in the format through the processor, whose HTML export points the
        /// images at this service (GetHtmlImage, GetResourceImage).
        /// </summary>
        public override byte[] ExportToStream(string id, string documentName, string format, out ExceptionDetailBase error, out string fileName, out string mimeType)
        {
            error = null;
            fileName = null;
            mimeType = null;
            try
            {
                ExportsEnum type;
                // The export type is discarded.
                return ServiceProcessor.Export(id, documentName, format, out fileName, out type, out mimeType).ToArray();
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::ExportToStream", e);
                error = HandleError(e);
            }
            return null;
        }

        public override Stream Export(string id, string documentName, string format)
        {
            ExceptionDetailBase error;
            string fileName, mimeType;
            // Errors end up as a null stream. Their cause is only logged.
            byte[] result = ExportToStream(id, documentName, format, out error, out fileName, out mimeType);
            return result == null ? null : new MemoryStream(result);
        }

        /// <summary>
        /// The report as the report server's HTML rendering, which Print hands the browser.
        /// </summary>
        protected internal override Stream GetHtmlExport(string id, string documentName)
        {
            // The name must match the report server's HTML rendering extension, as used for images
            // below.
            return Export(id, documentName, "HTML4.0");
        }

        #endregion

        #region Images

        /// <summary>
        /// An image of the HTML rendering of the execution.
        /// </summary>
        public override Stream GetHtmlImage(string executionId, string guid, string imageId)
        {
            // Unlike the other members, failures here are not caught and reach the caller.
            using (ServiceConnection connection = Connect(executionId))
            {
                string encoding, mimeType;
                return new MemoryStream(connection.RenderStream("HTML4.0", imageId, null, out encoding, out mimeType));
            }
        }

        /// <summary>
        /// An image the report server's HTML rendering extension holds (toggle and sort icons).
        /// </summary>
        public override Stream GetResourceImage(string imageId)
        {
            using (ServiceConnection connection = Connect(null))
            {
                string mimeType;
                // The device info picks the icon by its id.
                return new MemoryStream(connection.GetRenderResource("HTML4.0", string.Format("<DeviceInfo><Icon>{0}</Icon></DeviceInfo>", imageId), out mimeType));
            }
        }

        public override Stream GetImageStream(string id, string resourceId, string guid)
        {
            ExceptionDetailBase error;
            byte[] result = RequestImageStream(id, resourceId, out error);
            return result == null ? null : new MemoryStream(result);
        }

        /// <summary>
        /// A resource (image) of the execution's rendered document.
        /// </summary>
        public override byte[] RequestImageStream(string id, string resourceId, out ExceptionDetailBase ReportError)
        {
            ExecutionCacheObject executionCacheObject = GetExecutionCacheObject(id, out ReportError);
            if (executionCacheObject == null)
            {
                return null;
            }
            // With no DocumentId there is nothing to look up, which is treated like an evicted
            // document.
            Document document = executionCacheObject.DocumentId == null ? null : ReportCache.GetDocumentFromCache(executionCacheObject.DocumentId) as Document;
            if (document == null)
            {
                ReportError = new NoCachedDocumentExceptionDetail(ExceptionBuilder.DocumentOutOfCache());
                return null;
            }
            GarteTo.ReportingServices.Viewer.ExtensionLink.ResourceEx resource;
            // An unknown resource id gives null without setting ReportError.
            return document.Resources.TryGetValue(resourceId, out resource) ? resource.ResourceData : null;
        }

        #endregion
    }
}
