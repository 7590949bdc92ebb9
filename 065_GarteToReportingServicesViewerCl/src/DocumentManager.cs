/*
 * Drives one report through its life on the client: it opens a service client, loads a report or a
 * drill-through target, asks for credentials or parameters, renders, fetches document and page
 * data, and serves toggling, sorting, search, bookmarks, thumbnails, export and fonts. Each
 * request is asynchronous. Its completion handler checks for a transport error, repeats a request
 * whose server execution left the cache as a full request carrying the stored credentials,
 * parameters, language and culture, then moves State and swaps the view model. LoadDocument or
 * LoadDrillthroughTargetDocument must run first, because the other requests go through the Client
 * they create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Channels;
using System.Windows;
using System.Windows          .Controls;
using GarteTo.ReportingServices.Viewer.Client.Utils;
namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Менеджер отчета на клиенте.
    /// </summary>
    internal class DocumentManager
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="viewManager">Ссылка на менеджер вывода данных.</param>
        internal DocumentManager(ViewManager viewManager)
            : this(viewManager, null)
        {
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="viewManager">Ссылка на менеджер вывода данных.</param>
        /// <param name="executionInfo">Описывает информацию о текущем документе (идентификатор документа, параметры и т.д.).</param>
        internal DocumentManager(ViewManager viewManager, ReportService.ReportExecutionInfo executionInfo)
        {
            // The field is set first because the ViewManager property reads it, and the
            // SetViewModel call below goes through that property.
            this.viewManager = viewManager;  

            // State starts as Init. Both load methods throw InvalidOperationException in any other
            // state, and ReceiveExecutionInfo copies a new execution info into ExecutionInfo only
            // while State is Init.
            State = DocumentState.Init;

            // For a drill-through document this is the parent's execution info, and
            // LoadDrillthroughTargetDocument sends its request only when that info has an
            // ExecutionID; with the one-argument constructor it stays null until an execution info
            // arrives.
            ExecutionInfo = executionInfo;

            // The initializer view model is shown until the load methods or later handlers replace
            // it.
            ViewManager.SetViewModel(new DocumentInitializerModel(ViewManager), false);

            ThumbnailCollection = new ThumbnailImageCollection();

            // OnGetFontSource passes Client to the font query, so fonts can be fetched only after
            // one of the load methods has created the service client.
            fontsManager = Fonts.FontsManager.GetInstance(OnGetFontSource);
        }

        #region loading document

        /// <summary>
        /// Описывает информацию о выполнении отчетного документа (идентификатор документа, параметры и т.д.).
        /// </summary>
        public ReportService.ReportExecutionInfo CurrentExecutionInfo { get; private set; }

        /// <summary>
        /// Execution info taken while State was Init, or the parent's info given to the
        /// constructor. Toggle, sort, search and drill-through loading use its ExecutionID, while
        /// paging, rendering, thumbnails and the other requests use CurrentExecutionInfo.
        /// </summary>
        public ReportService.ReportExecutionInfo ExecutionInfo {get; private set;}

        /// <summary>
        /// Sends the current execution together with the stored credentials, parameters, language
        /// and culture plus the item id; Client_GetDrillThroughInfoCompleted hands the server's
        /// answer to the viewer.
        /// </summary>
        public void StartGetDrillThroughInfo(string drillThoughId)
        {
            Client.GetDrillThroughInfoAsync(CurrentExecutionInfo.ExecutionID, CurrentExecutionInfo.ReportName, CurrentExecutionInfo.HistoryID,
                                            credentialsCollection, parametersCollection, parametersLanguage, this.SSRSRenderingCulture, drillThoughId);
        }

        /// <summary>
        /// Загружает готовый к просмотру документ.
        /// </summary>
        public void LoadDocument(string reportName, string historyID, List<Parameter> parameters, Binding binding)
        {
            // Loading is allowed only from Init; once ReceiveExecutionInfo or HandleError has
            // moved State on, a second call throws.
            if (State != DocumentState.Init)
                throw new System.InvalidOperationException();

            System.ServiceModel.EndpointAddress endpontAddress = new System.ServiceModel.EndpointAddress(ViewManager.GetService<IReportViewer>().ServiceUrl);
            // For an https service address a BasicHttpBinding is switched to transport security;
            // the binding object passed in is changed in place, and other binding types are used
            // as given.
            if (ViewManager.GetService<IReportViewer>().ServiceUrl.StartsWith("https://") && binding is System.ServiceModel.BasicHttpBinding)
            {
                ((System.ServiceModel.BasicHttpBinding)binding).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
            }
            // The completion handlers are attached to this one proxy instance, so replacing Client
            // would leave them on the old one.
            Client = new ReportService.ReportServiceClient(binding, endpontAddress);
            Client.ListExportsFormatsCompleted += Client_ListExportsFormatsCompleted;

            Client.GetCustomExportFiltersCompleted += Client_GetCustomExportFiltersCompleted;
            Client.SortCompleted += Client_SortCompleted;
            Client.ToggleItemCompleted += Client_ToogleItemCompleted;
            Client.ToggleItemPageNumberCompleted += Client_ToogleItemPageNumberCompleted;
            Client.LoadReportCompleted += Client_LoadReportCompleted;
            Client.RenderCompleted += Client_RenderCompleted;
            Client.SetDataSourcesCredentialsCompleted += Client_SetDataSourcesCredentialsCompleted;
            Client.SetDataSourcesCredentialsFullRequestCompleted += Client_SetDataSourcesCredentialsFullRequestCompleted;
            Client.SetParametersCompleted += Client_SetParametersCompleted;
            Client.SetParametersFullRequestCompleted += Client_SetParametersFullRequestCompleted;
            Client.GetDocumentInfoCompleted += Client_GetDocumentInfoCompleted;
            Client.GetPageInfoCompleted += Client_GetPageInfoCompleted;
            Client.GetPageInfoFullRequestCompleted += Client_GetPageInfoFullRequestCompleted;
            Client.GetDocumentInfoFullRequestCompleted += Client_GetDocumentInfoFullRequestCompleted;
            Client.FindCompleted += Client_FindCompleted;
            Client.LoadDrillthroughTargetCompleted += Client_LoadDrillthroughTargetCompleted;
            Client.LoadDrillthroughTargetFullRequestCompleted += Client_LoadDrillthroughTargetFullRequestCompleted;
            Client.GetDrillThroughInfoCompleted += Client_GetDrillThroughInfoCompleted;
            // Without custom credentials the export formats, custom export filters and report load
            // are requested at once; with them, these three calls wait for
            // Client_LogonUserCompleted, so the report arguments are kept in fields until then.
            if (CustomAuthenticationCredential == null)
            {
                Client.ListExportsFormatsAsync();
                Client.GetCustomExportFiltersAsync(new ReportService.ThumbnailSize() { Height = 32, Width = 32 });
                // The same parameter list comes back in Client_LoadReportCompleted as e.UserState
                // and is applied there.
                Client.LoadReportAsync(reportName, historyID, parameters);
            }
            else
            {
                // The logon handler is attached only on this path, so a logon answer reaches this
                // manager only when custom credentials were set before loading.
                Client.LogonUserCompleted += Client_LogonUserCompleted;
                this.reportName = reportName;
                this.historyID = historyID;
                this.parameters = parameters;
                Client.LogonUserAsync(CustomAuthenticationCredential.UserName,
                    CustomAuthenticationCredential.Password,
                    CustomAuthenticationCredential.Authority);
            }
            // These handlers are attached after the requests above start; the requests they serve
            // are sent only later, by Logoff, GetPageThumbnail, RenderCurrentReport and
            // ReceiveExecutionInfo after the report has loaded.
            Client.LogoffCompleted += new System.EventHandler<ReportService.LogoffCompletedEventArgs>(Client_LogoffCompleted);
            Client.RenderWithCultureInfoCompleted += new System.EventHandler<ReportService.RenderWithCultureInfoCompletedEventArgs>(Client_RenderWithCultureInfoCompleted);
            Client.RenderWithCultureInfoFullRequestCompleted += new System.EventHandler<ReportService.RenderWithCultureInfoFullRequestCompletedEventArgs>(Client_RenderWithCultureInfoFullRequestCompleted);
            Client.GetPageThumbnailCompleted += Client_GetPageThumbnailCompleted;
        }


        /// <summary>
        /// A transport failure becomes a report error through HandleError; otherwise the server's
        /// drill-through answer goes straight to the viewer, whatever State is.
        /// </summary>
        private void Client_GetDrillThroughInfoCompleted(object sender, GarteTo.ReportingServices.Viewer.Client.ReportService.GetDrillThroughInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            ViewManager.GetService<IReportViewer>().HandleCustomHyperlinkClick(e.Result);
        }

        /// <summary>
        /// Logoff has no success step: a transport error or an error detail in Result is reported,
        /// and a null Result is left without action.
        /// </summary>
        private void Client_LogoffCompleted(object sender, ReportService.LogoffCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
            }
            else if (e.Result != null)
            {
                HandleError(e.Result);
            }
        }

        /// <summary>
        /// Logon counts as successful only when there is neither a transport error nor an error
        /// detail in Result; only then are the three deferred requests sent with the report name,
        /// history ID and parameters saved by LoadDocument.
        /// </summary>
        private void Client_LogonUserCompleted(object sender, ReportService.LogonUserCompletedEventArgs e)
        {
            if (e.Error == null && e.Result == null)
            {
                Client.ListExportsFormatsAsync();
                Client.GetCustomExportFiltersAsync(new ReportService.ThumbnailSize() { Height = 32, Width = 32 });
                Client.LoadReportAsync(reportName, historyID, parameters);
            }
            else if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
            }
            else
            {
                HandleError(e.Result);
            }
        }

        /// <summary>
        /// This is the fallback path used after an out-of-cache error; like the other handlers it
        /// checks e.Error before touching State.
        /// </summary>
        private void Client_LoadDrillthroughTargetFullRequestCompleted(object sender, ReportService.LoadDrillthroughTargetFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            // A manager disposed while the request was in flight drops the result instead of
            // moving State.
            if (State != DocumentState.Disposed)
            {
                ReceiveExecutionInfo(e.Result, e.ReportError);
            }
        }

        /// <summary>
        /// Fallback result for a page request whose execution had left the server cache; it follows
        /// Client_GetPageInfoCompleted but has no out-of-cache check of its own.
        /// </summary>
        private void Client_GetPageInfoFullRequestCompleted(object sender, ReportService.GetPageInfoFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (State != DocumentState.Disposed)
            {
                if (e.ReportError == null)
                {
                    ReceivePageInfo(e.Result);
                    // A client-side search hit on a page that was not loaded yet is finished by
                    // PageContent_SizeChanged once that page's Grid content changes size; the hook
                    // is attached here because this is where the page content arrives.
                    if (_needSearchComplete && Document.Pages[_searchResult.PageIndex].PageContent != null &&
                        Document.Pages[_searchResult.PageIndex].PageContent is Grid)
                    {
                        ((Grid)Document.Pages[_searchResult.PageIndex].PageContent).SizeChanged +=
                            PageContent_SizeChanged;
                    }

                    // The viewer learns of each page as it arrives, with the page number the
                    // server returned.
                    ViewManager.GetService<IReportViewer>().RaisePageLoaded(new PageLoadedEventArgs()
                    {
                        Document = Document,
                        PageNumber = e.Result.PageNumber
                    });
                }
                else
                {
                    HandleError(e.ReportError);
                }
            }
        }

        /// <summary>
        /// Fallback for the document info request. State must still be Loading, as set when
        /// rendering completed; any other state except Disposed throws InvalidOperationException.
        /// </summary>
        private void Client_GetDocumentInfoFullRequestCompleted(object sender, ReportService.GetDocumentInfoFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.Message });
                return;
            }
            if (State != DocumentState.Disposed)
            {
                if (State != DocumentState.Loading)
                    throw new System.InvalidOperationException();
                if (e.reportError != null)
                {
                    HandleError(e.reportError);
                    return;
                }

                // State becomes Loaded before ReceiveDocumentInfo, so DocumentLoaded subscribers
                // already see the final state.
                State = DocumentState.Loaded;
                ReceiveDocumentInfo(e.Result);
            }
        }

        /// <summary>
        /// Fallback render result; like the normal render handler it requires State Rendering, then
        /// starts a fresh Document and passes e.Result on to GetDocumentInfoAsync.
        /// </summary>
        private void Client_RenderWithCultureInfoFullRequestCompleted(object sender, ReportService.RenderWithCultureInfoFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.Message });
                return;
            }
            if (State != DocumentState.Disposed)
            {
                if (State != DocumentState.Rendering)
                    throw new System.InvalidOperationException();
                if (e.ReportError == null)
                {
                    // Loading is set before the request so Client_GetDocumentInfoCompleted finds
                    // the state it checks for.
                    State = DocumentState.Loading;
                    // A new Document replaces the previous one, so pages from an earlier render
                    // are not mixed into the new page list.
                    Document = new Document();

                    ViewManager.SetViewModel(new DocumentLoaderModel(ViewManager), false);
                    Client.GetDocumentInfoAsync(e.Result);
                }
                else
                {
                    HandleError(e.ReportError);
                }
            }
        }

        /// <summary>
        /// Does nothing before a load method has created Client; the answer goes to
        /// Client_LogoffCompleted, which reports only failures.
        /// </summary>
        public void Logoff()
        {
            if (Client != null)
                Client.LogoffAsync();
        }

        private void Client_RenderWithCultureInfoCompleted(object sender, ReportService.RenderWithCultureInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.Message });
                return;
            }
            // A server that has lost the execution from its cache returns
            // ExecutionOutOfCacheExceptionDetail. The request is then repeated as a full request
            // carrying report name, history, credentials, parameters and culture. This check comes
            // after e.Error because ReportError throws while Error is set.
            if (e.ReportError != null && e.ReportError is ReportService.ExecutionOutOfCacheExceptionDetail)
            {
                Client.RenderWithCultureInfoFullRequestAsync(CurrentExecutionInfo.ReportName, CurrentExecutionInfo.HistoryID,
                                            credentialsCollection, parametersCollection, parametersLanguage, this.SSRSRenderingCulture);
                return;
            }
            // From here on a disposed manager ignores the result, and any state other than
            // Rendering throws.
            if (State != DocumentState.Disposed)
            {
                if (State != DocumentState.Rendering)
                    throw new System.InvalidOperationException();
                if (e.ReportError == null)
                {
                    State = DocumentState.Loading;
                    Document = new Document();

                    ViewManager.SetViewModel(new DocumentLoaderModel(ViewManager), false);
                    Client.GetDocumentInfoAsync(e.Result);
                }
                else
                    HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// Запускает процесс получения информации о миниатюре выбранной страницы документа.
        /// </summary>
        /// <param name="pageNumber">Номер страницы документа.</param>
        public void GetPageThumbnail(int pageNumber)
        {
            // The page number is sent as given; the completion handler treats Result.PageNumber as
            // a zero-based index into ThumbnailCollection.
            Client.GetPageThumbnailAsync(pageNumber, CurrentExecutionInfo.ExecutionID);
        }

        private void Client_GetPageThumbnailCompleted(object sender, ReportService.GetPageThumbnailCompletedEventArgs e)
        {
            // A failed request or a null result is ignored without notice: no thumbnail and no event.
            if (e.Error == null && e.Result != null)
            {
                byte[] data = e.Result.ThumbnailImage;
                // The bytes are copied into a fresh stream and its position reset to 0, since
                // Write leaves it at the end and BitmapImage.SetSource reads from the current
                // position.
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                stream.Write(data, 0, data.Length);
                stream.Position = 0;

                System.Windows.Media.Imaging.BitmapImage biximgNew = new System.Windows.Media.Imaging.BitmapImage();
                biximgNew.SetSource(stream);

                ThumbnailLoadedEventArgs thumbnailLoadedParams = new ThumbnailLoadedEventArgs();
                thumbnailLoadedParams.ImageSource = biximgNew;
                thumbnailLoadedParams.PageNumber = e.Result.PageNumber;

                // An index outside the collection, for example after ThumbnailCollection was
                // cleared for a new document, still raises ThumbnailLoaded but updates no entry.
                if (e.Result.PageNumber < ThumbnailCollection.Count)
                {
                    ThumbnailCollection[e.Result.PageNumber]._Source = biximgNew;
                    ThumbnailCollection[e.Result.PageNumber].Loaded = true;
                }

                // The event is raised with the service proxy as sender, not this manager.
                if (ThumbnailLoadedHandler != null)
                {
                    ThumbnailLoadedHandler(sender, thumbnailLoadedParams);
                }
            }
        }

        /// <summary>
        /// Загружает готовый к просмотру документ.
        /// </summary>
        /// <param name="reportName">Имя документа.</param>
        public void LoadDrillthroughTargetDocument(string reportName, Binding binding)
        {
            // Same precondition as LoadDocument; the value in reportName is stored as
            // drillThroughID and sent as the drill-through target.
            if (State != DocumentState.Init)
                throw new System.InvalidOperationException();

            if (ViewManager.GetService<IReportViewer>().ServiceUrl.StartsWith("https://") && binding is System.ServiceModel.BasicHttpBinding)
            {
                ((System.ServiceModel.BasicHttpBinding)binding).Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
            }
            System.ServiceModel.EndpointAddress endpontAddress = new System.ServiceModel.EndpointAddress(ViewManager.GetService<IReportViewer>().ServiceUrl);
            // Attaches the same handlers as LoadDocument except those for custom export filters,
            // logon and logoff, and sends no export list, filter or logon request.
            Client = new ReportService.ReportServiceClient(binding, endpontAddress);
            Client.ListExportsFormatsCompleted += Client_ListExportsFormatsCompleted;
            Client.SortCompleted += Client_SortCompleted;
            Client.ToggleItemCompleted += Client_ToogleItemCompleted;
            Client.ToggleItemPageNumberCompleted += Client_ToogleItemPageNumberCompleted;
            Client.LoadReportCompleted += Client_LoadReportCompleted;
            Client.RenderCompleted += Client_RenderCompleted;
            Client.SetDataSourcesCredentialsCompleted += Client_SetDataSourcesCredentialsCompleted;
            Client.SetDataSourcesCredentialsFullRequestCompleted += Client_SetDataSourcesCredentialsFullRequestCompleted;
            Client.SetParametersCompleted += Client_SetParametersCompleted;
            Client.SetParametersFullRequestCompleted += Client_SetParametersFullRequestCompleted;
            Client.GetDocumentInfoCompleted += Client_GetDocumentInfoCompleted;
            Client.GetDocumentInfoFullRequestCompleted += Client_GetDocumentInfoFullRequestCompleted;
            Client.GetPageInfoCompleted += Client_GetPageInfoCompleted;
            Client.GetPageInfoFullRequestCompleted += Client_GetPageInfoFullRequestCompleted;
            Client.FindCompleted += Client_FindCompleted;
            Client.LoadDrillthroughTargetCompleted += Client_LoadDrillthroughTargetCompleted;
            Client.LoadDrillthroughTargetFullRequestCompleted += Client_LoadDrillthroughTargetFullRequestCompleted;
            Client.GetDrillThroughInfoCompleted += Client_GetDrillThroughInfoCompleted;
            Client.RenderWithCultureInfoCompleted += Client_RenderWithCultureInfoCompleted;
            Client.RenderWithCultureInfoFullRequestCompleted += Client_RenderWithCultureInfoFullRequestCompleted;
            // The drill-through needs the parent execution passed to the constructor; without its
            // ExecutionID no request is sent and the manager stays in Init.
            if (ExecutionInfo != null && ExecutionInfo.ExecutionID != null)
            {
                // Kept so Client_LoadDrillthroughTargetCompleted can repeat the request as a full
                // request if the parent execution is out of cache.
                drillThroughID = reportName;
                Client.LoadDrillthroughTargetAsync(ExecutionInfo.ExecutionID, reportName);
            }

            Client.GetPageThumbnailCompleted += Client_GetPageThumbnailCompleted;
        }

        /// <summary>
        /// Full-request fallback after SetDataSourcesCredentials; a report error or the new
        /// execution info goes through ReceiveExecutionInfo, which drops it for a disposed manager.
        /// </summary>
        private void Client_SetDataSourcesCredentialsFullRequestCompleted(object sender, ReportService.SetDataSourcesCredentialsFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            ReceiveExecutionInfo(e.Result, e.ReportError);
        }

        /// <summary>
        /// Result of the parameter fallback request, handled the same way as the credentials
        /// fallback above.
        /// </summary>
        private void Client_SetParametersFullRequestCompleted(object sender, ReportService.SetParametersFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            ReceiveExecutionInfo(e.Result, e.ReportError);
        }

        #endregion

        #region work with view

        /// <summary>
        /// Id of the item last toggled by ToggleItem; the page-number handler searches the page for
        /// it on the client.
        /// </summary>
        internal string ToggleItemID { get; set; }
        /// <summary>
        /// Region of the toggled item; it must be non-null when
        /// Client_ToogleItemPageNumberCompleted gets a page other than -1, and that handler resets
        /// it to page -1 afterwards.
        /// </summary>
        internal ReportRegion ToggleItemReportRegion { get; set; }

        /// <summary>
        /// Starts the wait indicator, which Client_ToogleItemCompleted stops after re-rendering or
        /// reporting the server's error.
        /// </summary>
        public void ToggleItem(string toggleParams)
        {
            ToggleItemID = toggleParams;
            ViewManager.GetService<IReportViewer>().StartWaiting();
            Client.ToggleItemAsync(ExecutionInfo.ExecutionID, toggleParams);
        }

        public void Sort(string sortParams)
        {
            ViewManager.GetService<IReportViewer>().StartWaiting();

            // sortParams is split on ';'. Example: "Col1;Descending" gives two parts and sorts
            // Descending, "Col1" alone sorts with None, and an unknown second word also gives
            // None.
            string[] parameters = sortParams.Split(';');
            Client.SortAsync(ExecutionInfo.ExecutionID, parameters[0], parameters.Length == 1 ? ReportService.SortDirectionEnum.None : GetSortDirectionEnum(parameters[1]));
        }

        /// <summary>
        /// Matches only the exact, case-sensitive words Ascending and Descending; anything else,
        /// such as "ascending", gives None.
        /// </summary>
        private ReportService.SortDirectionEnum GetSortDirectionEnum(string val)
        {
            if (val == "Ascending")
                return ReportService.SortDirectionEnum.Ascending;

            if (val == "Descending")
                return ReportService.SortDirectionEnum.Descending;

            return ReportService.SortDirectionEnum.None;
        }

        /// <summary>
        /// A successful toggle changes the rendered output, so the whole current execution is
        /// rendered again.
        /// </summary>
        private void Client_ToogleItemCompleted(object sender, ReportService.ToggleItemCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.reportError != null)
            {
                HandleError(e.reportError);
            }
            else
            {
                RenderCurrentReport();
            }
            
            ViewManager.GetService<IReportViewer>().StopWaiting();
        }

        /// <summary>
        /// Asks the server on which one-based page the toggled item now lies;
        /// Client_ToogleItemPageNumberCompleted handles the answer and treats -1 as no page.
        /// </summary>
        internal void ToogleItemPageNumber(string toggleItem)
        {
            Client.ToggleItemPageNumberAsync(CurrentExecutionInfo.ExecutionID, toggleItem);
        }

        private void Client_ToogleItemPageNumberCompleted(object sender, ReportService.ToggleItemPageNumberCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.reportError != null)
            {
                HandleError(e.reportError);
                return;
            }
            // A result of -1 skips all navigation and only resets the region.
            if (e.Result != -1)
            {
                // A move to another page, or a remembered page beyond the page count, jumps to the
                // new page. Example: the item was on page 2 and the server answers 4, so the
                // region becomes page 4, the view goes to 4, and Pages[3] is searched.
                if (e.Result != ToggleItemReportRegion.PageNumber || Document.Pages.Count < ToggleItemReportRegion.PageNumber)
                {
                    ToggleItemReportRegion = new ReportRegion(e.Result, new Rect());
                    ViewManager.ViewModel.PageNumber = e.Result;
                    // Pages are one-based here, so page n is Pages[n - 1]. An unloaded page defers
                    // the client-side search to Page_ExtendedSizeChanged, which also does the
                    // reset that this early return skips.
                    if (!Document.Pages[e.Result - 1].IsLoaded)
                    {
                        Document.Pages[e.Result - 1].ExtendedSizeChanged += Page_ExtendedSizeChanged;
                        return;
                    }
                    ToggleItemReportRegion = ViewManager.ViewModel.MakeClientSideToggleItemSearch(ToggleItemID,
                                                                                    ToggleItemReportRegion);
                    if (ToggleItemReportRegion.PageNumber != -1 && Document.Pages.Count >= ToggleItemReportRegion.PageNumber)
                    {
                        ViewManager.ViewModel.EnsureVisible(ToggleItemReportRegion);
                    }
                }
                else if (ToggleItemReportRegion.PageNumber != -1)
                {
                    // Same page as before: the view returns to the stored rectangle's top-left
                    // corner instead of searching again.
                    if (Document.Pages.Count >= ToggleItemReportRegion.PageNumber)
                    {
                        ViewManager.ViewModel.RestorePosition(
                            new Point(ToggleItemReportRegion.Rectangle.X,
                                      ToggleItemReportRegion.Rectangle.Y),
                                      ToggleItemReportRegion.PageNumber);
                    }
                }
            }
            // Reset so a later answer is not compared against a stale region.
            ToggleItemReportRegion = new ReportRegion(-1, new Rect());
        }

        /// <summary>
        /// One-shot handler: it unsubscribes itself, searches the newly sized page for
        /// ToggleItemID, scrolls to the region found if its page is valid, then resets the region.
        /// </summary>
        private void Page_ExtendedSizeChanged(object sender, System.EventArgs e)
        {
            Page page = sender as Page;
            if (page != null)
            {
                page.ExtendedSizeChanged -= Page_ExtendedSizeChanged;
            }
            ToggleItemReportRegion = ViewManager.ViewModel.MakeClientSideToggleItemSearch(ToggleItemID,
                                                                            ToggleItemReportRegion);
            if (ToggleItemReportRegion.PageNumber != -1 && Document.Pages.Count >= ToggleItemReportRegion.PageNumber)
            {
                ViewManager.ViewModel.EnsureVisible(ToggleItemReportRegion);
            }
            ToggleItemReportRegion = new ReportRegion(-1, new Rect());
        }

        /// <summary>
        /// Same flow as Client_ToogleItemCompleted: re-render on success, report the server's error
        /// otherwise, then stop the wait indicator.
        /// </summary>
        private void Client_SortCompleted(object sender, ReportService.SortCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.reportError != null)
            {
                HandleError(e.reportError);
            }
            else
            {
                RenderCurrentReport();
            }
            
            ViewManager.GetService<IReportViewer>().StopWaiting();
        }

        private void Client_SetParametersCompleted(object sender, ReportService.SetParametersCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            // An out-of-cache error repeats the request in full with report name, history ID,
            // stored credentials, parameters and culture; the answer comes to
            // Client_SetParametersFullRequestCompleted.
            if (e.ReportError != null && e.ReportError is ReportService.ExecutionOutOfCacheExceptionDetail)
            {
                Client.SetParametersFullRequestAsync(CurrentExecutionInfo.ReportName, CurrentExecutionInfo.HistoryID,
                                            credentialsCollection, parametersCollection, this.SSRSRenderingCulture);
                return;
            }
            ReceiveExecutionInfo(e.Result, e.ReportError);
        }

        private void Client_SetDataSourcesCredentialsCompleted(object sender, ReportService.SetDataSourcesCredentialsCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            // The credentials fallback carries only the report name, history ID and the
            // credentials stored by SetCredentials.
            if (e.ReportError != null && e.ReportError is ReportService.ExecutionOutOfCacheExceptionDetail)
            {
                Client.SetDataSourcesCredentialsFullRequestAsync(CurrentExecutionInfo.ReportName, CurrentExecutionInfo.HistoryID,
                                            credentialsCollection);
                return;
            }

            ReceiveExecutionInfo(e.Result, e.ReportError);
        }

        private void Client_ListExportsFormatsCompleted(object sender, ReportService.ListExportsFormatsCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.ReportError != null)
            {
                HandleError(e.ReportError);
                return;
            }

            var Formats = e.Result;

            // The viewer receives a new list copied from e.Result.
            ViewManager.GetService<IReportViewer>().SetExportsList(new List<ReportService.ExportsEnum>(Formats));
        }

        private void Client_GetCustomExportFiltersCompleted(object sender, ReportService.GetCustomExportFiltersCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.ReportError != null)
            {
                HandleError(e.ReportError);
                return;
            }
            // CustomFilters is created on first use and then only grows; a filter whose
            // ExportFilterName is already present is skipped, so repeated answers add no
            // duplicates.
            if (CustomFilters == null)
                CustomFilters = new List<ReportService.ExportFilter>();

            foreach (var filter in e.Result)
                if (CustomFilters.Count(f => f.ExportFilterName == filter.ExportFilterName) == 0)
                    CustomFilters.Add(filter);

            // Raised after each successful filter answer, even when no new filter was added.
            ExportsFormatsLoadedHandler(this, System.EventArgs.Empty);
        }

        private void Client_LoadDrillthroughTargetCompleted(object sender, ReportService.LoadDrillthroughTargetCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            // An out-of-cache error for the parent execution repeats the drill-through as a full
            // request built from the parent's ExecutionInfo and the stored drillThroughID.
            if (e.ReportError != null && e.ReportError is ReportService.ExecutionOutOfCacheExceptionDetail)
            {
                Client.LoadDrillthroughTargetFullRequestAsync(ExecutionInfo.ReportName, ExecutionInfo.HistoryID,
                                            credentialsCollection, parametersCollection, parametersLanguage, this.SSRSRenderingCulture, drillThroughID);
                return;
            }
            if (State != DocumentState.Disposed)
            {
                ReceiveExecutionInfo(e.Result, e.ReportError);
            }
        }

        private void Client_LoadReportCompleted(object sender, ReportService.LoadReportCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.ReportError != null)
            {
                HandleError(e.ReportError);
                return;
            }
            if (State != DocumentState.Disposed)
            {
                // e.UserState, cast to a parameter list or null if it is anything else, lets
                // ReceiveExecutionInfo apply the values given to LoadDocument.
                ReceiveExecutionInfo(e.Result, e.ReportError, e.UserState as List<Parameter>);
            }
        }

        /// <summary>
        /// Entry point for most handlers: drops the result for a disposed manager, otherwise
        /// forwards it with no parameters to apply.
        /// </summary>
        private void ReceiveExecutionInfo(ReportService.ReportExecutionInfo exectionInfo, ReportService.ExceptionDetailBase exceptionDetailBase)
        {
            if (State != DocumentState.Disposed)
            {
                ReceiveExecutionInfo(exectionInfo, exceptionDetailBase, null);
            }
        }

        /// <summary>
        /// A server error detail goes to HandleError; only an error-free result moves the document
        /// on.
        /// </summary>
        private void ReceiveExecutionInfo(ReportService.ReportExecutionInfo exectionInfo, ReportService.ExceptionDetailBase exceptionDetailBase, List<Parameter> parameters)
        {
            if (exceptionDetailBase != null)
            {
                HandleError(exceptionDetailBase);
            }
            else
            {
                ReceiveExecutionInfo(exectionInfo, parameters);
            }
        }

        /// <summary>
        /// Chooses the next step from the execution info: apply given parameters, ask for
        /// credentials, ask for parameters, or render.
        /// </summary>
        internal void ReceiveExecutionInfo(ReportService.ReportExecutionInfo exectionInfo, List<Parameter> parameters)
        {
            // Each call replaces CurrentExecutionInfo, while ExecutionInfo is refreshed only in
            // Init, which SetCredentials and SetParameters with Init restore.
            CurrentExecutionInfo = exectionInfo;
            if (State == DocumentState.Init)
                ExecutionInfo = CurrentExecutionInfo;
            if (CurrentExecutionInfo.NeedProcessing)
            {
                // Given values are applied once: SetParameters sends them and its completion calls
                // back here with null parameters, so this branch does not repeat.
                if (parameters != null && parameters.Count > 0)
                {
                    var values = new List<ReportService.ReportParameterValue>();
                    foreach (var reportParameter in CurrentExecutionInfo.Parameters)
                    {
                        // Only values whose name matches a report parameter and whose value is not
                        // null are kept, as strings. Example: given A=5, B=null and Z=1 for report
                        // parameters A and B, only A="5" is sent.
                        List<ReportService.ReportParameterValue> value = parameters.Where(p => p.Name == reportParameter.Name).Where(p => p.Value != null).Select(p => new GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue { Name = p.Name, Value = p.Value.ToString() }).ToList();
                        values.AddRange(value);
                    }
                    SetParameters(values, DocumentState.Init);
                }
                else
                {
                    // Credentials come before parameters, so a report needing both first asks for
                    // credentials.
                    if (CurrentExecutionInfo.CredentialsRequired)
                    {
                        // The view is cleared only on entering ParameterDefining, so a repeated
                        // prompt keeps the current view model.
                        if (State != DocumentState.ParameterDefining)
                        {
                            State = DocumentState.ParameterDefining;
                            ViewManager.SetViewModel(new EmptyModel(ViewManager), false);
                        }

                        var DataSourcePrompts = CurrentExecutionInfo.DataSourcePrompts;

                        // The flag tells the viewer whether any prompted data source lacks a
                        // credential in CredentialsManager; it is false when all are stored or the
                        // prompt list is empty.
                        bool credentialsRequired = false;
                        foreach (var dataSourcePrompt in DataSourcePrompts)
                            if (CredentialsManager.Instance.GetCredential(dataSourcePrompt.Name) == null)
                            {
                                credentialsRequired = true;
                                break;
                            }

                        ViewManager.GetService<IReportViewer>().SetCredentials(
                            new List<ReportService.ReportDataSource>(DataSourcePrompts), credentialsRequired);
                    }
                    else if (CurrentExecutionInfo.ParametersRequired)
                    {
                        if (State != DocumentState.ParameterDefining)
                        {
                            State = DocumentState.ParameterDefining;
                            ViewManager.SetViewModel(new EmptyModel(ViewManager), false);
                        }

                        var Parameters = CurrentExecutionInfo.Parameters;

                        // The second argument is true here and false on the render paths below.
                        ViewManager.GetService<IReportViewer>().SetParameters(
                            new List<ReportService.ReportParameter>(Parameters),
                            true);
                    }
                    else if (State != DocumentState.Rendering)
                    {
                        // Parameters are shown with false; rendering starts unless State is
                        // ParameterDefining, and the whole branch is skipped while already
                        // Rendering.
                        var Parameters = CurrentExecutionInfo.Parameters;

                        ViewManager.GetService<IReportViewer>().SetParameters(
                            new List<ReportService.ReportParameter>(Parameters),
                            false);

                        if (State != DocumentState.ParameterDefining)
                        {
                            State = DocumentState.Rendering;
                            ViewManager.SetViewModel(new DocumentRenderModel(ViewManager), false);
                            Client.RenderWithCultureInfoAsync(CurrentExecutionInfo.ExecutionID, this.SSRSRenderingCulture);
                        }
                    }
                }
            }
            else
            {
                // An execution that needs no processing is rendered at once, whatever State is.
                var Parameters = CurrentExecutionInfo.Parameters;

                ViewManager.GetService<IReportViewer>().SetParameters(
                    new List<ReportService.ReportParameter>(Parameters),
                    false);
                State = DocumentState.Rendering;
                ViewManager.SetViewModel(new DocumentRenderModel(ViewManager), false);
                Client.RenderWithCultureInfoAsync(CurrentExecutionInfo.ExecutionID, this.SSRSRenderingCulture);
            }
        }

        /// <summary>
        /// Re-renders the current execution with SSRSRenderingCulture and does nothing before any
        /// execution info has arrived; toggle and sort rely on it.
        /// </summary>
        public void RenderCurrentReport()
        {
            if (CurrentExecutionInfo != null)
            {
                State = DocumentState.Rendering;
                ViewManager.SetViewModel(new DocumentRenderModel(ViewManager), false);
                Client.RenderWithCultureInfoAsync(CurrentExecutionInfo.ExecutionID, this.SSRSRenderingCulture);
            }
        }

        /// <summary>
        /// Stores the credentials for later full requests, returns State to Init so the next
        /// execution info also refreshes ExecutionInfo, then sends them for the current execution.
        /// </summary>
        public void SetCredentials(List<ReportService.ReportDataSourceCredential> credentialValues)
        {
            var collection = new System.Collections.ObjectModel.ObservableCollection<ReportService.ReportDataSourceCredential>();
            collection.AddRange(credentialValues);
            credentialsCollection = collection;
            
            State = DocumentState.Init;

            ViewManager.SetViewModel(new DocumentInitializerModel(ViewManager), false);

            Client.SetDataSourcesCredentialsAsync(CurrentExecutionInfo.ExecutionID, collection);
        }

        /// <summary>
        /// ReceiveExecutionInfo passes Init when applying given values, and only then is the
        /// initializer view shown. The UI culture name is stored as parametersLanguage for full
        /// requests and also sent with this request.
        /// </summary>
        public void SetParameters(List<ReportService.ReportParameterValue> parameterValues, DocumentState state)
        {
            var collection = new System.Collections.ObjectModel.ObservableCollection<ReportService.ReportParameterValue>();
            collection.AddRange(parameterValues);
            parametersCollection = collection;
            parametersLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            State = state;

            if (state == DocumentState.Init)
                ViewManager.SetViewModel(new DocumentInitializerModel(ViewManager), false);

            Client.SetParametersAsync(CurrentExecutionInfo.ExecutionID, collection, System.Globalization.CultureInfo.CurrentUICulture.Name);
        }

        /// <summary>
        /// pageNumber is a zero-based index into Document.Pages. Requesting a loaded page throws,
        /// and a page already marked as loading is not requested twice.
        /// </summary>
        public void LoadPage(int pageNumber)
        {
            if (Document.Pages[pageNumber].IsLoaded)
                throw new System.InvalidOperationException();

            if (!Document.Pages[pageNumber].IsLoading)
            {
                Document.Pages[pageNumber].IsLoading = true;

                Client.GetPageInfoAsync(CurrentExecutionInfo.ExecutionID, pageNumber);
            }
        }

        /// <summary>
        /// Only marks the manager Disposed; pending requests still complete, and handlers that
        /// check State then drop their results.
        /// </summary>
        public void Dispose()
        {
            State = DocumentState.Disposed;
        }

        private void Client_GetPageInfoCompleted(object sender, ReportService.GetPageInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            // An out-of-cache page request is repeated in full, with the page number read from
            // e.Result.
            if (e.ReportError != null && e.ReportError is ReportService.ExecutionOutOfCacheExceptionDetail)
            {
                Client.GetPageInfoFullRequestAsync(CurrentExecutionInfo.ReportName, CurrentExecutionInfo.HistoryID,
                                            credentialsCollection, parametersCollection, parametersLanguage, this.SSRSRenderingCulture, e.Result.PageNumber);
                return;
            }

            if (State != DocumentState.Disposed)
            {
                if (e.ReportError == null)
                {
                    ReceivePageInfo(e.Result);
                    // Same deferred-search hook as in the fallback page handler.
                    if (_needSearchComplete && Document.Pages[_searchResult.PageIndex].PageContent != null &&
                        Document.Pages[_searchResult.PageIndex].PageContent is Grid)
                    {
                        ((Grid)Document.Pages[_searchResult.PageIndex].PageContent).SizeChanged += PageContent_SizeChanged;
                    }

                    ViewManager.GetService<IReportViewer>().RaisePageLoaded(new PageLoadedEventArgs() { Document = Document, PageNumber = e.Result.PageNumber });
                }
                else
                {
                    HandleError(e.ReportError);
                }
            }
        }

        /// <summary>
        /// CompresedXamlPage holds a zip package; Application.GetResourceStream extracts its entry
        /// named Data, whose text becomes the page's XAML. pageInfo.PageNumber is used as a
        /// zero-based index, matching LoadPage.
        /// </summary>
        private void ReceivePageInfo(ReportService.PageInfo pageInfo)
        {
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(pageInfo.CompresedXamlPage))
            {
                System.Windows.Resources.StreamResourceInfo strInfo = new System.Windows.Resources.StreamResourceInfo(memoryStream, null);
                System.Windows.Resources.StreamResourceInfo strInfo2 = System.Windows.Application.GetResourceStream(strInfo, new System.Uri("Data", System.UriKind.Relative));
                using (System.IO.StreamReader tr = new System.IO.StreamReader(strInfo2.Stream))
                {
                    Document.Pages[pageInfo.PageNumber].XamlContent = tr.ReadToEnd();
                }
            }
        }

        private void Client_GetDocumentInfoCompleted(object sender, ReportService.GetDocumentInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.Message });
                return;
            }
            // An out-of-cache error is retried before the Disposed and Loading checks below.
            if (e.ReportError != null && e.ReportError is ReportService.ExecutionOutOfCacheExceptionDetail)
            {
                Client.GetDocumentInfoFullRequestAsync(CurrentExecutionInfo.ReportName, CurrentExecutionInfo.HistoryID,
                                            credentialsCollection, parametersCollection, parametersLanguage, this.SSRSRenderingCulture);
                return;
            }
            if (State != DocumentState.Disposed)
            {
                // The document info must follow a render, which set State to Loading.
                if (State != DocumentState.Loading)
                    throw new System.InvalidOperationException();
                if (e.ReportError == null)
                {
                    State = DocumentState.Loaded;
                    ReceiveDocumentInfo(e.Result);
                }
                else
                {
                    HandleError(e.ReportError);
                }
            }
        }

        /// <summary>
        /// Builds one Page per size entry, numbered from 1, and a thumbnail placeholder per page
        /// indexed from 0. Example: three sizes give pages 1 to 3 and thumbnails 0 to 2.
        /// </summary>
        private void ReceiveDocumentInfo(ReportService.DocumentInfo documentInfo)
        {
            ThumbnailSize = new System.Windows.Size(documentInfo.ThumbnailSize.Width, documentInfo.ThumbnailSize.Height);
            // Thumbnails from a previous render are dropped here; pages are not, because each
            // render already created a new Document.
            ThumbnailCollection.Clear();

            for(int i = 0; i < documentInfo.PagesSizes.Count; i++)
            {
                Document.Pages.Add(new Page(Document, i + 1, documentInfo.PagesSizes[i].width, documentInfo.PagesSizes[i].height, viewManager));
                ThumbnailCollection.Add(new ThumbnailImage(i, ThumbnailSize));
            }
            DocumentXMLTree = documentInfo.Tree;

            Document.Title = documentInfo.Title;

            // NavigateToBookmark looks labels up upper-cased and uses the stored value as a
            // zero-based page index.
            BookmarkDictionary = documentInfo.Bookmark;

            // An empty document gets the empty-report view and raises neither DocumentLoaded
            // event.
            if (!Document.IsEmpty)
            {
                // The internal event fires before the viewer's public one.
                DocumentLoadedHandler.Raise(this, System.EventArgs.Empty);

                ViewManager.GetService<IReportViewer>().RaiseDocumentLoaded(new DocumentLoadedEventArgs() { Document = Document });
            }
            else
                ViewManager.SetViewModel(new EmptyReportModel(ViewManager), false);
        }

        /// <summary>
        /// Follows the same steps as Client_RenderWithCultureInfoCompleted, without the
        /// out-of-cache retry.
        /// </summary>
        private void Client_RenderCompleted(object sender, ReportService.RenderCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.Message });
            }
            else
            {
                if (State != DocumentState.Disposed)
                {
                    if (State != DocumentState.Rendering)
                        throw new System.InvalidOperationException();
                    if (e.ReportError == null)
                    {
                        State = DocumentState.Loading;
                        Document = new Document();

                        ViewManager.SetViewModel(new DocumentLoaderModel(ViewManager), false);

                        Client.GetDocumentInfoAsync(e.Result);
                    }
                    else
                    {
                        HandleError(e.ReportError);
                    }
                }
            }
        }

        /// <summary>
        /// State becomes Error, then the error passes in order to HandlingError subscribers for
        /// cache and lookup errors, to the viewer's ReportError subscribers, and finally to this
        /// method, which shows an error view.
        /// </summary>
        internal void HandleError(ReportService.ExceptionDetailBase exc)
        {
            // перейдем в состояние ошибки
            State = DocumentState.Error;

            // сообщим о произошедшей ошибке
            GarteTo.ReportingServices.Viewer.Client.ReportErrorEventArgs reportErrorEventArgs = new ReportErrorEventArgs() { Exception = exc, Handled = false, ViewModel = null };

            // сообщим о произошедшей ошибке
            GarteTo.ReportingServices.Viewer.Client.ServerExceptionEventArgs serverExceptionEventArgs = new ServerExceptionEventArgs() { Exception = exc, Handled = false };
            // Only these four detail types reach HandlingError; a subscriber that sets Handled
            // stops the rest.
            if (exc is ReportService.ExecutionOutOfCacheExceptionDetail || exc is ReportService.NoCachedDocumentExceptionDetail || exc is ReportService.ExecutionNotFoundExceptionDetail || exc is ReportService.ServiceTypeNotFoundExceptionDetail)
                if (HandlingErrorHandler != null)
                    HandlingErrorHandler(this, serverExceptionEventArgs);

            // если приложение не обработало ошибку
            if (!serverExceptionEventArgs.Handled)
            {
                ViewManager.GetService<IReportViewer>().RaiseReportError(reportErrorEventArgs);

                // если ошибка так и не была обработана клиентом, то отобразим ее сами
                if (!reportErrorEventArgs.Handled)
                {
                    // отобразим трассировку исключения
                    string exceptionString = ViewManager.LocalizationManager.ServerErrorText;

                    // Simple shows the expired-document text for ExecutionNotFound, the server
                    // message for ProcessingException and the generic text otherwise; Full shows
                    // the whole message chain; any other mode keeps the generic text.
                    switch (ViewManager.GetService<IReportViewer>().DebugMode)
                    {
                        case Utils.DebugModeEnum.Simple:
                            if (exc is ReportService.ExecutionNotFoundExceptionDetail)
                            {
                                exceptionString = ViewManager.LocalizationManager.DocumentIsExpiredErrorText;
                            }
                            else if (exc is ReportService.ProcessingExceptionDetail)
                            {
                                exceptionString = exc.Message;
                            }
                            break;
                        case Utils.DebugModeEnum.Full:
                            exceptionString = AssemblyMessage(exc);
                            break;
                    }

                    // The original detail is kept as InnerException of the one shown.
                    var exceptionDetail = new ReportService.ExceptionDetailBase() { InnerException = exc, Message = exceptionString };

                    // A ViewModel set by a ReportError subscriber is used instead of the default
                    // ErrorModel.
                    ViewManager.SetViewModel(reportErrorEventArgs.ViewModel ?? new ErrorModel(ViewManager, exceptionDetail), false);
                }
            }
        }

        /// <summary>
        /// Joins the message chain: the outer message, a blank line, then each inner message on its
        /// own line. Example: A with inner B with inner C gives A, an empty line, B, C.
        /// </summary>
        private string AssemblyMessage(ReportService.ExceptionDetailBase exc)
        {
            System.Text.StringBuilder message = new System.Text.StringBuilder(exc.Message + "\r\n\r\n");
            if (exc.InnerException != null)
                AssemblyMessage(exc.InnerException, message);
            return message.ToString();
        }

        /// <summary>
        /// Recursion stops at the first null InnerException.
        /// </summary>
        private void AssemblyMessage(ReportService.ExceptionDetailBase exc, System.Text.StringBuilder message_builder)
        {
            message_builder.AppendLine(exc.Message);
            if (exc.InnerException != null)
                AssemblyMessage(exc.InnerException, message_builder);
        }

        #endregion

        #region export & save

        public void Export(string format)
        {
            // Export is done by browser navigation to the service's REST Export address, not
            // through the proxy; the query carries the execution id, report name and format.
            string requestUrl = string.Format(Client.Endpoint.Address + "/Rest/Export?id={0}&documentName={1}&format={2}",
                CurrentExecutionInfo.ExecutionID, CurrentExecutionInfo.ReportName, format);

            string targetWindowDef;

            // html4.0 and pdf open in a new window; other formats navigate the current window.
            switch (format)
            {
                case "html4.0":
                case "pdf":
                    targetWindowDef = "_blank";
                    break;
                default:
                    targetWindowDef = "_self";
                    break;
            }

            NavigationHelper.Navigate(new System.Uri(requestUrl), true, targetWindowDef);
        }

        public void Print()
        {
            // Printing opens the REST Print address for the current execution in a new window.
            string requestUrl = string.Format(Client.Endpoint.Address + "/Rest/Print?id={0}&documentName={1}",
                CurrentExecutionInfo.ExecutionID, CurrentExecutionInfo.ReportName);

            NavigationHelper.Navigate(new System.Uri(requestUrl), true, "_blank");
        }

        #endregion

        #region search

        /// <summary>
        /// Last search hit and the start point for the next Search; it starts as a not-found
        /// result.
        /// </summary>
        private ReportService.SearchResult _searchResult = new ReportService.SearchResult { TextFound = false };
        private bool _textNotFound = true;
        private bool _isSearchWathermarkVisible = true;
        /// <summary>
        /// Set when a client-side hit lies on an unloaded page; the page-info handlers then attach
        /// PageContent_SizeChanged, which finishes the search with _newSearchResult and
        /// _oldSearchResult.
        /// </summary>
        private bool _needSearchComplete;
        private ReportService.SearchResult _newSearchResult;
        private ReportService.SearchResult _oldSearchResult;

        public ReportService.SearchResult SearchResult
        {
            get { return _searchResult; }
            set { _searchResult = value; }
        }

        public bool TextNotFound
        {
            get { return _textNotFound; }
            set { _textNotFound = value; }
        }

        public bool IsSearchWathermarkVisible
        {
            get { return _isSearchWathermarkVisible; }
            set { _isSearchWathermarkVisible = value; }
        }

        /// <summary>
        /// Continues from the last hit unless fromBeginning, which starts at page 0, control 0 with
        /// EndPageIndex -1. The wait indicator started here is stopped by Client_FindCompleted or
        /// PageContent_SizeChanged.
        /// </summary>
        public void Search(string text, ReportService.SearchDirectionEnum direction, bool fromBeginning)
        {
            ViewManager.GetService<IReportViewer>().StartWaiting();

            ReportService.SearchResult searchResult = _searchResult;

            if (fromBeginning)
                searchResult = new ReportService.SearchResult { ControlIndex = 0, PageIndex = 0, EndPageIndex = -1 };

            var findOption = new ReportService.FindOptions
                                {
                                    Direction = direction,
                                    FindText = text,
                                    StartLocation = searchResult,
                                    FromBegining = fromBeginning
                                };

            Client.FindAsync(ExecutionInfo.ExecutionID, findOption);
        }

        /// <summary>
        /// Finishes a deferred search once the page's content has changed size: adopts the pending
        /// hit, records history, highlights it and stops waiting. The handler detaches itself from
        /// the Grid in every case.
        /// </summary>
        private void PageContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (_needSearchComplete)
            {
                _searchResult = _newSearchResult;
                RememberSearchHistory(_oldSearchResult);
                ViewManager.ViewModel.MakeClientSideSearch(_oldSearchResult, _newSearchResult);
                ViewManager.ViewModel.ShowSearchResult(_newSearchResult.Region);
                ViewManager.GetService<IReportViewer>().StopWaiting();
                _needSearchComplete = false;
            }
            ((Grid)sender).SizeChanged -= PageContent_SizeChanged;
        }

        /// <summary>
        /// Answer to FindAsync. A client-side hit is located on the page by the view model; a hit
        /// of another type is shown from the server's region directly.
        /// </summary>
        private void Client_FindCompleted(object sender, ReportService.FindCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ReportService.ExceptionDetailBase() { Message = e.Error.ToString() });
                ViewManager.GetService<IReportViewer>().StopWaiting();
                return;
            }
            if (e.ReportError == null)
            {
                // The previous hit is kept for the history check and as the point to continue from
                // if the client-side match fails.
                ReportService.SearchResult oldSearchResult = _searchResult;
                _searchResult = e.Result;
                if (_searchResult != null && _searchResult.TextFound)
                {
                    TextNotFound = false;

                    if (_searchResult.SearchType == ReportService.SearchTypeEnum.ClientSide)
                    {
                        // For an unloaded page the view model is moved there, both hits are
                        // stored, and PageContent_SizeChanged finishes the rest.
                        if (!Document.Pages[_searchResult.PageIndex].IsLoaded)
                        {
                            ViewManager.ViewModel.PageNumber = _searchResult.Region.PageNumber;
                            _needSearchComplete = true;
                            _newSearchResult = _searchResult;
                            _oldSearchResult = oldSearchResult;
                            return;
                        }

                        if (ViewManager.ViewModel.PageNumber != _searchResult.Region.PageNumber)
                        {
                            ViewManager.ViewModel.PageNumber = _searchResult.Region.PageNumber;
                        }

                        // If the view model finds no match on the page, the search continues from
                        // the previous hit's page, unless there was none or the search started
                        // from the beginning, in which case not found is shown.
                        if (!ViewManager.ViewModel.MakeClientSideSearch(oldSearchResult, _searchResult))
                        {
                            if ((oldSearchResult != null) && (!(_searchResult.FromBegining)))
                            {
                                SearchPrevNext(oldSearchResult, false);
                            }
                            else
                            {
                                TextNotFound = true;
                                ViewManager.PrintNotFound();
                                ViewManager.ViewModel.ResetSearchResult();
                                ViewManager.GetService<IReportViewer>().StopWaiting();
                            }
                        }
                    }

                    if (!TextNotFound)
                    {
                        RememberSearchHistory(oldSearchResult);

                        ViewManager.ViewModel.ShowSearchResult(_searchResult.Region);
                        ViewManager.GetService<IReportViewer>().StopWaiting();
                    }
                }
                else
                {
                    // When the server finds nothing for a client-side search not started from the
                    // beginning, the search restarts through SearchPrevNext; otherwise not found
                    // is shown.
                    if ((_searchResult != null)
                        && (_searchResult.SearchType == ReportService.SearchTypeEnum.ClientSide)
                        && (!(_searchResult.FromBegining)))
                        SearchPrevNext(oldSearchResult, true);
                    else
                    {
                        TextNotFound = true;
                        ViewManager.PrintNotFound();
                        ViewManager.ViewModel.ResetSearchResult();
                        ViewManager.GetService<IReportViewer>().StopWaiting();
                    }
                }
            }
            else
            {
                HandleError(e.ReportError);
            }
        }
        
        /// <summary>
        /// Repeats the current text and direction from a start point made by GetNewSearchResult;
        /// the answer comes back to Client_FindCompleted.
        /// </summary>
        private void SearchPrevNext(ReportService.SearchResult oldSearchResult, bool needRestart)
        {
            var findOption = new ReportService.FindOptions
                                {
                                    Direction = _searchResult.Direction,
                                    FindText = _searchResult.FindText,
                                    StartLocation = GetNewSearchResult(oldSearchResult, needRestart),
                                    FromBegining = _searchResult.FromBegining
                                };

            Client.FindAsync(ExecutionInfo.ExecutionID, findOption);
        }

        /// <summary>
        /// Saves the view model for history only when the hit moves to another control, so repeated
        /// hits in one control add no entries; client-side hits compare controls, Shooter hits
        /// compare control indexes.
        /// </summary>
        private void RememberSearchHistory(ReportService.SearchResult oldSearchResult)
        {
            if (_searchResult.SearchType == ReportService.SearchTypeEnum.ClientSide)
            {
                if (oldSearchResult == null ||
                        (oldSearchResult.ClientSideControl != null &&
                        oldSearchResult.ClientSideControl != _searchResult.ClientSideControl))
                {
                    ViewManager.RememberViewModel();
                }
            }
            else if (_searchResult.SearchType == ReportService.SearchTypeEnum.Shooter)
            {
                if (oldSearchResult == null ||
                        oldSearchResult.ControlIndex != _searchResult.ControlIndex)
                {
                    ViewManager.RememberViewModel();
                }
            }
        }

        /// <summary>
        /// Forward goes to the next page, wrapping to 0 after the last page or on restart, with
        /// EndPageIndex -1. Backward goes to the previous page, wrapping from 0 to the last, sets
        /// EndPageIndex to that page and ignores needRestart. Example with 5 pages: forward from 4
        /// gives 0, backward from 0 gives 4.
        /// </summary>
        private ReportService.SearchResult GetNewSearchResult(ReportService.SearchResult oldSearchResult, bool needRestart)
        {
            if (_searchResult.Direction == ReportService.SearchDirectionEnum.Forward)
            {
                int newPageIndex = needRestart || oldSearchResult.PageIndex == Document.Pages.Count - 1 ?
                    0 : oldSearchResult.PageIndex + 1;
                return new ReportService.SearchResult
                         {
                             SearchType = oldSearchResult.SearchType,
                             FindText = oldSearchResult.FindText,
                             Direction = oldSearchResult.Direction,
                             PageIndex = newPageIndex,
                             EndPageIndex = -1,
                             ClientSideControl = oldSearchResult.ClientSideControl
                         };
            }
            else
            {
                int newPageIndex = oldSearchResult.PageIndex == 0 ?
                    Document.Pages.Count - 1 : oldSearchResult.PageIndex - 1;
                return new ReportService.SearchResult
                         {
                             SearchType = oldSearchResult.SearchType,
                             FindText = oldSearchResult.FindText,
                             Direction = oldSearchResult.Direction,
                             PageIndex = newPageIndex,
                             EndPageIndex = newPageIndex,
                             ClientSideControl = oldSearchResult.ClientSideControl
                         };
            }
        }
        #endregion

        #region Fonts

        private Fonts.FontsManager fontsManager;
        private ViewManager viewManager;
        /// <summary>
        /// Report name, parameters and history ID kept between LoadDocument and
        /// Client_LogonUserCompleted.
        /// </summary>
        private string reportName;
        private List<Parameter> parameters;
        private string historyID;
        /// <summary>
        /// UI culture name captured by SetParameters and sent with the full requests.
        /// </summary>
        private string parametersLanguage;
        private string drillThroughID;
        /// <summary>
        /// Last credentials and parameters sent; the full requests reuse them, and both stay null
        /// until SetCredentials or SetParameters runs.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<ReportService.ReportDataSourceCredential> credentialsCollection;
        private System.Collections.ObjectModel.ObservableCollection<ReportService.ReportParameterValue> parametersCollection;

        public Fonts.FontsManager FontsManager
        {
            get
            {
                return fontsManager;
            }
        }

        /// <summary>
        /// Fetches one font file over HTTP from the REST GetFont address at the proxy's endpoint; a
        /// query object lives as long as its pending request, which holds the ResponseProceed
        /// callback.
        /// </summary>
        private class FontSourceQuery
        {
            private System.Action<string, byte[]> callback;
            private string fontFamily;

            private FontSourceQuery(string fontFamily, ReportService.ReportServiceClient client, System.Action<string, byte[]> callback)
            {
                this.fontFamily = fontFamily;
                this.callback = callback;
                var requestUrl = new System.Uri(string.Format(client.Endpoint.Address + "/Rest/GetFont?resourceKey={0}", fontFamily));
                var request = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(requestUrl);
                request.Method = "GET";

                request.BeginGetResponse(ResponseProceed, request);
            }

            /// <summary>
            /// Without a callback no request is made, since the bytes would have nowhere to go.
            /// </summary>
            public static void GetFontSource(string fontFamily, ReportService.ReportServiceClient client, System.Action<string, byte[]> callback)
            {
                if (callback != null)
                    new FontSourceQuery(fontFamily, client, callback);
            }

            /// <summary>
            /// A failed request ends without calling the callback.
            /// </summary>
            void ResponseProceed(System.IAsyncResult result)
            {
                var request = (System.Net.HttpWebRequest)result.AsyncState;

                System.Net.HttpWebResponse response = null;
                try
                {
                    response = (System.Net.HttpWebResponse)request.EndGetResponse(result);
                }
                catch
                {
                    // до побуждения шрифта не обрабатываем ошибку
                    return;
                }

                var responseStream = response.GetResponseStream();
                var reader = new System.IO.BinaryReader(responseStream);
                // Reads the whole body in one call, sized by the stream's Length.
                var imageBytes = reader.ReadBytes((int)responseStream.Length);

                response.Close();

                callback(fontFamily, imageBytes);
            }
        }

        /// <summary>
        /// Callback given to FontsManager; it passes the current Client so the font address follows
        /// the service address.
        /// </summary>
        private void OnGetFontSource(string fontFamily, System.Action<string, byte[]> callback)
        {
            FontSourceQuery.GetFontSource(fontFamily, Client, callback);
        }

        #endregion Fonts

        #region SkipBookmarks

        /// <summary>
        /// Labels are matched upper-cased and an unknown label does nothing. The stored value is a
        /// zero-based page index, so the region uses index + 1.
        /// </summary>
        internal void NavigateToBookmark(string bookmarkLabel)
        {
            if (BookmarkDictionary.ContainsKey(bookmarkLabel.ToUpper()))
            {
                var pageNumber = BookmarkDictionary[bookmarkLabel.ToUpper()];
                var reportRegion = new ReportRegion(pageNumber + 1, new Rect());
                ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                // On a loaded page the label is searched at once; a found region is scrolled to
                // and the method ends.
                if (Document.Pages[pageNumber].IsLoaded)
                {
                    ViewManager.ViewModel.PageNumber = reportRegion.PageNumber;
                    if (ViewManager.ViewModel.MakeClientSideSearchBookmark(bookmarkLabel, ref reportRegion))
                    {
                        ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                        return;
                    }
                }
                // Otherwise a one-shot SizeChanged handler repeats the label search when the
                // page's size changes.
                EventHandler pageSizeChanged = null;
                pageSizeChanged = (eSender, eArgs) =>
                {
                    Document.Pages[pageNumber].SizeChanged -= pageSizeChanged;
                    if (ViewManager.ViewModel.MakeClientSideSearchBookmark(bookmarkLabel, ref reportRegion))
                    {
                        ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                    }
                };
                Document.Pages[pageNumber].SizeChanged += pageSizeChanged;
                // A page that is already loaded is not requested again; the lookup then waits for
                // its next SizeChanged.
                if (!Document.Pages[pageNumber].IsLoaded)
                    LoadPage(pageNumber);
            }
        }

        /// <summary>
        /// reportRegion.PageNumber is one-based. A loaded page is shown at once after
        /// RememberViewModel; otherwise a one-shot Loaded handler does the same after LoadPage.
        /// </summary>
        internal void NavigateToPageFromThumbnail(ReportRegion reportRegion)
        {
            if (Document.Pages[reportRegion.PageNumber - 1].IsLoaded)
            {
                ViewManager.RememberViewModel();
                ViewManager.ViewModel.EnsureVisible(reportRegion, true);
            }
            else
            {
                EventHandler pageLoaded = null;
                pageLoaded = (eSender, eArgs) =>
                {
                    Document.Pages[reportRegion.PageNumber - 1].Loaded -= pageLoaded;
                    ViewManager.RememberViewModel();
                    ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                };
                Document.Pages[reportRegion.PageNumber - 1].Loaded += pageLoaded;
                LoadPage(reportRegion.PageNumber - 1);
            }
        }

        internal void NavigateToDocumentMapLabel(string searchElementId, ReportRegion reportRegion)
        {
            // Scrolls to the page first, then narrows to the map label once the page is loaded,
            // saving the view only when the label is found.
            ViewManager.ViewModel.EnsureVisible(reportRegion, true);
            if (Document.Pages[reportRegion.PageNumber - 1].IsLoaded)
            {
                if (ViewManager.ViewModel.MakeClientSearchDocumentMapLabel(searchElementId, ref reportRegion))
                {
                    ViewManager.RememberViewModel();
                    ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                }
            }
            else
            {
                EventHandler pageSizeChanged = null;
                pageSizeChanged = (eSender, eArgs) =>
                {
                    Document.Pages[reportRegion.PageNumber - 1].SizeChanged -= pageSizeChanged;
                    if (ViewManager.ViewModel.MakeClientSearchDocumentMapLabel(searchElementId, ref reportRegion))
                    {
                        ViewManager.RememberViewModel();
                        ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                    }
                };
                Document.Pages[reportRegion.PageNumber - 1].SizeChanged += pageSizeChanged;
                LoadPage(reportRegion.PageNumber - 1);
            }
        }

        #endregion

        #region events

        private System.EventHandler<EventArgs> DocumentLoadedHandler;
        /// <summary>
        /// The accessors combine or remove the delegate on a copy and write it back only if no
        /// other thread changed the field meanwhile; otherwise the loop retries with the newer
        /// value.
        /// </summary>
        internal event System.EventHandler<EventArgs> DocumentLoaded
        {
            add
            {
                System.EventHandler<EventArgs> handler = DocumentLoadedHandler;
                System.EventHandler<EventArgs> handlerCopy;
                do
                {
                    handlerCopy = handler;
                    System.EventHandler<EventArgs> newHandler = (System.EventHandler<EventArgs>)System.Delegate.Combine(handlerCopy, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref DocumentLoadedHandler, newHandler, handlerCopy);
                }
                while (handler != handlerCopy);
            }
            remove
            {
                System.EventHandler<EventArgs> handler = DocumentLoadedHandler;
                System.EventHandler<EventArgs> handlerCopy;
                do
                {
                    handlerCopy = handler;
                    System.EventHandler<EventArgs> newHandler = (System.EventHandler<EventArgs>)System.Delegate.Remove(handlerCopy, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref DocumentLoadedHandler, newHandler, handlerCopy);
                }
                while (handler != handlerCopy);
            }
        }

        private System.EventHandler<EventArgs> ExportsFormatsLoadedHandler;
        /// <summary>
        /// Raised by Client_GetCustomExportFiltersCompleted after custom filters arrive.
        /// </summary>
        internal event System.EventHandler<EventArgs> ExportFormatsLoaded
        {
            add
            {
                System.EventHandler<EventArgs> handler = ExportsFormatsLoadedHandler;
                System.EventHandler<EventArgs> handlerCopy;
                do
                {
                    handlerCopy = handler;
                    System.EventHandler<EventArgs> newHandler = (System.EventHandler<EventArgs>)System.Delegate.Combine(handlerCopy, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ExportsFormatsLoadedHandler, newHandler, handlerCopy);
                }
                while (handler != handlerCopy);
            }
            remove
            {
                System.EventHandler<EventArgs> handler = ExportsFormatsLoadedHandler;
                System.EventHandler<EventArgs> handlerCopy;
                do
                {
                    handlerCopy = handler;
                    System.EventHandler<EventArgs> newHandler = (System.EventHandler<EventArgs>)System.Delegate.Remove(handlerCopy, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ExportsFormatsLoadedHandler, newHandler, handlerCopy);
                }
                while (handler != handlerCopy);
            }
        }

        private System.EventHandler<ThumbnailLoadedEventArgs> ThumbnailLoadedHandler;
        /// <summary>
        /// Raised by Client_GetPageThumbnailCompleted with the page index and decoded image.
        /// </summary>
        internal event System.EventHandler<ThumbnailLoadedEventArgs> ThumbnailLoaded
        {
            add
            {
                System.EventHandler<ThumbnailLoadedEventArgs> handler = ThumbnailLoadedHandler;
                System.EventHandler<ThumbnailLoadedEventArgs> handlerCopy;
                do
                {
                    handlerCopy = handler;
                    System.EventHandler<ThumbnailLoadedEventArgs> newHandler = (System.EventHandler<ThumbnailLoadedEventArgs>)System.Delegate.Combine(handlerCopy, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ThumbnailLoadedHandler, newHandler, handlerCopy);
                }
                while (handler != handlerCopy);
            }
            remove
            {
                System.EventHandler<ThumbnailLoadedEventArgs> handler = ThumbnailLoadedHandler;
                System.EventHandler<ThumbnailLoadedEventArgs> handlerCopy;
                do
                {
                    handlerCopy = handler;
                    System.EventHandler<ThumbnailLoadedEventArgs> newHandler = (System.EventHandler<ThumbnailLoadedEventArgs>)System.Delegate.Remove(handlerCopy, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ThumbnailLoadedHandler, newHandler, handlerCopy);
                }
                while (handler != handlerCopy);
            }
        }

        private System.EventHandler<ReportHyperlinkEventArgs> GetHyperLinkInfoCompletedHandler;
        internal event System.EventHandler<ReportHyperlinkEventArgs> GetHyperLinkInfoCompleted
        {
            add
            {
                System.EventHandler<ReportHyperlinkEventArgs> handler = GetHyperLinkInfoCompletedHandler;
                System.EventHandler<ReportHyperlinkEventArgs> handlerCopy;
                do
                {
                    handlerCopy = handler;
                    System.EventHandler<ReportHyperlinkEventArgs> newHandler = (System.EventHandler<ReportHyperlinkEventArgs>)System.Delegate.Combine(handlerCopy, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref GetHyperLinkInfoCompletedHandler, newHandler, handlerCopy);
                }
                while (handler != handlerCopy);
            }
            remove
            {
                System.EventHandler<ReportHyperlinkEventArgs> handler = GetHyperLinkInfoCompletedHandler;
                System.EventHandler<ReportHyperlinkEventArgs> handlerCopy;
                do
                {
                    handlerCopy = handler;
                    System.EventHandler<ReportHyperlinkEventArgs> newHandler = (System.EventHandler<ReportHyperlinkEventArgs>)System.Delegate.Remove(handlerCopy, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref GetHyperLinkInfoCompletedHandler, newHandler, handlerCopy);
                }
                while (handler != handlerCopy);
            }
        }

        /// <summary>
        /// Consulted by HandleError for cache and lookup errors before the viewer's ReportError
        /// event.
        /// </summary>
        private System.EventHandler<ServerExceptionEventArgs> HandlingErrorHandler;
        /// <summary>
        /// Происходит при возникновении ошибки.
        /// </summary>
        internal event System.EventHandler<ServerExceptionEventArgs> HandlingError
        {
            add
            {
                System.EventHandler<ServerExceptionEventArgs> handler = HandlingErrorHandler;
                System.EventHandler<ServerExceptionEventArgs> handlerCopy;
                do
                {
                    handlerCopy = handler;
                    System.EventHandler<ServerExceptionEventArgs> newHandler = (System.EventHandler<ServerExceptionEventArgs>)System.Delegate.Combine(handlerCopy, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref HandlingErrorHandler, newHandler, handlerCopy);
                }
                while (handler != handlerCopy);
            }
            remove
            {
                System.EventHandler<ServerExceptionEventArgs> handler = HandlingErrorHandler;
                System.EventHandler<ServerExceptionEventArgs> handlerCopy;
                do
                {
                    handlerCopy = handler;
                    System.EventHandler<ServerExceptionEventArgs> newHandler = (System.EventHandler<ServerExceptionEventArgs>)System.Delegate.Remove(handlerCopy, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref HandlingErrorHandler, newHandler, handlerCopy);
                }
                while (handler != handlerCopy);
            }
        }
        #endregion

        /// <summary>
        /// Null until a load method runs; Logoff is the only request that checks for that.
        /// </summary>
        private ReportService.ReportServiceClient Client { get; set; }
        internal System.Windows.Size ThumbnailSize { get; set; }
        /// <summary>
        /// Culture name sent with each render and with the full requests.
        /// </summary>
        public string SSRSRenderingCulture { get; set; }
        public ThumbnailImageCollection ThumbnailCollection { get; private set; }
        internal string DocumentXMLTree { get; set; }
        public List<ReportService.ExportFilter> CustomFilters { get; private set; }
        /// <summary>
        /// Must be set before LoadDocument for the logon path to be taken.
        /// </summary>
        public CustomAuthenticationCredential CustomAuthenticationCredential { get; set; }
        public Dictionary<string, int> BookmarkDictionary
        {
            get;
            set;
        }
        public Document Document { get; private set; }
        public ViewManager ViewManager { get { return viewManager; } }
        /// <summary>
        /// Состояние документа.
        /// </summary>
        /// <example><code lang="CS">
        /// documentManager.State = DocumentState.Init;
        /// </code></example>
        public DocumentState State { get; set; }
        /// <summary>
        /// Cоздает коллекцию HTML-элементов в процессе создания страниц отчета
        /// </summary>
        /// <param name="point">Точка (в координатах браузера) для проверки пересечения со страницей</param>
        /// <example>
        /// <code lang="CS">
        /// IEnumerable&lt;System.Windows.UIElement&gt; elements = reportViewer.DocumentManager.FindElementsInHostCoordinates(new Point(150, 175));
        /// </code></example>
        public System.Collections.Generic.IEnumerable<System.Windows.UIElement> FindElementsInHostCoordinates(System.Windows.Point point)
        {
            System.Collections.Generic.List<System.Windows.UIElement> result = new System.Collections.Generic.List<System.Windows.UIElement>();
            // ViewModel.PageNumber is one-based and becomes a zero-based index here, with 0 kept
            // as 0.
            int pageNumber = ViewManager.ViewModel.PageNumber;
            if (pageNumber != 0)
                pageNumber--;
            AddFindElement(point, result, pageNumber);

            if (result.Count == 0 && Document != null && Document.Pages != null)
            {
                int count = Document.Pages.Count;
                // Pages are checked outward from the current one, lower neighbour first, until one
                // yields elements. Example: index 2 of 6 pages gives maxchecks 4 and the order 2,
                // 1, 3, 0, 4, 5.
                int maxchecks = System.Math.Max(pageNumber, count - pageNumber);

                for (int i = 1; i <= maxchecks; i++)
                {
                    if (pageNumber - i >= 0)
                        AddFindElement(point, result, pageNumber - i);

                    if (result.Count == 0 && pageNumber + i < count)
                        AddFindElement(point, result, pageNumber + i);

                    if (result.Count != 0)
                        break;

                }
            }
            return result;
        }
        /// <summary>
        /// Добавляет в список элементов HTML-элементы указанной страницы
        /// </summary>
        /// <param name="point">
        /// Точка (в координатах браузера) для проверки пересечения со страницей
        /// </param>
        /// <param name="list">
        /// Коллекция HTML-элементов в процессе создания страниц отчета
        /// </param>
        /// <param name="pageNumber">
        /// Номер страницы, HTML-элементы которой необходимо проверить на пересечение с точкой
        /// </param>
        private void AddFindElement(System.Windows.Point point, System.Collections.Generic.List<System.Windows.UIElement> list, int pageNumber)
        {
            // Unloaded pages and indexes past the end add nothing.
            if (Document != null
                && pageNumber < Document.Pages.Count
                && Document.Pages[pageNumber].IsLoaded)
            {
                list.AddRange(
                    System.Windows.Media.VisualTreeHelper.FindElementsInHostCoordinates(point, Document.Pages[pageNumber].PageContent));

            }
        }
    }
}
