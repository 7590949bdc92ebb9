namespace GarteTo.Reporting.View
{
	/// <summary>
	/// Содержит названия операций, доступных для выполнения над элементом просмотрщика отчета.
	/// </summary>
	public sealed class ReportViewerActions
	{
		/// <summary>
		/// The private constructor keeps the class from being instantiated; it only groups
		/// command-name constants that callers compare as strings.
		/// </summary>
		private ReportViewerActions() {
		}

        /// <summary> Печать отчета.</summary>
        public const string Print = "Print";
        
        /// <summary>Открытие отчета из файла.</summary>
		public const string Load = "Load";

        /// <summary>Сохранение отчета в файл.</summary>
		public const string Save = "Save";

        /// <summary>Сохранение отчета в файл в другом формате.</summary>
		public const string Export = "Export";

        /// <summary>Включение/выключение режима перемещения в окне просмотрщика.</summary>
        public const string Pan = "Pan";

        /// <summary>Включение/выключение режима динамического изменения масштаба страницы.</summary>
        public const string DynamicZoom = "DynamicZoom";

       /// <summary>Увеличить масштаб</summary>
        public const string ZoomIn = "ZoomIn";

        /// <summary>Уменьшить масштаб.</summary>
        public const string ZoomOut = "ZoomOut";

        /// <summary>Включение/выключение режима промасштабирования в выбранный прямоугольник.</summary>
        public const string ZoomRectangle = "ZoomRectangle";

        /// <summary>Растянуть страницу по ширине и высоте таблицы</summary>
        public const string Content = "Content";

        /// <summary>
        /// Command name for fitting the whole page into the view.
        /// </summary>
        public const string WholePage = "WholePage";

        /// <summary>Растянуть страницу по ширине</summary>
        public const string PageWidth = "PageWidth";

        /// <summary>Отобразить страницу с масштабом 100%</summary>
        public const string ActualSize = "ActualSize";

        /// <summary>Отобразить страницу с масштабом 25%</summary>
        public const string Zoom25 = "Zoom25";

        /// <summary>Отобразить страницу с масштабом 50%</summary>
        public const string Zoom50 = "Zoom50";

        /// <summary>Отобразить страницу с масштабом 100%</summary>
        public const string Zoom100 = "Zoom100";

        /// <summary>Отобразить страницу с масштабом 125%</summary>
        public const string Zoom125 = "Zoom125";

        /// <summary>Отобразить страницу с масштабом 150%</summary>
        public const string Zoom150 = "Zoom150";

        /// <summary>Отобразить страницу с масштабом 200%</summary>
        public const string Zoom200 = "Zoom200";

        /// <summary>Отобразить страницу с масштабом 300%</summary>
        public const string Zoom300 = "Zoom300";

        /// <summary>Отобразить страницу с масштабом 500%</summary>
        public const string Zoom500 = "Zoom500";

        /// <summary>
        /// Command name for moving forward; the shown code gives it no meaning beyond the string.
        /// </summary>
        public const string Forward = "Forward";

        /// <summary>
        /// Command name for moving backwards; the value is the string "Backwards", so matching on
        /// "Backward" will not find it.
        /// </summary>
        public const string Backwards = "Backwards";

        /// <summary>
        /// Command name for a custom zoom level, as opposed to the fixed ZoomNN presets.
        /// </summary>
        public const string CustomZoom = "CustomZoom";

        /// <summary>Перейти на первую страницу</summary>
        public const string FirstPage = "FirstPage";

        /// <summary>Перейти на предыдущую страницу</summary>
        public const string PrevPage = "PrevPage";

        /// <summary>Перейти на следующую страницу</summary>
        public const string NextPage = "NextPage";

        /// <summary>Перейти на последнюю страницу</summary>
        public const string LastPage = "LastPage";

        /// <summary>Перейти на указанную страницу</summary>
        public const string GotoPage = "GotoPage";

        /// <summary>Открытие дизайнера отчета.</summary>
        public const string EditReport = "EditReport";

        /// <summary>Обновление отчета.</summary>
		public const string RefreshReport = "RefreshReport";

        /// <summary>Отображение одной страницы отчета одновременно.</summary>
		public const string SinglePage = "SinglePage";

        /// <summary>Отображение страниц отчета в непрерывном режиме.</summary>
		public const string ContinuedPage = "ContinuedPage";

        /// <summary>Поиск текста в документе.</summary>
        public const string Find = "Find";

        /// <summary>Продолжение ранее начатого поиска текста в документе.</summary>
        public const string FindNext = "FindNext";

		/// <summary>
		/// These values are const, so they are compiled into calling assemblies and changing one
		/// requires rebuilding every caller.
		/// </summary>
		public const string About = "About";
	}
}
