using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using MSES;

namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// Renders executions of the report server into viewer documents, pages and thumbnails. The host
    /// (a web service or a local viewer) gives the connection settings, the licence state and the cache.
    /// </summary>
    public abstract class ServiceProcessor
    {
        /// <summary>
        /// The report server's rendering extension that writes the viewer's document.
        /// </summary>
        private const string DocumentFormat = "XAML";

        /// <summary>
        /// Size of the page thumbnails.
        /// </summary>
        public ThumbnailSize ThumbnailSize { get; set; }

        /// <summary>
        /// Returns the document's description: page sizes, margins, title, document map and bookmarks.
        /// </summary>
        public DocumentInfo GetDocumentInfo(string id, string userLanguage, ExecutionCacheObject executionCacheObject)
        {
            Document document = GetDocument(id, userLanguage, executionCacheObject);
            DocumentInfo result = document.DocumentInfo;
            result.ThumbnailSize = ThumbnailSize;
            result.Bookmark = document.BookmarkDictionary;
            result.Tree = document.DocumentMapTree == null ? null : new DocumentTree().GetXMLDocument(document.DocumentMapTree);
            return result;
        }

        /// <summary>
        /// Returns one page of the document, numbered as the document numbers its pages.
        /// </summary>
        public PageInfo GetPageInfo(string id, string userLanguage, int pageNumber, ExecutionCacheObject executionCacheObject)
        {
            return GetDocument(id, userLanguage, executionCacheObject).Pages[pageNumber];
        }

        /// <summary>
        /// Renders the page (indexed from 0, as the viewers index pages) through the report server's image
        /// extension, which counts pages from 1, and scales it to ThumbnailSize.
        /// </summary>
        public ThumbnailInfo GetPageThumbnail(int pageNumber, string userLanguage, string id, ExecutionCacheObject executionCacheObject)
        {
            DeviceInfoBuilder deviceInfo = new DeviceInfoBuilder();
            deviceInfo["OutputFormat"] = "PNG";
            deviceInfo["StartPage"] = (pageNumber + 1).ToString();
            deviceInfo["EndPage"] = (pageNumber + 1).ToString();

            string extension, mimeType, encoding;
            Warning[] warnings;
            string[] streamIds;
            byte[] image;
            using (ReportExecutionService service = CreateService(id))
            {
                image = service.Render("IMAGE", deviceInfo.ToString(), out extension, out mimeType, out encoding, out warnings, out streamIds);
            }

            using (Image page = Image.FromStream(new MemoryStream(image)))
            using (Bitmap thumbnail = new Bitmap(ThumbnailSize.Width, ThumbnailSize.Height))
            {
                using (Graphics graphics = Graphics.FromImage(thumbnail))
                {
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.Clear(Color.White);
                    graphics.DrawImage(page, 0, 0, ThumbnailSize.Width, ThumbnailSize.Height);
                }
                MemoryStream result = new MemoryStream();
                thumbnail.Save(result, ImageFormat.Png);
                return new ThumbnailInfo { PageNumber = pageNumber, ThumbnailImage = result.ToArray() };
            }
        }

        /// <summary>
        /// The cached document of the execution, or the one the report server renders for it.
        /// </summary>
        private Document GetDocument(string id, string userLanguage, ExecutionCacheObject executionCacheObject)
        {
            Document document = executionCacheObject.DocumentId == null ? null : GetDocumentFromCache(executionCacheObject.DocumentId);
            if (document != null)
            {
                return document;
            }
            return Render(id, userLanguage, null, 0, 0, executionCacheObject);
        }

        /// <summary>
        /// Renders the execution through the viewer's extension of the report server and caches the document.
        /// </summary>
        private Document Render(string id, string userLanguage, string xamlTargetClient, int xDpi, int yDpi, ExecutionCacheObject executionCacheObject)
        {
            DeviceInfoBuilder deviceInfo = new DeviceInfoBuilder();
            deviceInfo.ExecutionID = id;
            deviceInfo.ReportLocalization = userLanguage;
            if (!string.IsNullOrEmpty(xamlTargetClient))
            {
                deviceInfo.XamlTargetClient = xamlTargetClient;
            }
            if (xDpi > 0 && yDpi > 0)
            {
                deviceInfo.XDpi = xDpi;
                deviceInfo.YDpi = yDpi;
            }
            GetDeviceInfo(deviceInfo);

            string extension, mimeType, encoding;
            Warning[] warnings;
            string[] streamIds;
            byte[] result;
            using (ReportExecutionService service = CreateService(id))
            {
                result = service.Render(DocumentFormat, deviceInfo.ToString(), out extension, out mimeType, out encoding, out warnings, out streamIds);
            }
            GetLogger().WriteInfo("ServiceProcessor::Render", string.Format("Execution {0} rendered, {1} bytes", id, result.Length));

            DocumentEx documentEx;
            using (GZipStream stream = new GZipStream(new MemoryStream(result), CompressionMode.Decompress))
            {
                documentEx = (DocumentEx)new XmlSerializer(typeof(DocumentEx)).Deserialize(stream);
            }

            Document document = new Document(documentEx);
            executionCacheObject.DocumentId = document.DocumentId;
            ReplaceDocumentInCache(document.DocumentId, document);
            ReplaceExecutionInCache(id, executionCacheObject);
            return document;
        }

        #region Executions

        /// <summary>
        /// Starts an execution of the report on the report server.
        /// </summary>
        public ReportExecutionInfo LoadReport(string report, string historyID, string userLanguage)
        {
            using (ReportExecutionService service = CreateService(null))
            {
                ReportExecutionInfo result = ServiceDataHelper.GetExecutionInfo(service.LoadReport(report, historyID));
                ReplaceExecutionInCache(result.ExecutionID, new ExecutionCacheObject(result.ExecutionID, report, historyID));
                return result;
            }
        }

        public ReportExecutionInfo SetDataSourcesCredentials(string id, ReportDataSourceCredential[] credentials)
        {
            using (ReportExecutionService service = CreateService(id))
            {
                return ServiceDataHelper.GetExecutionInfo(service.SetExecutionCredentials(ServiceDataHelper.ConvertToDataSourceCredentials(credentials)));
            }
        }

        /// <summary>
        /// Starts an execution of the report with the given credentials.
        /// </summary>
        public ReportExecutionInfo SetDataSourcesCredentialsFullRequest(string reportName, string historyID, ReportDataSourceCredential[] credentials)
        {
            return SetDataSourcesCredentials(LoadReport(reportName, historyID, null).ExecutionID, credentials);
        }

        /// <summary>
        /// Gives the execution new parameter values; its document is rendered anew.
        /// </summary>
        public ReportExecutionInfo SetParameters(string id, string userLanguage, ReportParameterValue[] parametersValues, string parametersLanguage)
        {
            ReportExecutionInfo result;
            using (ReportExecutionService service = CreateService(id))
            {
                result = ServiceDataHelper.GetExecutionInfo(service.SetExecutionParameters(ServiceDataHelper.ConvertToParameterValue(parametersValues), parametersLanguage));
            }
            DropDocument(id);
            return result;
        }

        /// <summary>
        /// Starts an execution of the report with the request's credentials and parameter values.
        /// </summary>
        public ReportExecutionInfo SetParametersFullRequest(FullRequestParameters parameters)
        {
            ReportExecutionInfo result = LoadReport(parameters.ReportName, parameters.HistoryId, parameters.UserLanguage);
            if (parameters.DataSourceCredentials != null && parameters.DataSourceCredentials.Length > 0)
            {
                result = SetDataSourcesCredentials(result.ExecutionID, parameters.DataSourceCredentials);
            }
            if (parameters.ReportParameterValues != null && parameters.ReportParameterValues.Length > 0)
            {
                result = SetParameters(result.ExecutionID, parameters.UserLanguage, parameters.ReportParameterValues, parameters.ParametersLanguage);
            }
            return result;
        }

        public void LogonUser(string userName, string password, string authority)
        {
            using (ReportExecutionService service = CreateService(null))
            {
                service.LogonUser(userName, password, authority);
            }
        }

        public void Logoff()
        {
            using (ReportExecutionService service = CreateService(null))
            {
                service.Logoff();
            }
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Renders the execution's document for the culture, viewer and resolution given.
        /// </summary>
        public void RenderWithCultureInfo(string id, string culture, string userLanguage, string xamlTargetClient, int xDpi, int yDpi, ExecutionCacheObject executionCacheObject)
        {
            executionCacheObject.RenderCulture = culture;
            Render(id, userLanguage, xamlTargetClient, xDpi, yDpi, executionCacheObject);
        }

        /// <summary>
        /// Starts and renders an execution of the full request; returns its id.
        /// </summary>
        public string RenderWithCultureInfoFullRequest(FullRequestParameters parameters)
        {
            string id = SetParametersFullRequest(parameters).ExecutionID;
            RenderWithCultureInfo(id, parameters.Culture, parameters.UserLanguage, parameters.XamlTargetClient, parameters.XDpi, parameters.YDpi, GetExecutionFromCache(id));
            return id;
        }

        public DocumentInfo GetDocumentInfoFullRequest(FullRequestParameters parameters, out string executionID)
        {
            executionID = RenderWithCultureInfoFullRequest(parameters);
            return GetDocumentInfo(executionID, parameters.UserLanguage, GetExecutionFromCache(executionID));
        }

        public PageInfo GetPageInfoFullRequest(FullRequestParameters parameters, int pageNumber, out string executionID)
        {
            executionID = RenderWithCultureInfoFullRequest(parameters);
            return GetPageInfo(executionID, parameters.UserLanguage, pageNumber, GetExecutionFromCache(executionID));
        }

        /// <summary>
        /// Renders the full request's execution and opens the drill-through target of it.
        /// </summary>
        public DrillThroughInfo GetDrillThroughInfo(FullRequestParameters parameters, string executionID, string drillThroughId, string culture)
        {
            return new DrillThroughInfo { ExecutionInformation = LoadDrillthroughTargetFullRequest(parameters, drillThroughId), DrillThroughId = drillThroughId };
        }

        /// <summary>
        /// Starts an execution of the report that the rendered execution's drill-through item leads to.
        /// </summary>
        public ReportExecutionInfo LoadDrillthroughTarget(string id, string drillThroughId, string culture)
        {
            using (ReportExecutionService service = CreateService(id))
            {
                ReportExecutionInfo target = ServiceDataHelper.GetExecutionInfo(service.LoadDrillthroughTarget2(drillThroughId));
                ReplaceExecutionInCache(target.ExecutionID, new ExecutionCacheObject(target.ExecutionID, target.ReportName, target.HistoryID));
                return target;
            }
        }

        /// <summary>
        /// Renders the full request's execution, whose drill-through items exist only once it is rendered, and opens the target.
        /// </summary>
        public ReportExecutionInfo LoadDrillthroughTargetFullRequest(FullRequestParameters parameters, string drillThroughId)
        {
            return LoadDrillthroughTarget(RenderWithCultureInfoFullRequest(parameters), drillThroughId, parameters.Culture);
        }

        /// <summary>
        /// Renders the execution's pages through the report server's image extension as one TIFF, a frame a
        /// page, at the settings' page size, margins and resolution.
        /// </summary>
        public byte[] GetPrintableImageSet(string id, PrintSettings settings)
        {
            DeviceInfoBuilder deviceInfo = new DeviceInfoBuilder();
            deviceInfo["OutputFormat"] = "TIFF";
            deviceInfo["DpiX"] = settings.Dpi.ToString();
            deviceInfo["DpiY"] = settings.Dpi.ToString();
            deviceInfo["PageWidth"] = ToInches(settings.PageWidth);
            deviceInfo["PageHeight"] = ToInches(settings.PageHeight);
            deviceInfo["MarginLeft"] = ToInches(settings.PageLeftMargin);
            deviceInfo["MarginTop"] = ToInches(settings.PageTopMargin);
            deviceInfo["MarginRight"] = ToInches(settings.PageRightMargin);
            deviceInfo["MarginBottom"] = ToInches(settings.PageBottomMargin);

            string extension, mimeType, encoding;
            Warning[] warnings;
            string[] streamIds;
            using (ReportExecutionService service = CreateService(id))
            {
                return service.Render("IMAGE", deviceInfo.ToString(), out extension, out mimeType, out encoding, out warnings, out streamIds);
            }
        }

        public byte[] GetPrintableImageSetFullRequest(string reportName, string historyId, string userLanguage, out string executionID, ReportDataSourceCredential[] credentials,
            ReportParameterValue[] parametersValues, string parametersLanguage, string culture, PrintSettings settings)
        {
            executionID = SetParametersFullRequest(new FullRequestParameters
            {
                ReportName = reportName,
                HistoryId = historyId,
                UserLanguage = userLanguage,
                DataSourceCredentials = credentials,
                ReportParameterValues = parametersValues,
                ParametersLanguage = parametersLanguage,
                Culture = culture
            }).ExecutionID;
            return GetPrintableImageSet(executionID, settings);
        }

        /// <summary>
        /// A length in 1/96 inch as the report server's device info writes it.
        /// </summary>
        private static string ToInches(double value)
        {
            return (value / 96).ToString(CultureInfo.InvariantCulture) + "in";
        }

        #endregion

        #region Interactivity

        /// <summary>
        /// Searches the execution's pages from the start location (or the first page) to its end page or the last;
        /// pages are indexed from 0, as the viewers index them.
        /// </summary>
        public SearchResult Find(string id, string userLanguage, FindOptions findOptions, ExecutionCacheObject executionCacheObject)
        {
            int pages = GetDocument(id, userLanguage, executionCacheObject).Pages.Count;
            int start = findOptions.FromBegining || findOptions.StartLocation == null ? 1 : findOptions.StartLocation.PageIndex + 1;
            if (findOptions.StartLocation != null && findOptions.StartLocation.EndPageIndex >= 0)
            {
                pages = Math.Min(pages, findOptions.StartLocation.EndPageIndex + 1);
            }
            using (ReportExecutionService service = CreateService(id))
            {
                int page = start > pages ? 0 : service.FindString(start, pages, findOptions.FindText);
                return new SearchResult
                {
                    FindText = findOptions.FindText,
                    Direction = findOptions.Direction,
                    FromBegining = findOptions.FromBegining,
                    PageIndex = page > 0 ? page - 1 : start - 1,
                    EndPageIndex = -1,
                    TextFound = page > 0
                };
            }
        }

        public SearchResult FindFullRequest(FullRequestParameters parameters, FindOptions findOptions, out string executionID)
        {
            executionID = RenderWithCultureInfoFullRequest(parameters);
            return Find(executionID, parameters.UserLanguage, findOptions, GetExecutionFromCache(executionID));
        }

        /// <summary>
        /// The page of the rendered document that holds the toggle item; zero when none does.
        /// </summary>
        public int ToggleItemPageNumber(string id, string userLanguage, string toggleId, ExecutionCacheObject executionCacheObject)
        {
            int page;
            return GetDocument(id, userLanguage, executionCacheObject).ToggleDictionary.TryGetValue(toggleId, out page) ? page : 0;
        }

        /// <summary>
        /// Shows or hides the item; the execution's document is rendered anew.
        /// </summary>
        public bool ToggleItem(string id, string toggleId)
        {
            bool result;
            using (ReportExecutionService service = CreateService(id))
            {
                result = service.ToggleItem(toggleId);
            }
            DropDocument(id);
            return result;
        }

        /// <summary>
        /// Starts an execution of the full request and toggles the items in turn.
        /// </summary>
        public bool ToggleItemFullRequest(FullRequestParameters parameters, List<string> toggleIds, out string executionID)
        {
            executionID = SetParametersFullRequest(parameters).ExecutionID;
            bool result = false;
            foreach (string toggleId in toggleIds)
            {
                result = ToggleItem(executionID, toggleId);
            }
            return result;
        }

        /// <summary>
        /// Sorts by the item; returns the page that shows it. The execution's document is rendered anew.
        /// </summary>
        public int Sort(string id, string elementId, SortDirectionEnum sortDirection)
        {
            string reportItem;
            int numPages;
            int result;
            using (ReportExecutionService service = CreateService(id))
            {
                result = service.Sort(elementId, sortDirection, true, out reportItem, out numPages);
            }
            DropDocument(id);
            return result;
        }

        private void DropDocument(string id)
        {
            ExecutionCacheObject executionCacheObject = GetExecutionFromCache(id);
            if (executionCacheObject != null)
            {
                executionCacheObject.DocumentId = null;
                ReplaceExecutionInCache(id, executionCacheObject);
            }
        }

        #endregion

        #region Export

        /// <summary>
        /// The report server's rendering extensions that the viewer can offer.
        /// </summary>
        public ExportsEnum[] ListExportsFormats()
        {
            using (ReportExecutionService service = CreateService(null))
            {
                return service.ListRenderingExtensions().Select(p => ServiceDataHelper.ConvertToExportsEnum(p)).Where(p => p != ExportsEnum.Null).Distinct().ToArray();
            }
        }

        /// <summary>
        /// The viewer's own export filters, each with its picture at the thumbnail size.
        /// </summary>
        public List<ExportFilter> GetCustomExportFilters(ThumbnailSize thumbnailSize, List<ICustomFilterInfo> customFilters)
        {
            List<ExportFilter> result = new List<ExportFilter>();
            foreach (ICustomFilterInfo filter in customFilters)
            {
                byte[] picture = null;
                if (filter.Image != null)
                {
                    using (Bitmap bitmap = new Bitmap(filter.Image, thumbnailSize.Width, thumbnailSize.Height))
                    {
                        MemoryStream stream = new MemoryStream();
                        bitmap.Save(stream, ImageFormat.Png);
                        picture = stream.ToArray();
                    }
                }
                result.Add(new ExportFilter(filter.Name, filter.DisplayName, picture));
            }
            return result;
        }

        /// <summary>
        /// Renders the execution in the format; the file is named after the report.
        /// </summary>
        public MemoryStream Export(string id, string documentName, string format, out string fileName, out ExportsEnum type, out string mimeType)
        {
            type = ServiceDataHelper.ConvertToExportsEnum(new Extension { Name = format });
            DeviceInfoBuilder deviceInfo = new DeviceInfoBuilder();
            if (type == ExportsEnum.Html)
            {
                deviceInfo["HTMLFragment"] = "false";
                format = "HTML4.0";
            }
            GetExportDeviceInfo(type, id, deviceInfo);

            string extension, encoding;
            Warning[] warnings;
            string[] streamIds;
            using (ReportExecutionService service = CreateService(id))
            {
                byte[] result = service.Render(format, deviceInfo.ToString(), out extension, out mimeType, out encoding, out warnings, out streamIds);
                string name = documentName ?? string.Empty;
                fileName = string.Format("{0}.{1}", name.Substring(name.LastIndexOf('/') + 1), extension);
                return new MemoryStream(result);
            }
        }

        #endregion

        /// <summary>
        /// A proxy of the report server's execution service that works on the given execution.
        /// </summary>
        private ReportExecutionService CreateService(string executionId)
        {
            ReportingServicesConnectionSettings settings = GetServiceSettings();
            ReportExecutionService service = new ReportExecutionService(settings.SerivceUrl);
            service.Credentials = settings.Credentials;
            if (settings.Timeout > 0)
            {
                service.Timeout = settings.Timeout;
            }
            service.ParametersStorage = GetParametersStorage();
            service.ExecutionHeaderValue = new ExecutionHeader { ExecutionID = executionId };
            return service;
        }

        /// <summary>
        /// Fills the device info of the document render; the base tells the renderer the licence state.
        /// </summary>
        protected virtual void GetDeviceInfo(DeviceInfoBuilder deviceInfo)
        {
            deviceInfo.IsTrialLicense = CheckIsTrialLicence();
        }

        /// <summary>
        /// Fills the device info of an export.
        /// </summary>
        protected virtual void GetExportDeviceInfo(ExportsEnum exportFormat, string id, DeviceInfoBuilder deviceInfo)
        {
        }

        protected virtual ILogger GetLogger()
        {
            return new DummyLogger();
        }

        protected abstract bool CheckIsTrialLicence();

        protected abstract ReportingServicesConnectionSettings GetServiceSettings();

        protected abstract IParametersStorage GetParametersStorage();

        protected abstract Document GetDocumentFromCache(string id);

        protected abstract ExecutionCacheObject GetExecutionFromCache(string id);

        protected abstract void ReplaceDocumentInCache(string id, Document document);

        protected abstract void ReplaceExecutionInCache(string id, ExecutionCacheObject executionInfo);
    }
}
