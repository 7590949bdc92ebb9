using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Threading;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Windows.Forms;
using System.Text;
using GarteTo.Framework;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Licensing.Activation;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.Server.Storage;
using Timer = System.Windows.Forms.Timer;
using ExceptionBuilder = GarteTo.ReportingServices.Viewer.Core.ExceptionBuilder;


namespace GarteTo.ReportingServices.Viewer.Server
{
    /// <summary>
    /// Базовый класс для сервиса, предназначенного для формирования и экспорта отчетов,
    /// созданных с помощью технологии MicrosoftTM SQL Server Reporting Services.
    /// </summary>
    [LicenseOption("MsReporting.Silverlight")]
    [LicenseProvider(typeof(GarteTo.ReportingServices.Viewer.Server.Licensing.MsReportingServiceLicenseProvider))]
    public abstract class ReportService : Component, IReportService, IReportServiceResources
    {

        private object _serviceProcessorLock = new object();

        private const string printHeadScript = "<script type='text/javascript'>function printPage(){ var browser=navigator.appName; if (browser!='Microsoft Internet Explorer') {print();setTimeout(function(){close();}, 0); }}</script></head>";
        private const string printBodyEvent = "<body onload='printPage()' ";
        private const string printBodyScript = "<script type='text/javascript'>top.window.moveTo(0,0);if (document.all) {top.window.resizeTo(screen.availWidth,screen.availHeight);}else if (document.layers||document.getElementById) {if (top.window.outerHeight<screen.availHeight||top.window.outerWidth<screen.availWidth){top.window.outerHeight = screen.availHeight;top.window.outerWidth = screen.availWidth;}}; var browser=navigator.appName; if (browser=='Microsoft Internet Explorer') {print();setTimeout(function(){close();}, 0);} </script></body>";
        #region Fields

        private ServiceProcessor _serviceProcessor;
        internal bool _trialIsExpired;
        /// <summary>
        /// Провайдер шрифтов
        /// </summary>
        protected readonly FontsProvider _fontsProvider = new FontsProvider();
        private Timer timer;

        #endregion

        #region IReportService methods

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для загрузки файла отчета
        /// и подготовки его к последующему экспорту и печати.
        /// </summary>
        /// <param name="report">Путь к файлу отчета.</param>
        /// <param name="historyID">Идентификатор снепшота. Должен присутствовать, когда на сервере включено кэширование запросов.</param>
        /// <param name="userLanguage">Язык текущего пользователя.</param>
        /// <param name="reportError">В случае успешного отказа, значения параметра, приводится к null.</param>
        /// <returns></returns>
        public abstract ReportExecutionInfo LoadReport(string report, string historyID, string userLanguage, out ExceptionDetailBase reportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для загрузки цели перехода.
        /// </summary>
        /// <param name="id">
        /// Идентификатор отчета. Идентификатор был получен один из методов загрузки:
        /// <see cref="LoadReport(string,out ExceptionDetailBase)"/>,
        /// <see cref="LoadDrillthroughTarget"/>.
        /// </param>
        /// <param name="DrillthroughID">
        /// Идентификатор цели перехода. Идентификатор был получен предыдущим методом:
        /// <see cref="LoadDrillthroughTarget"/>.
        /// </param>
        /// <param name="acceptLanuage">
        /// Язык, текущего пользователя. Устанавливается браузером. Используется для загрузки
        /// файлов локализации, ошибок.
        /// </param>
        /// <param name="reportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        public abstract ReportExecutionInfo LoadDrillthroughTarget(string id, string DrillthroughID, string acceptLanuage,
            out ExceptionDetailBase reportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для получения информации
        /// о цели перехода.
        /// </summary>
        /// <param name="id">Идентификатор отчета.</param>
        /// <param name="reportName">Путь к отчету.</param>
        /// <param name="historyID">Идентификатор снепшота.</param>
        /// <param name="userLanguage">Язык текущего пользователя.</param>
        /// <param name="credentials">Параметры доступа к БД.</param>
        /// <param name="parametersValues">Значения параметров отчета.</param>
        /// <param name="parametersLanguage">Язык параметров.</param>
        /// <param name="culture">Культура.</param>
        /// <param name="drillThroughId">Идентификатор цели перехода.</param>
        /// <param name="ReportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        [OperationContract]
        public abstract DrillThroughInfo GetDrillThroughInfo(string id, string reportName, string historyID, string userLanguage,
            ReportDataSourceCredential[] credentials, ReportParameterValue[] parametersValues, string parametersLanguage,
            string culture, string drillThroughId, out ExceptionDetailBase ReportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен
        /// для присваивания отчету параметров доступа к БД.
        /// </summary>
        /// <param name="id">
        /// Идентификатор отчета, был получен при загрузке отчета с помощью метода
        /// <see cref="LoadReport"/>.
        /// </param>
        /// <param name="credentials">
        /// Параметры доступа к БД. Имеют тип
        /// <see cref="ReportDataSourceCredential"/>.
        /// </param>
        /// <param name="reportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        public abstract ReportExecutionInfo SetDataSourcesCredentials(string id,
            ReportDataSourceCredential[] credentials, out ExceptionDetailBase reportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, использует объект типа <see cref="FullRequestParameters"/>
        /// для присваивания отчету параметров доступа к базе данных
        /// </summary>
        /// <param name="parameters">
        /// Объект, содержащий идентификатор запроса, 
        /// снепшота, полный путь к отчету и параметры доступа к базе данных.
        /// </param>
        /// <param name="ReportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        public abstract ReportExecutionInfo SetDataSourcesCredentialsFullRequest(FullRequestParameters parameters,
            out ExceptionDetailBase ReportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, использует объект типа <see cref="FullRequestParameters"/>
        /// для присваивания отчету значений параметров и загрузки требуемого снепшота в случае,
        /// если параметры не были запрошены.
        /// </summary>
        /// <param name="parameters">
        /// Объект, содержащий идентификатор запроса, 
        /// снепшота и полный путь к отчету.
        /// </param>
        /// <param name="ReportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        public abstract ReportExecutionInfo SetParametersFullRequest(FullRequestParameters parameters,
            out ExceptionDetailBase ReportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, использует объект типа <see cref="FullRequestParameters"/>
        /// для формирования набор страниц с заданной культурной информацией.
        /// </summary>
        /// <param name="parameters">
        /// Объект, содержащий идентификатор запроса, 
        /// снепшота, полный путь к отчету, формат, значения параметров и культурную 
        /// информацию.
        /// </param>
        /// <param name="ReportError">
                /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        public abstract string RenderWithCultureInfoFullRequest(FullRequestParameters parameters, out ExceptionDetailBase ReportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, использует объект типа <see cref="FullRequestParameters"/>
        /// для получения информации о страницах отчета.
        /// </summary>
        /// <param name="parameters">
        /// Объект, содержащий идентификатор запроса, 
        /// снепшота и полный путь к отчету.
        /// </param>
        /// <param name="reportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        public abstract DocumentInfo GetDocumentInfoFullRequest(FullRequestParameters parameters, out ExceptionDetailBase reportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, использует объект типа <see cref="FullRequestParameters"/>
        /// для получения информации о требуемой странице отчета.
        /// </summary>
        /// <param name="parameters">
        /// Объект, содержащий идентификатор запроса, 
        /// снепшота и полный путь к отчету.
        /// </param>
        /// <param name="pageNumber">
        /// Номер страницы, для которой запрашивается информация.
        /// </param>
        /// <param name="ReportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        public abstract PageInfo GetPageInfoFullRequest(FullRequestParameters parameters, int pageNumber, out ExceptionDetailBase ReportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, использует объект типа <see cref="FullRequestParameters"/>
        /// для загрузки цели перехода.
        /// </summary>
        /// <param name="parameters">
        /// Объект, содержащий идентификатор запроса, 
        /// снепшота и полный путь к отчету.
        /// </param>
        /// <param name="drillthroughID">
        /// Идентификатор цели перехода. Идентификатор был получен предыдущим методом:
        /// <see cref="LoadDrillthroughTarget"/>.
        /// </param>
        /// <param name="ReportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        public abstract ReportExecutionInfo LoadDrillthroughTargetFullRequest(FullRequestParameters parameters, string drillthroughID, out ExceptionDetailBase ReportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для
        /// присваивания отчету значений параметров и загрузки требуемого
        /// снепшота в случае, если параметры не были запрошены.
        /// </summary>
        /// <param name="id">
        /// Идентификатор отчета, был получен при загрузке отчета с помощью метода
        /// <see cref="LoadReport"/>.
        /// </param>
        /// <param name="paramatersValues">
        /// Значения параметров отчета. Имеют тип <see cref="ReportParameterValue"/>.
        /// </param>
        /// <param name="parametersLanguage">
        /// Это значение, которое возвращается <see cref="ReportExecutionInfo"/>, после вызова
        /// одного из методов: <see cref="LoadReport(string, out ExceptionDetailBase)"/> или
        /// <see cref="SetDataSourcesCredentials"/>. И это самый правильный способ  установить его.
        /// </param>
        /// <param name="reportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        public abstract ReportExecutionInfo SetParameters(string id, string userLanguage,
                                                          ReportParameterValue[] paramatersValues,
                                                          string parametersLanguage,
                                                          out ExceptionDetailBase reportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для
        /// получения списка поддерживаемых форматов экспорта.
        /// </summary>
        /// <param name="reportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns>Массив, содержащий элементы типа <see cref="ExportsEnum"/></returns>
        public abstract ExportsEnum[] ListExportsFormats(out ExceptionDetailBase reportError);

        /// <summary>
        /// Метод для получения пользовательских форматов экспорта
        /// </summary>
        /// <param name="reportError">В случае успешного выполнения, значения параметра приводится к null.</param>
        /// <param name="thumbnailSize">Размер миниатюр страниц</param>
        /// <returns>Коллекция настроек форматов экспорта</returns>
        public abstract List<ExportFilter> GetCustomExportFilters(out ExceptionDetailBase reportError, ThumbnailSize thumbnailSize);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для получения набора
        /// страниц, у которых размеры соответствуют размерам печатной страницы. Каждый
        /// набор страниц имеет отдельный идентификатор. Есть также возможность установить
        /// язык, текущего пользователя.
        /// </summary>
        /// <param name="id">
        /// Идентификатор отчета, был получен при загрузке отчета с помощью метода
        /// <see cref="LoadReport(string, out ExceptionDetailBase)"/>.
        /// </param>
        /// <param name="userLanguage">
        /// Это значение, которое возвращается <see cref="ReportExecutionInfo"/>, после вызова
        /// одного из методов: <see cref="LoadReport(string, out ExceptionDetailBase)"/> или
        /// <see cref="SetDataSourcesCredentials"/>. И это самый правильный способ  установить его.
        /// </param>
        /// <param name="reportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        public abstract string Render(string id, string userLanguage, out ExceptionDetailBase reportError);


        /// <summary>
        /// Получения набора страниц, у которых размеры соответствуют размерам печатной страницы, в контексте заданной культуры
        /// </summary>
        /// <param name="id">Идентификатор отчета</param>
        /// <param name="culture">Культура</param>
        /// <param name="userLanguage">Язык</param>
        /// <param name="xamlTargetClient"> Название клиента, для которого указываем шрифты  </param>
        /// <param name="xDpi"> Редактируемое значение по умолчанию для Х - 96 </param>
        /// <param name="yDpi">Редактируемое значение по умолчанию для Y - 96</param>
        /// <param name="reportError"></param>
        /// <returns></returns>
        public abstract string RenderWithCultureInfo(string id, string culture, string userLanguage, string xamlTargetClient,
            int xDpi, int yDpi, out ExceptionDetailBase reportError);


        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для организации
        /// поиска в отчете.
        /// </summary>
        /// <param name="id">
        /// Идентификатор отчета, был получен при загрузке отчета с помощью метода
        /// <see cref="LoadReport(string, out ExceptionDetailBase)"/>.
        /// </param>
        /// <param name="userLanguage">
        /// Это значение, которое возвращается <see cref="ReportExecutionInfo"/>, после вызова
        /// одного из методов: <see cref="LoadReport(string, out ExceptionDetailBase)"/> или
        /// <see cref="SetDataSourcesCredentials"/>. И это самый правильный способ  установить его.
        /// </param>
        /// <param name="findOptions">
        /// Параметр, содержит опции поиска.
        /// </param>
        /// <param name="reportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns>
        /// Если поиск совершен успешно, то возвращается объект типа <see cref="SearchResult"/>,
        /// имеющий информацию о найденном фрагменте, в противном случае возвращаемое значение null.
        /// </returns>
        public abstract SearchResult Find(string id, string userLanguage,
            FindOptions findOptions, out ExceptionDetailBase reportError);

        /// <summary>
        /// Метод реализованный в классе-наследнике, использует объект типа <see cref="FullRequestParameters"/>
        /// для реализации поиска в отчете.
        /// </summary>
        /// <param name="parameters">
        /// Объект, содержащий идентификатор запроса, 
        /// снепшота, полный путь к отчету и формат.
        /// </param>
        /// <param name="findOptions">
        /// Параметр, содержит опции поиска.
        /// </param>
        /// <param name="ReportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns>
        /// Если поиск совершен успешно, то возвращается объект типа <see cref="SearchResult"/>,
        /// имеющий информацию о найденном фрагменте, в противном случае возвращаемое значение null.
        /// </returns>
        public abstract SearchResult FindFullRequest(FullRequestParameters parameters,
            FindOptions findOptions, out ExceptionDetailBase ReportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для сортировки элементов в отчете.
        /// </summary>
        /// <param name="id">
        /// Идентификатор отчета, был получен при загрузке отчета с помощью метода
        /// <see cref="LoadReport(string, out ExceptionDetailBase)"/>.
        /// </param>
        /// <param name="elementId">
        /// Идентификатор элемента, который нужно отсортировать.
        /// </param>
        /// <param name="sortDirection">
        /// Порядок сортировки. Допустимые значения задаются в перечислении
        /// <see cref="SortDirectionEnum"/>.
        /// </param>
        /// <param name="reportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        public abstract int Sort(string id, string elementId, SortDirectionEnum sortDirection, out ExceptionDetailBase reportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для перехвата события
        /// раскрытия области отчета.
        /// </summary>
        /// <param name="id">
        /// Идентификатор отчета, был получен при загрузке отчета с помощью метода
        /// <see cref="LoadReport(string, out ExceptionDetailBase)"/>.
        /// </param>
        /// <param name="elementId">
        /// Идентификатор области.
        /// </param>
        /// <param name="reportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        public abstract bool ToggleItem(string id, string elementId, out ExceptionDetailBase reportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, аналогичен методу
        /// <see cref="ToggleItem"/>, только возвращает не значение было ли раскрытие успешным,
        /// а номер страницы, на которую будет совершен переход.
        /// </summary>
        /// <param name="id">
        /// Идентификатор отчета, был получен при загрузке отчета с помощью метода
        /// <see cref="LoadReport(string, out ExceptionDetailBase)"/>.
        /// </param>
        /// <param name="userLanguage">
        /// Это значение, которое возвращается <see cref="ReportExecutionInfo"/>, после вызова
        /// одного из методов: <see cref="LoadReport(string, out ExceptionDetailBase)"/> или
        /// <see cref="SetDataSourcesCredentials"/>. И это самый правильный способ  установить его.
        /// </param>
        /// <param name="elementId">
        /// Идентификатор элемента, который нужно раскрыть.
        /// </param>
        /// <param name="reportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns></returns>
        public abstract int ToggleItemPageNumber(string id, string userLanguage, string elementId, out ExceptionDetailBase reportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для входа в систему,
        /// необходим в случае, если RS обеспечен системой аутентификации.
        /// </summary>
        /// <param name="userName">Регистрационное имя пользователя.</param>
        /// <param name="password">Пароль.</param>
        /// <param name="authority">Источник авторизаци</param>
        /// <param name="ReportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        public abstract void LogonUser(string userName, string password, string authority, out ExceptionDetailBase ReportError);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для 
        /// выхода из системы, необходим в случае, если RS обеспечен 
        /// системой аутентификации.
        /// </summary>
        /// <param name="ReportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        public abstract void Logoff(out ExceptionDetailBase ReportError);


        public abstract byte[] ExportToStream(string id, string documentName, string format, out ExceptionDetailBase error, out string fileName, out string mimeType);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для экспорта отчета в поток.
        /// </summary>
        /// <param name="id">
        /// Идентификатор отчета, был получен при загрузке отчета с помощью метода
        /// <see cref="LoadReport(string, out ExceptionDetailBase)"/>.
        /// </param>
        /// <param name="documentName">
        /// Имя документа на клиентской машине.
        /// </param>
        /// <param name="format">
        /// Формат экспорта.
        /// 
        /// Например:
        /// <para>"Html3.2"</para>
        /// <para>"Html4.0"</para>
        /// <para>"BMP"</para>
        /// <para>"EMF"</para>
        /// <para>"GIF"</para>
        /// <para>"JPEG"</para>
        /// <para>"PNG"</para>
        /// <para>"TIFF"</para>
        /// <para>"Excel"</para>
        /// <para>"Word"</para>
        /// <para>"Powerpoint"</para>
        /// <para>"Csv"</para>
        /// <para>"Pdf"</para>
        /// </param>
        public abstract Stream Export(string id, string documentName, string format);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для получения изображения, содержащегося
        /// в графическом объекте отчета.
        /// </summary>
        /// <param name="executionId">Идентификатор отчета, был получен при загрузке отчета с помощью метода
        /// <see cref="LoadReport(string, out ExceptionDetailBase)"/>.</param>
        /// <param name="guid">Идентификатор документа, присутствует в ссылке, запрашиваемой клиентом</param>
        /// <param name="imageId">
        /// Идентификатор объекта изображения
        /// </param>
        /// <returns>Возвращает поток данных с содержимым изображения при успешном выполнении, null – в противном случае.</returns>
        public abstract Stream GetHtmlImage(string executionId, string guid, string imageId);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для получения изображения, содержащегося в ресурсе
        /// объекта отчета.
        /// </summary>
        /// <param name="imageId">
        ///  Идентификатор ресурса, требующегося при запросе изображения
        /// </param>
        /// <returns>
        ///  Возвращает поток данных с содержимым изображения при успешном выполнении, null – в противном случае.
        /// </returns>
        public abstract Stream GetResourceImage(string imageId);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для получения изображения, которое присутствует в ресурсе
        /// при синхронном запросе в двумерной среде Silverlight.
        /// </summary>
        /// <param name="id">
        ///  Идентификатор ресурса, запрашиваемого при получении изображения
        /// </param>
        /// <param name="resourceId">
        ///  Идентификатор ресурса, требующегося при запросе изображения
        /// </param>
        /// <param name="guid">
        /// Идентификатор, с которым связывается изображение, присутствующее в ресурсе
        /// </param>
        /// <returns>
        ///  Возвращает поток данных с содержимым изображения при успешном выполнении, null – в противном случае.
        /// </returns>
        public abstract Stream GetImageStream(string id, string resourceId, string guid);

        /// <summary>
        /// Метод, реализованный в классе-наследнике, предназначен для получения изображения, которое присутствует в ресурсе
        /// при асинхронном запросе в двумерной среде Silverlight.
        /// </summary>
        /// <param name="id">
        ///  Идентификатор ресурса, запрашиваемого при получении изображения
        /// </param>
        /// <param name="resourceId">
        ///  Идентификатор ресурса, требующегося при запросе изображения
        /// </param>
        /// <param name="ReportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns>
        ///  Возвращает поток данных с содержимым изображения при успешном выполнении, null – в противном случае.
        /// </returns>
        public abstract byte[] RequestImageStream(string id, string resourceId, out ExceptionDetailBase ReportError);

        #endregion

        #region Protected properties

        /// <summary>
        /// Обработчик сервисов
        /// </summary>
        protected ServiceProcessor ServiceProcessor
        {
            get
            {
                // Double-checked creation. The unlocked check keeps the common path lock-free, and
                // the second check inside the lock stops two first callers from each building a
                // processor.
                if (this._serviceProcessor == null)
                {
                    lock (this._serviceProcessorLock)
                    {
                        if (this._serviceProcessor == null)
                        {
                            // When the trial has expired the processor is left null. It stays null
                            // for the life of this instance, because the null check above only
                            // re-enters creation, and creation again yields null. The last
                            // argument is null for any subclass that is not a ReportServiceRemote.
                            this._serviceProcessor = _trialIsExpired
                                ? null
                                : new RemoteServiceProcessor(this.GetReportingServicesConnectionSettings,
                                    this.ParametersStorage, this.ReportCache, this as ReportServiceRemote);
                        }
                    }
                }

                return this._serviceProcessor;
            }
        }

        /// <summary>
        /// Возвращает информацию о соединении с ReportingServices. Используется для удаленного подключения к ReportingServices
        /// </summary>
        /// <returns></returns>
        protected virtual ReportingServicesConnectionSettings GetReportingServicesConnectionSettings()
        {
            // The default is no remote connection settings. The method is handed to the processor
            // as a delegate, so an override is called by the processor when it needs the settings,
            // not at construction.
            return null;
        }

        /// <summary>
        ///  Свойство, позволяющие устанавливать размер миниатюр страниц.
        /// </summary>
        public ThumbnailSize ThumbnailSize
        {
            get
            {
                return this.ServiceProcessor.ThumbnailSize;
            }
            set
            {
                this.ServiceProcessor.ThumbnailSize = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Базовый конструктор класса ReportService. По умолчанию устанавливает
        /// размер миниатюр страницы: width – 360 px., height – 480 px.
        /// </summary>
        protected ReportService()
        {
            // The cache and parameter storage are created before the licence check, so they
            // already exist when validation throws and the exception is caught. Both factories are
            // virtual and run here, before any derived constructor body, so overrides must not
            // depend on derived-class fields.
            try
            {
                this.ReportCache = this.CreateCache();
                this.ParametersStorage = this.CreateParametersStorage();

                ValidateLicense(typeof(ReportService));
                // The ThumbnailSize setter goes through ServiceProcessor, so this line is what
                // first creates the processor. It must stay after the cache, storage and licence
                // steps, because the processor is built from ReportCache and ParametersStorage and
                // reads _trialIsExpired. If validation throws, this line is skipped and the
                // processor is only created later, lazily.
                this.ThumbnailSize = new ThumbnailSize(360, 480);
            }
            catch (TrialIsExpiredException exception)
            {
                // This flag makes the lazy ServiceProcessor getter return null, so no processor is
                // ever built for an expired trial. The instance itself is still constructed.
                this._trialIsExpired = true;
                // Logging is skipped while the component is hosted in a designer.
                if (!this.DesignMode)
                {
                    CoreLogger.Error("ReportService::ctor()", exception);
                }
            }
            catch (ProductIsNotActivatedException exception)
            {
                // A product that is not activated is the only failure that escapes the
                // constructor. It is logged and rethrown, so no instance is produced.
                CoreLogger.Error("ReportService::ctor()", exception);
                throw;
            }
            catch(Exception exception)
            {
                // Any other failure is swallowed and the instance is still returned. Depending on
                // where it failed, ReportCache or ParametersStorage may then be null.
                if (!this.DesignMode)
                {
                    CoreLogger.Error("ReportService::ctor()", exception);
                }
            }
        }

        #endregion

        #region License Keys and Strings

        [Browsable(false), ExcludeDocumentation]
        internal bool IsTrialLicence
        {
            // A missing licence counts as trial, as does a trial licence or one that has expired
            // for this type.
            get { return license == null || license.IsTrial || license.IsExpire(typeof(ReportService)); }
        }

        [ExcludeDocumentation]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Browsable(false)]
        internal string StringRegKey
        {
            // The getter always returns an empty string, whatever key was set through SetRegKey.
            get { return string.Empty; }

        }

        #endregion

        #region Methods

        /// <summary>
        /// The licence is a static field shared by every instance in the AppDomain. Only the first
        /// caller goes through LicenseManager.Validate, which uses the LicenseProvider attribute on
        /// the class. flag is false exactly when this call produced the licence, and that is why
        /// the second validation is skipped in that case. Later instances instead re-check the
        /// cached licence through GarteToLicenseProvider.
        /// </summary>
        private void ValidateLicense(Type type)
        {
            bool flag = true;
            if (license == null)
            {
                // Inner re-check under the lock, so concurrent first constructions validate only
                // once.
                lock (syncLicense)
                {
                    if (license == null)
                    {
                        flag = false;
                        license = (GarteToLicense)LicenseManager.Validate(type, this);
                    }
                }
            }
            if (flag)
            {
                GarteToLicenseProvider.ValidateLicense(license, typeof(ReportService));
            }
        }

        /// <summary>
        /// This has an effect only at design time with a site attached, and only when the new key
        /// is not already valid for the current licence. The shared static licence is replaced by
        /// the checked result.
        /// </summary>
        private void SetRegKey(string newRegKey)
        {
            if ((Site != null) && Site.DesignMode)
            {
                if (!LicensingUtilities.ValidRegKey(license, newRegKey))
                {
                    license = LicensingUtilities.CheckRegKey(license, newRegKey);
                    // The designer notification is deferred by one second through a Windows Forms
                    // timer rather than raised inline. The handler disables the timer, so it fires
                    // once.
                    this.timer = new Timer();
                    this.timer.Interval = 1000;
                    this.timer.Tick += new EventHandler(this.timer_Tick);
                    this.timer.Enabled = true;
                }
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so that the notification is raised only once per
            // SetRegKey call.
            this.timer.Enabled = false;
            if ((Site != null) && Site.DesignMode)
            {
                IComponentChangeService service = (IComponentChangeService)Site.GetService(typeof(IComponentChangeService));
                if (service != null)
                {
                    // Old and new values passed here are both the current StringRegKey, which is
                    // always empty. The call only tells the designer that the property changed, so
                    // that it gets serialized.
                    service.OnComponentChanged(this, TypeDescriptor.GetProperties(this)["StringRegKey"], this.StringRegKey, this.StringRegKey);
                }
            }
        }

        #endregion
       
        #region IReportServiceResources

        /// <summary>
        /// Геттер/сеттер хэндлера кэширования
        /// </summary>
        protected IReportCache ReportCache { get; private set; }

        protected GarteTo.ReportingServices.Viewer.Server.Storage.ParametersStorage ParametersStorage { get; private set; }

        #region resource
        public virtual InitialOptions Init()
        {
            InitialOptions options = new InitialOptions();

            if (ServicesConfigurationManager.ServicesConfigurationSection != null
                && ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement != null
                && !String.IsNullOrEmpty(ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement.Value))
                options.ResourceServiceURL = ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement.Value;

            return options;
        }

        public virtual InitialOptions InitializeRenderingOptions()
        {
            InitialOptions options = new InitialOptions();

            if (ServicesConfigurationManager.ServicesConfigurationSection != null
                && ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement != null
                && !String.IsNullOrEmpty(ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement.Value))
                options.ResourceServiceURL = ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement.Value;

            return options;
        }

        /// <summary>
        /// Print depends on GetHtmlExport. The base version of that returns null, so without an
        /// override Print returns null and no content type is set.
        /// </summary>
        public virtual Stream Print(string id, string documentName)
        {
            Stream printStream = this.GetHtmlExport(id, documentName);
            if (printStream == null)
                return null;
            // The whole export is read into one buffer. Its length is cast to int, so the stream
            // must fit in an int-sized array and must be seekable for Length and Position.
            byte[] bytes = new byte[printStream.Length];
            printStream.Position = 0;
            printStream.Read(bytes, 0, (int)printStream.Length);

            // The bytes are decoded and re-encoded with code page 1251. Characters the export
            // holds that are outside that code page are replaced during the round trip.
            string htmlContent = Encoding.GetEncoding(1251).GetString(bytes);
            // Replace changes every occurrence, not just the first. The head script defines
            // printPage, which prints and closes the window on load in browsers other than
            // Internet Explorer.
            htmlContent = htmlContent.Replace("</head>", printHeadScript);
            // Only the tag opening is replaced, and the inserted text ends in a space. For example
            // "<body class='x'>" becomes "<body onload='printPage()'  class='x'>", which keeps the
            // original attributes.
            htmlContent = htmlContent.Replace("<body", printBodyEvent);
            // The closing script maximizes the window and, for Internet Explorer only, prints and
            // closes. Together with the head script, each browser prints exactly once.
            htmlContent = htmlContent.Replace("</body>", printBodyScript);

            // This needs a WCF web operation context. Outside one, Current is null and this line
            // throws.
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "text/html";
            // Returned from position zero so that WCF streams the whole page.
            Stream page = new MemoryStream(Encoding.GetEncoding(1251).GetBytes(htmlContent));
            page.Position = 0;
            return page;
        }


        /// <summary>
        /// Метод получения шрифта по ключу, если метод вызван повторно, возвращается ответ NotModified, иначе - файл шрифта.
        /// </summary>
        /// <param name="resourceKey"> Ключ запрашиваемого ресурса </param>
        /// <returns> Ответ NotModified, если метод вызван повторно, поток с файлом шрифта - если вызван первый раз</returns>
        public virtual Stream GetFont(string resourceKey)
        {
            // The header value is used as is. A missing header leaves etag null.
            var etag = System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers["If-None-Match"] != null ? System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers["If-None-Match"] : null;
            // Every font shares the fixed ETag "font". Any request carrying it gets 304 whatever
            // resourceKey is asked for, so the browser cache is relied on per URL.
            if (etag != null && etag == "font")
            {
                System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NotModified;
                return null;
            }

            MemoryStream stream = new MemoryStream();

            // The provider writes into the stream. Nothing written means no font for the key.
            this._fontsProvider.GetFontSource(resourceKey, stream);
            // An empty result returns null without setting a status code or ETag.
            if (stream.Length == 0)
                return null;

            // This ETag is what a later request sends back in If-None-Match to get the 304 above.
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ETag = "font";
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/octet-stream";
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentLength = stream.Length;
            // Rewound after the provider's writes, otherwise WCF would send nothing.
            stream.Position = 0;

            return stream;
        }


        public virtual Stream GetResource(string culture)
        {
            var etag = System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers["If-None-Match"] != null ? System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers["If-None-Match"] : null;
            // The ETag for a localisation file is the culture string itself, so a repeat request
            // for the same culture gets 304.
            if (etag != null && etag == culture)
            {
                System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NotModified;
                return null;
            }

            FileStream stream;
            try
            {
                // The folder comes from the application base directory. GetFullPath normalises
                // separators and any ".." segments in both paths before they are compared.
                string resourceFolder = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + "/ClientBin/RSS_Res/");
                // culture becomes part of a file name. For example "en-US" resolves to
                // ClientBin/RSS_Res/en-US.xml under the base directory.
                string resourcePath = Path.GetFullPath(resourceFolder + culture + ".xml");
                // The resolved path must stay inside the resource folder. A culture with ".."
                // segments that leaves the folder is answered with 404 rather than opened.
                if (!resourcePath.StartsWith(resourceFolder, StringComparison.OrdinalIgnoreCase))
                {
                    System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NotFound;
                    return null;
                }
                // Opened read-only. A missing file, a bad path character or an access error all
                // land in the catch below.
                stream = new FileStream(resourcePath, FileMode.Open, System.IO.FileAccess.Read);
            }
            catch
            {
                // Every failure to resolve or open the file is reported as 404, with no logging.
                System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NotFound;
                return null;
            }
            // The file is read fully and closed before the response is built, so the file handle
            // is not held while WCF streams the result.
            Byte[] buffer = new Byte[stream.Length];
            stream.Read(buffer, 0, (int)stream.Length);
            stream.Close();

            // Set only after a successful read, so a 404 never carries a cache tag.
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ETag = culture;
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/octet-stream";

            MemoryStream mis = new MemoryStream();
            mis.Write(buffer, 0, buffer.Length);
            mis.Position = 0;
            return mis;

        }

        #endregion

        #endregion
        #region Private & protected methods

        /// <summary>
        /// Создает кэш (в данном случае - Session-based). Подлежит переназначению в случае, если
        /// возникает необходимость использования кэша, отличного от Session-based. 
        /// </summary>
        protected virtual IReportCache CreateCache()
        {
            // The default cache stores entries in the ASP.NET session. It throws on every call
            // when session state is off.
            return new SessionCache();
        }

        /// <summary>
        /// Создает объект, отвечающий за сохранение параметров отчета и их рассылку в
        /// бэкенд RPS
        /// </summary>
        /// <returns></returns>
        protected virtual ParametersStorage CreateParametersStorage()
        {
            return new ParametersStorage();
        }

        /// <summary>
        /// Возвращает ExecutionCacheObject, ассоциированный с executionId.
        /// </summary>
        /// <param name="executionId">Уникальный идентификатор отчета.</param>
        /// <param name="reportError">Ошибка, возникшая при получении ExecutionCacheObject.</param>
        protected ExecutionCacheObject GetExecutionCacheObject(string executionId, out ExceptionDetailBase reportError)
        {
            // The error stays null on success. On a miss it describes ExecutionOutOfCache.
            reportError = null;

            // A cached value that is not an ExecutionCacheObject is treated the same as a missing
            // one.
            var executionCacheObject = this.ReportCache.GetExecutionFromCache(executionId) as ExecutionCacheObject;
            if (executionCacheObject == null)
                reportError = this.CreateExceptionRecursive(ExceptionBuilder.ExecutionOutOfCache());
            return executionCacheObject;
        }

        /// <summary>
        /// Обработка ошибки.
        /// </summary>
        /// <param name="e">Ошибка.</param>
        protected virtual ExceptionDetailBase HandleError(Exception e)
        {
            // The exception is first narrowed by ExceptionBuilder, then converted with its inner
            // chain.
            Exception concreteException = ExceptionBuilder.GetConcreteException(e);
            return this.CreateExceptionRecursive(concreteException);
        }

        /// <summary>
        /// Создание ошибки с вложенными инкапсуляциями.
        /// </summary>
        /// <param name="e">Ошибка.</param>
        private ExceptionDetailBase CreateExceptionRecursive(Exception e)
        {
            // Inner exceptions are converted first, depth-first, so that each detail wraps the
            // already converted chain.
            ExceptionDetailBase innerException = null;

            if (e.InnerException != null)
                innerException = this.CreateExceptionRecursive(e.InnerException);

            Type exceptionType = e.GetType();

            // Types are matched exactly, so subclasses of these exceptions fall through to the
            // generic detail. A trial-expired exception is returned without its inner chain.
            if (exceptionType == typeof(TrialIsExpiredException))
                return new ExceptionDetailBase(e);

            if (exceptionType == typeof(NoCachedDocumentException))
                return new NoCachedDocumentExceptionDetail(e, innerException);

            if (exceptionType == typeof(ExecutionNotFoundException))
                return new ExecutionNotFoundExceptionDetail(e, innerException);

            if (exceptionType == typeof(ReportProcessingException))
                return new ProcessingExceptionDetail(e, innerException);

            if (exceptionType == typeof(ExecutionOutOfCacheException))
                return new ExecutionOutOfCacheExceptionDetail(e, innerException);

            if (exceptionType == typeof(ServiceTypeNotFoundException))
                return new ServiceTypeNotFoundExceptionDetail(e, innerException);

            // Any type not listed above becomes a plain ExceptionDetailBase that still keeps its
            // inner chain.
            return new ExceptionDetailBase(e, innerException);
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Метод, необходим для получения информации о документе.
        /// </summary>
        /// <param name="id">
        /// Идентификатор отчета, был получен при загрузке отчета с помощью метода
        /// <see cref="LoadReport(string, string, out ExceptionDetailBase)"/>.
        /// </param>
        /// <param name="userLanguage">
        /// Это значение, которое возвращается <see cref="ReportExecutionInfo"/>, после вызова
        /// одного из методов: <see cref="LoadReport(string, string, out ExceptionDetailBase)"/> или
        /// <see cref="SetDataSourcesCredentials"/>. И это самый правильный способ  установить его.
        /// </param>
        /// <param name="reportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns>Объект типа <see cref="DocumentInfo"/>.</returns>
        public virtual DocumentInfo GetDocumentInfo(string id, string userLanguage, out ExceptionDetailBase reportError)
        {
            ExecutionCacheObject executionCacheObject = GetExecutionCacheObject(id, out reportError);
            // The error from the lookup is discarded here and replaced below by a detail built
            // without ExceptionBuilder.
            reportError = null;

            if (executionCacheObject == null)
            {
                CoreLogger.Info("Service::GetDocumentInfo", "Execution is out of Cache");
                reportError = new ExecutionOutOfCacheExceptionDetail(new ExecutionOutOfCacheException());
                return null;
            }

            try
            {
                return this.ServiceProcessor.GetDocumentInfo(id, this.GetAcceptLanguage(userLanguage), executionCacheObject);
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::GetDocumentInfo", e);
                reportError = this.HandleError(e);
            }

            return null;
        }


        /// <summary>
        /// Метод, необходим для получения информации о странице отчета.
        /// </summary>
        /// <param name="id">
        /// Идентификатор отчета, был получен при загрузке отчета с помощью метода
        /// <see cref="LoadReport(string, string, out ExceptionDetailBase)"/>.
        /// </param>
        /// <param name="userLanguage">
        /// Это значение, которое возвращается <see cref="ReportExecutionInfo"/>, после вызова
        /// одного из методов: <see cref="LoadReport(string, string, out ExceptionDetailBase)"/> или
        /// <see cref="SetDataSourcesCredentials"/>. И это самый правильный способ  установить его.
        /// </param>
        /// <param name="pageNumber">Номер страницы, для которой запрашивается информация.</param>
        /// <param name="reportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns>Объект типа <see cref="PageInfo"/>.</returns>
        public virtual PageInfo GetPageInfo(string id, string userLanguage, int pageNumber, out ExceptionDetailBase reportError)
        {
            ExecutionCacheObject executionCacheObject = this.GetExecutionCacheObject(id, out reportError);
            if (executionCacheObject == null)
            {
                CoreLogger.Info("Service::GetPageInfo", "Execution is out of Cache");
                // When the execution is missing, a PageInfo holding only the requested number is
                // returned, with reportError still set by the lookup. The method returns null only
                // when the processor throws.
                return new PageInfo { PageNumber = pageNumber };
            }

            try
            {
                return this.ServiceProcessor.GetPageInfo(id, this.GetAcceptLanguage(userLanguage), pageNumber, executionCacheObject);
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::GetPageInfo", e);
                reportError = this.HandleError(e);
            }
                 
            return null;
        }

        /// <summary>
        /// Метод, необходим для получения миниатюры страницы.
        /// </summary>
        /// <param name="pageNumber">
        /// Номер страницы, миниатюру которой необходимо получить.
        /// </param>
        /// <param name="userLanguage">
        /// Это значение, которое возвращается <see cref="ReportExecutionInfo"/>, после вызова
        /// одного из методов: <see cref="LoadReport(string, string, out ExceptionDetailBase)"/> или
        /// <see cref="SetDataSourcesCredentials"/>. И это самый правильный способ  установить его.
        /// </param>
        /// <param name="id">
        /// Идентификатор отчета, был получен при загрузке отчета с помощью метода
        /// <see cref="LoadReport(string, string, out ExceptionDetailBase)"/>.
        /// </param>
        /// <param name="reportError">
        /// В случае успешного выполнения, значения параметра приводится к null.
        /// </param>
        /// <returns>
        /// В случае успешного выполнения, возвращается объект типа <see cref="ThumbnailInfo"/>,
        /// иначе - null.
        /// </returns>
        public virtual ThumbnailInfo GetPageThumbnail(int pageNumber, string userLanguage, string id, out ExceptionDetailBase reportError)
        {
            // A missing execution gives null, with reportError already set by the lookup.
            ExecutionCacheObject executionCacheObject = GetExecutionCacheObject(id, out reportError);
            if (executionCacheObject == null)
            {
                CoreLogger.Info("Service::GetPageThumbnail", "Execution is out of Cache");
                return null;
            }

            try
            {
                return this.ServiceProcessor.GetPageThumbnail(pageNumber, this.GetAcceptLanguage(userLanguage), id, executionCacheObject);
            }
            catch (Exception e)
            {
                CoreLogger.Error("Service::GetPageThumbnail", e);
                reportError = this.HandleError(e);
                return null;
            }
        }


        #endregion

        #region Export

        /// <summary>
        /// The default passes the caller's culture through unchanged. Overrides can map it before
        /// it reaches the processor.
        /// </summary>
        protected virtual string GetAcceptLanguage(string culture)
        {
            return culture;
        }

        #region Export

        /// <summary>
        /// The default has no HTML export, which makes Print return null.
        /// </summary>
        protected internal virtual Stream GetHtmlExport(string id, string documentName)
        {
            return null;
        }

        #endregion

        #endregion Export

        /// <summary>
        /// Static, so one licence is shared by all ReportService instances and guarded by
        /// syncLicense.
        /// </summary>
        private static GarteToLicense license = null;
        private static object syncLicense = new object();

    }

    /// <summary>
    /// Реализация интерфейса <see cref="IReportCache"/> на основе Session-based кэширования
    /// </summary>
    public class SessionCache : IReportCache
    {
        /// <summary>
        /// This needs a current HttpContext. Outside a request Current is null and this throws
        /// NullReferenceException rather than the message below.
        /// </summary>
        private static void CheckSessionState()
        {
            if (System.Web.HttpContext.Current.Session == null)
            {
                throw new InvalidOperationException(string.Format("Cannot use Session-based caching mechanism while session is disabled."));
            }
        }

        #region IReportCache implementation

        /// <summary>
        /// Добавляет ExecutionCacheObject в кэш.
        /// </summary>
        /// <param name="executionId">Идентификатор кэшируемого объекта.</param>
        /// <param name="executionCacheObject">ExecutionCacheObject, сохраняемый в сессии.</param>
        public virtual void AddExecutionToCache(string executionId, object executionCacheObject)
        {
            CheckSessionState();
            // Execution ids and document keys share one session namespace, so a document key equal
            // to an execution id overwrites it.
            System.Web.HttpContext.Current.Session[executionId] = executionCacheObject;
        }

        /// <summary>
        /// Получает из сессии ExecutionCacheObject отчета с заданным executionId.
        /// </summary>
        /// <param name="executionId">Идентификатор отчета в сессии.</param>
        /// <returns>Полученный из сессии ExecutionCacheObject отчета.</returns>
        public virtual object GetExecutionFromCache(string executionId)
        {
            CheckSessionState();
            return System.Web.HttpContext.Current.Session[executionId];
        }

        /// <summary>
        /// The extra parameters are ignored by this session-based cache.
        /// </summary>
        public virtual void AddDocumentToCache(string key, object value, params object[] parameters)
        {
            CheckSessionState();
            System.Web.HttpContext.Current.Session[key] = value;
        }

        public virtual object GetDocumentFromCache(string key)
        {
            CheckSessionState();
            return System.Web.HttpContext.Current.Session[key];
        }

        public virtual void DeleteFromCache(string key)
        {
            CheckSessionState();
            // The key is set to null rather than removed. Later reads return null, which callers
            // treat the same as a miss.
            System.Web.HttpContext.Current.Session[key] = null;
        }

        #endregion
    }

    public class CoreLogger
    {
        #region Fields

        private const string Source = "Silverlight Viewer for Reporting Services 2008";
        private const string Log = "Application";
        private static readonly object _syncObject;
        private static bool _isEnabled;

        #endregion

        #region Static Ctor

        /// <summary>
        /// Logging defaults to on. If the configuration cannot be read, it stays on and the failure
        /// is noted in the Windows event log instead.
        /// </summary>
        static CoreLogger()
        {
            _syncObject = new object();
            _isEnabled = true;
            try
            {
                _isEnabled = ServicesConfigurationManager.ServicesConfigurationSection.LogModeConfigurationElement.IsEnabled;
            }
            catch (Exception)
            {
                // Creating an event source needs administrative rights. Without them the event
                // log note is skipped, so the static constructor still completes.
                try
                {
                    if (!EventLog.SourceExists(Source))
                    {
                        EventLog.CreateEventSource(Source, Log);
                    }

                    const string message = "CoreLogger ctor has crashed.";

                    EventLog.WriteEntry(Source, message, EventLogEntryType.Information);
                }
                catch (Exception)
                {
                }
            }
           
        }

        #endregion

        /// <summary>
        /// The flag is not set under the lock. A change takes effect for calls that check it
        /// afterwards.
        /// </summary>
        public static void SetLogMode(bool enable)
        {
            _isEnabled = enable;
        }

        #region #region Methods

        private static string PrepareFilePath()
        {
            // The log goes to log\log.txt under the application's physical path. This needs
            // ASP.NET hosting, because ApplicationPhysicalPath is null outside it.
            var fileName = System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath + "log\\log.txt";
            var directoryName = Path.GetDirectoryName(fileName);

            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            return fileName;
        }

        #region Public Methods

        public static void Info(string methodName, string message)
        {
            if (!_isEnabled)
            {
                return;
            }
            // The lock serialises appends only within this process. Other processes writing the
            // same file are not coordinated.
            lock (_syncObject)
            {
                try
                {
                    var fullFileName = PrepareFilePath();

                    // Append opens or creates the file, so the log grows without limit.
                    using (var fileStream = File.Open(fullFileName, FileMode.Append))
                    {
                        using (var writer = new StreamWriter(fileStream))
                        {
                            writer.WriteLine("{2} - INFO: [{0}] :: {1}", methodName, message, DateTime.Now);
                        }
                    }
                }
                catch (Exception)
                {
                    // A write failure is never thrown to the caller. It is only noted in the event
                    // log, without the original message.
                    try
                    {
                        if (!EventLog.SourceExists(Source))
                        {
                            EventLog.CreateEventSource(Source, Log);
                        }

                        const string loggerMessage = "CoreLogger failed to write Info message.";

                        EventLog.WriteEntry(Source, loggerMessage, EventLogEntryType.Information);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public static void Error(string methodName, Exception exception)
        {
            if (!_isEnabled)
            {
                return;
            }
            lock (_syncObject)
            {
                try
                {
                    var fullFileName = PrepareFilePath();
                    var dir = new DirectoryInfo(Path.GetDirectoryName(fullFileName));

                    if (dir.Exists)
                    {
                        using (var fileStream = File.Open(fullFileName, FileMode.Append))
                        {
                            using (var writer = new StreamWriter(fileStream))
                            {
                                // The exception is formatted with ToString, so the stack trace and
                                // inner exceptions are written too.
                                writer.WriteLine("{2} - ERROR: [{0}] :: {1}", methodName, exception, DateTime.Now);
                            }
                        }
                    }
                }
                catch(Exception)
                {
                    // As in Info, a logging failure is swallowed so that the logger cannot break
                    // the operation being logged.
                    try
                    {
                        if (!EventLog.SourceExists(Source))
                        {
                            EventLog.CreateEventSource(Source, Log);
                        }

                        const string message = "CoreLogger failed to write Error message.";

                        EventLog.WriteEntry(Source, message, EventLogEntryType.Information);
                    }
                    catch (Exception)
                    {
                    }
                }
                
            }
        }

        #endregion

        #endregion
    }

    #region Exceptions Details

    /// <summary>
    /// These details are DataContract types so they can travel to the client in the out error
    /// parameters of service calls.
    /// </summary>
    [DataContract]
    public class InvalidParametersExceptionDetail : ExceptionDetailBase
    {
        #region ctor

        public InvalidParametersExceptionDetail(Exception exception)
            : base(exception)
        {

        }

        public InvalidParametersExceptionDetail(Exception exception, ExceptionDetailBase innerException)
            : base(exception, innerException)
        {

        }
        #endregion
    }

    [DataContract]
    public class ProcessingExceptionDetail : ExceptionDetailBase
    {
        #region ctor

        public ProcessingExceptionDetail(Exception exception)
            : base(exception)
        {

        }

        public ProcessingExceptionDetail(Exception exception, ExceptionDetailBase innerException)
            : base(exception, innerException)
        {

        }

        #endregion
    }

    [DataContract]
    public class ExecutionNotFoundExceptionDetail : ExceptionDetailBase
    {
        #region ctor

        public ExecutionNotFoundExceptionDetail(Exception exception)
            : base(exception)
        {

        }

        public ExecutionNotFoundExceptionDetail(Exception exception, ExceptionDetailBase innerException)
            : base(exception, innerException)
        {

        }

        #endregion
    }

    #endregion
}
