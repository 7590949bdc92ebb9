/*
 * Drives one report's life on the client through a WCF report service. RenderDocument sends the
 * parameters and report name. The returned id leads to a document-info request, whose reply fills
 * both Document and PrintDocument with pages of the reported sizes. Page content, thumbnails and
 * searches are then requested by id. When the service replies with
 * NoCachedDocumentExceptionDetail, the same call is repeated as a full request that resends the
 * serialized parameters, their type names and the report name, with the page number or find
 * options carried as user state. State moves through Init, Rendering, Loading and Loaded;
 * HandleError sets Error and Dispose sets Disposed.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Resources;
using System.Windows.Browser;
using GarteTo.Reporting.Silverlight.Client.Export;
using GarteTo.Reporting.Silverlight.Client.ReportService;
using GarteTo.Reporting.Silverlight.Client.Utils;
using System.Collections.Generic;
using System.ServiceModel;
using System.Windows;
using Media = System.Windows.Media;
using GarteTo.Reporting.Silverlight.Client.Fonts;
using System.Windows.Controls;
using System.Net;
using System.Windows.Media.Imaging;
using System.ServiceModel.Channels;
using ExportOptions = GarteTo.Reporting.Silverlight.Client.Export.ExportOptions;
using EncodingProvider = GarteTo.Reporting.Silverlight.Client.Utils.EncodingProvider;

namespace GarteTo.Reporting.Silverlight.Client
{
    /// <summary>
    /// One instance serves one report: RenderDocument may run only while State is Init.
    /// </summary>
    internal class DocumentManager
    {
        private readonly ViewManager viewManager;
        private FontsManager fontsManager;
        readonly IList<string> availableDocumentFormats = new List<string>();
        public ViewManager ViewManager { get { return viewManager; } }
        public Document Document { get; private set; }
        /// <summary>
        /// Last search result, starting with TextFound false; its location is where the next search
        /// continues.
        /// </summary>
        private SearchResult _searchResult = new SearchResult { TextFound = false };
        private bool _isSearchWathermarkVisible = true;
        public _PrintDocument PrintDocument { get; private set; }
        private bool textNotFound;
        public FontsManager FontsManager
        {
            get { return fontsManager; }
        }
        internal IList<string> AvailableDocumentFormats
        {
            get { return availableDocumentFormats; }
        }

        /// <summary>
        /// The render and document-info completions check it: they drop results after Dispose and
        /// throw in an unexpected state.
        /// </summary>
        public DocumentState State { get; set; }
        private ReportServiceClient Client { get; set; }
        private ReportServiceClient PrintClient { get; set; }
        internal Dictionary<string, object> Parameters { get; private set; }
        internal string ReportName { get; set; }
        internal System.ServiceModel.Channels.Binding Binding { get; private set; }
        internal string DocumentXMLTree { get; set; }
        internal Size ThumbnailSize { get; set; }
        private ReportServiceResourcesClient resourcesClient;
        private ReportServiceResourcesClient ResourcesClient
        {
            get
            {
                if (resourcesClient == null)
                {
                    BasicHttpBinding binding = new BasicHttpBinding
                    {
                        MaxReceivedMessageSize = int.MaxValue
                    };
                    string url = ViewManager.GetService<IReportViewer>().ServiceUrl;
                    EndpointAddress endPoint = new EndpointAddress(url);
                    resourcesClient = new ReportServiceResourcesClient(binding, endPoint);
                }
                return resourcesClient;
            }
        }
        internal DocumentManager(ViewManager viewManager)
        {
            this.viewManager = viewManager;
            State = DocumentState.Init;
            // The font manager is given OnGetFontSource, so font bytes are fetched through this
            // manager's service client.
            fontsManager = FontsManager.GetInstance(OnGetFontSource);
        }

        internal event EventHandler<EventArgs> DocumentLoaded;
        internal event EventHandler<ThumbnailLoaded> ThumbnailLoaded;

        /// <summary>
        /// Throws unless State is Init. It creates both service clients from the same binding and
        /// subscribes every completion handler before making the first call.
        /// </summary>
        public void RenderDocument(Dictionary<string, object> parameters, string reportName, System.ServiceModel.Channels.Binding binding)
        {
            if (State != DocumentState.Init)
                throw new InvalidOperationException();

            State = DocumentState.Rendering;
            this.ViewManager.SetViewModel(new DocumentRenderModel(this.ViewManager));
            EndpointAddress endPoint = new EndpointAddress(this.ViewManager.GetService<IReportViewer>().ServiceUrl);
            this.Client = new ReportServiceClient(binding, endPoint);

            var bind = binding as BasicHttpBinding;
            if (bind != null)
                bind.Security.Mode = this.ViewManager.GetService<IReportViewer>().ServiceUrl.StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;
            
            this.ReportName = reportName;
            this.Parameters = parameters;
            this.Binding = binding;
            this.Client.GetDocumentInfoCompleted += new EventHandler<GetDocumentInfoCompletedEventArgs>(Client_GetDocumentInfoCompleted);
            this.Client.GetDocumentInfoFullRequestCompleted += new EventHandler<GetDocumentInfoFullRequestCompletedEventArgs>(Client_GetDocumentInfoFullRequestCompleted);
            this.Client.GetPageInfoCompleted += new EventHandler<GetPageInfoCompletedEventArgs>(Client_GetPageInfoCompleted);
            this.Client.GetPageInfoFullRequestCompleted += new EventHandler<GetPageInfoFullRequestCompletedEventArgs>(Client_GetPageInfoFullRequestCompleted);
            this.Client.FindCompleted += new EventHandler<FindCompletedEventArgs>(Client_FindCompleted);
            this.Client.FindFullRequestCompleted += new EventHandler<FindFullRequestCompletedEventArgs>(Client_FindFullRequestCompleted);
            this.Client.RenderStringParametersCompleted += new EventHandler<RenderStringParametersCompletedEventArgs>(Client_RenderStringParametersCompleted);
            this.Client.ExportToStreamCompleted += new EventHandler<ExportToStreamCompletedEventArgs>(Client_ExportToStreamCompleted);
            this.Client.GetEncodingsCompleted += new EventHandler<GetEncodingsCompletedEventArgs>(Client_GetEncodingsCompleted);

            // A separate client for print pages sends their replies to the PrintClient handlers,
            // apart from the view's page loads on Client.
            PrintClient = new ReportServiceClient(binding, endPoint);
            PrintClient.GetPageInfoCompleted += new EventHandler<GetPageInfoCompletedEventArgs>(PrintClient_GetPageInfoCompleted);
            PrintClient.GetPageInfoFullRequestCompleted += new EventHandler<GetPageInfoFullRequestCompletedEventArgs>(PrintClient_GetPageInfoFullRequestCompleted);
            this.Client.GetPageThumbnailCompleted += new EventHandler<GetPageThumbnailCompletedEventArgs>(Client_GetPageThumbnailCompleted);
            this.Client.GetPageThumbnailFullRequestCompleted += new EventHandler<GetPageThumbnailFullRequestCompletedEventArgs>(Client_GetPageThumbnailFullRequestCompleted);

            // Encodings are requested only when EncodingProvider does not already hold a list for
            // this endpoint address.
            if (!this.Client.Endpoint.Address.Equals(EncodingProvider.EndpointAddress))
                this.Client.GetEncodingsAsync();
            // Parameters travel as two strings, the serialized dictionary and the list of its
            // value types; the reply arrives in Client_RenderStringParametersCompleted.
            this.Client.RenderStringParametersAsync(ParametersToString(parameters), ParamTypeToString(GetParametersType(parameters)), reportName);
        }

        /// <summary>
        /// A failed encodings call is ignored. Otherwise the list is stored against this endpoint,
        /// localized and then sorted.
        /// </summary>
        void Client_GetEncodingsCompleted(object sender, GetEncodingsCompletedEventArgs e)
        {
            if (e.Error != null)
                return;
            EncodingProvider.UpdateList(this.Client.Endpoint.Address, e.Result);
            EncodingProvider.Localize(viewManager.LocalizationManager);
            EncodingProvider.Sort();
        }

        /// <summary>
        /// The page number also serves as user state, so a retry after a cache miss asks for the
        /// same page.
        /// </summary>
        public void GetPageThumbnail(int pageNumber)
        {
            Client.GetPageThumbnailAsync(pageNumber, Document.Id, pageNumber);
        }

        void Client_GetPageThumbnailCompleted(object sender, GetPageThumbnailCompletedEventArgs e)
        {
            if (e.Error != null)
                return;
            this.GetPageThumbnailCompleted(e.Result, e.ReportError, e.UserState);
        }

        void Client_GetPageThumbnailFullRequestCompleted(object sender, GetPageThumbnailFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
                return;
            this.GetPageThumbnailCompleted(e.Result, e.ReportError, e.UserState);
        }

        /// <summary>
        /// A cache miss repeats the request as a full request. Otherwise a non-null result is
        /// decoded from its bytes into a BitmapImage, and ThumbnailLoaded is raised with a null
        /// sender. Other report errors and a null result stop here with no event.
        /// </summary>
        void GetPageThumbnailCompleted(ThumbnailInfo result, ExceptionDetailBase reportError, object userState)
        {
            if (reportError != null && (reportError is NoCachedDocumentExceptionDetail))
            {
                Client.GetPageThumbnailFullRequestAsync(ParametersToString(this.Parameters), ParamTypeToString(GetParametersType(this.Parameters)), ReportName, (int)userState);
            }
            else
            {
                if (result != null)
                {
                    var thumbnailBytes = result.ThumbnailImage;
                    var ms = new MemoryStream();
                    ms.Write(thumbnailBytes, 0, thumbnailBytes.Length);
                    ms.Seek(0, SeekOrigin.Begin);
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    image.StreamSource = ms;
                    image.EndInit();

                    this.ThumbnailLoaded(null, new ThumbnailLoaded
                    {
                        ImageSource = image,
                        PageNumber = result.PageNumber
                    });
                }
            }
        }

        /// <summary>
        /// Transport errors reach HandleError even after Dispose; report errors and success are
        /// acted on only when not disposed. Success moves to Loading, creates fresh Document and
        /// PrintDocument with the returned id, shows the loader view and asks for document info.
        /// </summary>
        void Client_RenderStringParametersCompleted(object sender, RenderStringParametersCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.Message });
                return;
            }

            if (State != DocumentState.Disposed)
            {
                if (State != DocumentState.Rendering)
                    throw new InvalidOperationException();

                if (e.ReportError == null)
                {
                    State = DocumentState.Loading;
                    Document = new Document();
                    PrintDocument = new _PrintDocument();
                    Document.Id = e.Result;
                    this.ViewManager.SetViewModel(new DocumentLoaderModel(this.ViewManager));
                    Client.GetDocumentInfoAsync(e.Result);
                }
                else
                {
                    this.HandleError(e.ReportError);
                }
            }
        }

        /// <summary>
        /// Each non-null value's runtime type is declared as a known type, so values held as object
        /// can be written by DataContractSerializer.
        /// </summary>
        private String ParametersToString(Dictionary<string, object> parameters)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                DataContractSerializer ser = new DataContractSerializer(typeof(Dictionary<string, object>), GetParametersType(parameters));
                ser.WriteObject(ms, parameters);
                ms.Seek(0, SeekOrigin.Begin);
                using (StreamReader sr = new StreamReader(ms))
                {
                    String str = sr.ReadToEnd();
                    byte[] bytes = UTF8Encoding.UTF8.GetBytes(str);
                    return UTF8Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                }
            }
        }

        /// <summary>
        /// Builds one entry per type as assembly full name, '#', type full name. For a string value
        /// that is String's assembly name, then '#System.String'. The list is serialized in the
        /// order GetParametersType gives.
        /// </summary>
        private String ParamTypeToString(List<Type> parameterTypes)
        {
            List<String> typeNames = new List<string>();
            for (int i = 0; i < parameterTypes.Count; i++)
            {
                typeNames.Add(string.Format("{0}#{1}", parameterTypes[i].Assembly.FullName, parameterTypes[i].FullName));
            }
            using (MemoryStream ms = new MemoryStream())
            {
                var ser = new DataContractSerializer(typeof(List<string>), new List<Type> { typeof(List<string>), });
                ser.WriteObject(ms, typeNames);
                ms.Seek(0, SeekOrigin.Begin);
                using (StreamReader sr = new StreamReader(ms))
                {
                    String str = sr.ReadToEnd();
                    byte[] bytes = UTF8Encoding.UTF8.GetBytes(str);
                    return UTF8Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                }
            }
        }

        /// <summary>
        /// Runtime types of the non-null values in dictionary order. Null values are skipped, so
        /// the list can be shorter than the dictionary and can repeat a type.
        /// </summary>
        private List<Type> GetParametersType(Dictionary<string,object> parameters)
        {
            List<Type> list = new List<Type>();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                if (pair.Value == null)
                    continue;

                list.Add(pair.Value.GetType());
            }
            return list;
        }

        /// <summary>
        /// pageNumber is an index into Document.Pages. A page that already has content throws, and
        /// a pending request makes this do nothing. The index is sent as the page number and as
        /// user state for a retry.
        /// </summary>
        public void LoadPage(int pageNumber)
        {
            Page page = Document.Pages[pageNumber];
            if (page.IsLoaded)
                throw new InvalidOperationException();
            if (!page.IsLoading)
            {
                page.IsLoading = true;
                Client.GetPageInfoAsync(Document.Id, pageNumber, pageNumber);
            }
        }

        /// <summary>
        /// Print counterpart of LoadPage, using PrintDocument and PrintClient. It has no IsLoaded
        /// check; PrintClass checks that before calling.
        /// </summary>
        internal void PrintLoadPage(int pageNumber)
        {
            PrintPage printPage = PrintDocument.Pages[pageNumber];
            if (!printPage.IsLoading)
            {
                printPage.IsLoading = true;
                PrintClient.GetPageInfoAsync(Document.Id, pageNumber, pageNumber);
            }
        }

        /// <summary>
        /// Only marks the state. Pending calls still complete, and the render and document-info
        /// handlers then ignore their results.
        /// </summary>
        public void Dispose()
        {
            State = DocumentState.Disposed;
        }

        void Client_GetPageInfoCompleted(object sender, GetPageInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.Message });
                return;
            }
            GetPageInfoCompleted(e.Result, e.ReportError, e.UserState);
        }

        void Client_GetPageInfoFullRequestCompleted(object sender, GetPageInfoFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.Message });
                return;
            }
            GetPageInfoCompleted(e.Result, e.ReportError, e.UserState);
        }

        /// <summary>
        /// On success the content is stored at the index the server reports, and the viewer's
        /// PageLoaded is raised afterwards. A cache miss resends as a full request using the page
        /// number kept as user state. Other errors go to HandleError.
        /// </summary>
        void GetPageInfoCompleted(PageInfo result, ExceptionDetailBase reportError, object userState)
        {
            if (reportError == null)
            {
                // The page arrives as compressed XAML, a zip whose entry "Data" holds the page
                // text.
                using (MemoryStream ms = new MemoryStream(result.CompresedXamlPage))
                using (System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(ms))
                {
                    using (StreamReader sr = new StreamReader(zip.GetEntry("Data").Open()))
                    {
                        Document.Pages[result.PageNumber].XamlContent = sr.ReadToEnd();
                    }
                }
                ViewManager.GetService<IReportViewer>().RaisePageLoaded(new PageLoadedEventArgs { Document = Document, PageNumber = result.PageNumber });
            }
            else if (reportError is NoCachedDocumentExceptionDetail)
            {
                Client.GetPageInfoFullRequestAsync(ParametersToString(this.Parameters), ParamTypeToString(GetParametersType(this.Parameters)), ReportName, (int)userState);
            }
            else
            {
                HandleError(reportError);
            }
        }

        void PrintClient_GetPageInfoCompleted(object sender, GetPageInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.Message });
                return;
            }
            GetPageInfoCompletedPrint(e.Result, e.ReportError, e.UserState);
        }

        void PrintClient_GetPageInfoFullRequestCompleted(object sender, GetPageInfoFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.Message });
                return;
            }
            GetPageInfoCompletedPrint(e.Result, e.ReportError, e.UserState);
        }

        /// <summary>
        /// Same flow for print pages through PrintClient, but no viewer event is raised.
        /// </summary>
        void GetPageInfoCompletedPrint(PageInfo result, ExceptionDetailBase reportError, object userState)
        {
            if (reportError == null)
            {
                using (MemoryStream ms = new MemoryStream(result.CompresedXamlPage))
                using (System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(ms))
                {
                    using (StreamReader sr = new StreamReader(zip.GetEntry("Data").Open()))
                    {
                        // The PrintPage setter throws if content was already set. Its Loaded
                        // event, raised from there, is what moves PrintClass on to the next page.
                        PrintDocument.Pages[result.PageNumber].XamlContent = sr.ReadToEnd();
                    }
                }
            }
            else if (reportError is NoCachedDocumentExceptionDetail)
            {
                PrintClient.GetPageInfoFullRequestAsync(ParametersToString(this.Parameters), ParamTypeToString(GetParametersType(this.Parameters)), ReportName, (int)userState);
            }
            else
            {
                HandleError(reportError);
            }
        }

        /// <summary>
        /// Downloads one font over HTTP from the service's REST GetFont endpoint and passes the
        /// bytes to the callback. The constructor starts the request, and ResponseProceed on the
        /// same object finishes it.
        /// </summary>
        private class FontSourceQuery
        {
            private Action<string, byte[]> callback;
            private string fontFamily;

            private FontSourceQuery(string fontFamily, ReportServiceClient client, Action<string, byte[]> callback)
            {
                this.fontFamily = fontFamily;
                this.callback = callback;

                var uri = new Uri(String.Format(client.Endpoint.Address.ToString() + "/Rest/GetFont?resourceKey={0}", fontFamily));
                var request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = "GET";
                request.BeginGetResponse(ResponseProceed, request);
            }

            private void ResponseProceed(IAsyncResult result)
            {
                HttpWebRequest request = (HttpWebRequest)result.AsyncState;

                HttpWebResponse response = null;
                try
                {
                    response = (HttpWebResponse)request.EndGetResponse(result);
                }
                catch
                {
                    return;
                }

                Stream stream = response.GetResponseStream();
                var buffer = new BinaryReader(stream);
                // Reads as many bytes as the response stream reports in Length.
                var bytes = buffer.ReadBytes((int)stream.Length);

                response.Close();

                this.callback(fontFamily, bytes);
            }

            /// <summary>
            /// A null callback skips the download entirely.
            /// </summary>
            public static void GetFontSource(string fontFamily, ReportServiceClient client, Action<string, byte[]> callback)
            {
                if (callback == null)
                    return;
                new FontSourceQuery(fontFamily, client, callback);
            }
        }

        /// <summary>
        /// Ignores results after Dispose and throws in any state but Loading. Both the plain and
        /// the full-request replies end in GetDocumentInfoCompleted.
        /// </summary>
        void Client_GetDocumentInfoCompleted(object sender, GetDocumentInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.Message });
                return;
            }
            if (State != DocumentState.Disposed)
            {
                if (State != DocumentState.Loading)
                    throw new InvalidOperationException();
                GetDocumentInfoCompleted(e.Result, e.ReportError);
            }
        }

        void Client_GetDocumentInfoFullRequestCompleted(object sender, GetDocumentInfoFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.Message });
                return;
            }
            if (State != DocumentState.Disposed)
            {
                if (State != DocumentState.Loading)
                    throw new InvalidOperationException();
                GetDocumentInfoCompleted(e.Result, e.ReportError);
            }
        }

        /// <summary>
        /// On success, sets Loaded and adds one Page and one PrintPage per reported size, numbered
        /// from 1: the first size becomes page 1 at index 0. Both kinds of page point at Document.
        /// It then stores the tree, thumbnail size and title, and raises DocumentLoaded before the
        /// viewer's own event. A cache miss retries as a full request; other errors go to
        /// HandleError.
        /// </summary>
        void GetDocumentInfoCompleted(DocumentInfo result, ExceptionDetailBase reportError)
        {
            if (reportError == null)
            {
                State = DocumentState.Loaded;
                for (int i = 0; i < result.PagesSizes.Count; i++)
                {
                    Document.Pages.Add(new Page(Document, i + 1, result.PagesSizes[i].width, result.PagesSizes[i].height, ViewManager));
                    PrintDocument.Pages.Add(new PrintPage(Document, i + 1, result.PagesSizes[i].width, result.PagesSizes[i].height, ViewManager));
                }
                this.DocumentXMLTree = result.Tree;
                this.ThumbnailSize = new Size(result.ThumbnailSize.Width, result.ThumbnailSize.Height);
                Document.Title = result.Title;
                PrintDocument.Title = result.Title;
                DocumentLoaded.Raise(this, EventArgs.Empty);
                ViewManager.GetService<IReportViewer>().RaiseDocumentLoaded(new DocumentLoadedEventArgs { Document = Document });
            }
            else if (reportError is NoCachedDocumentExceptionDetail)
            {
                this.Client.GetDocumentInfoFullRequestAsync(ParametersToString(this.Parameters), ParamTypeToString(GetParametersType(this.Parameters)), ReportName);
            }
            else
            {
                HandleError(reportError);
            }
        }

        void Client_RenderCompleted(object sender, RenderCompletedEventArgs e)
        {
            if (State != DocumentState.Disposed)
            {
                if (State != DocumentState.Rendering)
                    throw new InvalidOperationException();

                if (e.ReportError == null)
                {
                    State = DocumentState.Loading;
                    Document = new Document();
                    PrintDocument = new _PrintDocument();
                    Document.Id = e.Result;
                    this.ViewManager.SetViewModel(new DocumentLoaderModel(this.ViewManager));
                    Client.GetDocumentInfoAsync(e.Result);
                }
                else
                {
                    HandleError(e.ReportError);
                }
            }
        }

        /// <summary>
        /// Sets Error and offers the error to the viewer's ReportError handlers first. If none
        /// marks it handled, it shows the view model they supplied, or an ErrorModel when they
        /// supplied none.
        /// </summary>
        void HandleError(ExceptionDetailBase exc)
        {
            this.State = DocumentState.Error;
            ReportErrorEventArgs args = new ReportErrorEventArgs { Exception = exc, Handled = false, ViewModel = null };
            ViewManager.GetService<IReportViewer>().RaiseReportError(args);
            if (!args.Handled)
                ViewManager.SetViewModel(args.ViewModel ?? new ErrorModel(this.ViewManager, exc));
        }

        /// <summary>
        /// Navigates to the REST export URL for this document id; format goes into the query
        /// unchanged.
        /// </summary>
        public void Export(string format)
        {
            string url = string.Format(Client.Endpoint.Address + "/Rest/Export?id={0}&format={1}", Document.Id, format);
            NavigationHelper.Navigate(new Uri(url));
        }

        /// <summary>
        /// format picks the REST endpoint, case-insensitively, and option is appended as a raw
        /// query fragment. For example, "PDF" with "a=1" gives
        /// /Rest/ExportPdf?id=…&amp;format=pdf&amp;a=1. For xlsx and csv no format parameter is
        /// added.
        /// </summary>
        public void Export(string format, string option)
        {
            string url = string.Empty;
            switch (format.ToLower())
            {
                case "excel":
                    url = string.Format(Client.Endpoint.Address + "/Rest/ExportExcel?id={0}&format=excel&{2}",
                        Document.Id, format, option);
                    break;
                case "pdf":
                    url = string.Format(Client.Endpoint.Address + "/Rest/ExportPdf?id={0}&format=pdf&{2}",
                        Document.Id, format, option);
                    break;
                case "xlsx":
                    url = string.Format(Client.Endpoint.Address + "/Rest/ExportXlsx?id={0}&{2}",
                        Document.Id, format, option);
                    break;
                case "csv":
                    url = string.Format(Client.Endpoint.Address + "/Rest/ExportCsv?id={0}&{1}",
                        Document.Id, option);
                    break;
            }

            NavigationHelper.Navigate(new Uri(url));
        }

        /// <summary>
        /// The callback rides as user state and is invoked from Client_ExportToStreamCompleted.
        /// </summary>
        public void ExportToStream(string format, ExportOptions exportOptions, Action<ExportResult> callBack)
        {
            Client.ExportToStreamAsync(Document.Id, format, exportOptions.GetOptionsDictionary(), callBack);
        }

        /// <summary>
        /// The caller's callback travels as UserState, so every ExportToStream request carries its
        /// own completion handler; a call that fails in transport reaches it as Failed.
        /// </summary>
        void Client_ExportToStreamCompleted(object sender, ExportToStreamCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                (e.UserState as Action<ExportResult>).Invoke(new ExportResult { ExportStatus = ExportStatus.Failed, ExceptionDetails = new ExceptionDetailBase { Message = e.Error.Message } });
                return;
            }
            (e.UserState as Action<ExportResult>).Invoke(new ExportResult
            {
                ExceptionDetails = e.Result.ExceptionDetails,
                ExportBytes = e.Result.ExportBytes,
                ExportStatus = e.Result.ExportStatus,
                FileExtension = e.Result.FileExtension,
                MimeType = e.Result.MimeType
            });
        }

        /// <summary>
        /// Printing here goes through the server's REST Print URL rather than PrintClass.
        /// </summary>
        public void Print()
        {
            string uri = string.Format("{0}/Rest/Print?id={1}", Client.Endpoint.Address, Document.Id);
            NavigationHelper.Navigate(new Uri(uri), true);
        }

        public SearchResult SearchResult
        {
            get { return _searchResult; }
            set { _searchResult = value; }
        }

        public bool TextNotFound
        {
            get { return textNotFound; }
            set { textNotFound = value; }
        }

        public bool IsSearchWathermarkVisible
        {
            get { return _isSearchWathermarkVisible; }
            set { _isSearchWathermarkVisible = value; }
        }

        /// <summary>
        /// Continues from the last result unless fromBeginning, which starts at control 0 on page
        /// 0. The options double as user state, so a cache-miss retry resends the same search.
        /// </summary>
        public void Search(string text, SearchDirection direction, bool fromBeginning)
        {
            var startLocation = _searchResult;
            if (fromBeginning)
                startLocation = new SearchResult { ControlIndex = 0, PageIndex = 0 };
            var options = new FindOptions
            {
                Direction = direction,
                FindText = text,
                StartLocation = startLocation
            };
            Client.FindAsync(Document.Id, options, options);
        }

        void Client_FindCompleted(object sender, FindCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.Message });
                return;
            }
            FindCompleted(e.Result, e.ReportError, e.UserState);
        }

        void Client_FindFullRequestCompleted(object sender, FindFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.Message });
                return;
            }
            FindCompleted(e.Result, e.ReportError, e.UserState);
        }

        /// <summary>
        /// The new result replaces the stored one even when nothing was found, so the next search
        /// starts from it. When found, the not-found flag is cleared, history is recorded if the
        /// control changed, and the region is shown. Otherwise the flag is set, the not-found
        /// message is shown and the shown result is reset.
        /// </summary>
        void FindCompleted(SearchResult result, ExceptionDetailBase reportError, object userState)
        {
            if (reportError == null)
            {
                var lastSearchResult = _searchResult;
                _searchResult = result;
                if (_searchResult.TextFound)
                {
                    textNotFound = false;
                    RememberSearchHistory(lastSearchResult);
                    ViewManager.ViewModel.ShowSearchResult(result.Region);
                }
                else
                {
                    textNotFound = true;
                    ViewManager.PrintNotFound();
                    ViewManager.ViewModel.ResetSearchResult();
                }
            }
            else if (reportError is NoCachedDocumentExceptionDetail)
            {
                Client.FindFullRequestAsync(ParametersToString(this.Parameters), ParamTypeToString(GetParametersType(this.Parameters)), ReportName, (FindOptions)userState);
            }
            else
            {
                HandleError(reportError);
            }
        }

        /// <summary>
        /// A view model is remembered only with no earlier result or when the match moved to
        /// another control, so several hits in one control make one entry.
        /// </summary>
        private void RememberSearchHistory(SearchResult oldSearchResult)
        {
            if (oldSearchResult == null ||
                oldSearchResult.ControlIndex != _searchResult.ControlIndex)
            {
                ViewManager.RememberViewModel();
            }
        }

        /// <summary>
        /// Passed to FontsManager in the constructor; it uses Client, which RenderDocument sets.
        /// </summary>
        private void OnGetFontSource(string fontFamily, Action<string, byte[]> callback)
        {
            FontSourceQuery.GetFontSource(fontFamily, this.Client, callback);
        }
    }
}
