namespace GarteTo.Reporting.View.V6
{
    /// <summary>
    /// Визуальные компоненты просмотрщика отчетов <see cref="GarteTo.Reporting.View.V6.ReportViewer"/>.
    /// </summary>
    /// <remarks>
    /// Компоненты <see cref="GarteTo.Reporting.View.V6.ReportViewer"/> могут дополняться при изменении внешнего оформления в зависимости стиля.
    /// </remarks>
	public enum ReportViewerControls
	{
        /// <summary>
        /// ButtonBitmapBackward.
        /// </summary>
		Back,
        
        /// <summary>
        /// ButtonBitmapForward.
        /// </summary>
        Forward,
        
        /// <summary>
        /// ButtonBitmapPreviewInWindow.
        /// </summary>
        PreviewInWindow,
        
        /// <summary>
        /// ButtonBitmapPrint.
        /// </summary>
        Print,
        
        /// <summary>
        /// ButtonBitmapOpen.
        /// </summary>
        Open,
        
        /// <summary>
        /// ButtonBitmapSave.
        /// </summary>
        Save,
        
        /// <summary>
        /// ButtonBitmapExport.
        /// </summary>
        Export,
        
        /// <summary>
        /// ButtonBitmapContents.
        /// </summary>
        Contents,
        
        /// <summary>
        /// ButtonBitmapFind.
        /// </summary>
        Find,
        
        /// <summary>
        /// ButtonBitmapRefresh.
        /// </summary>
        Refresh,
        
        /// <summary>
        /// ButtonBitmapEditDocument.
        /// </summary>
        EditDocument,
		
        /// <summary>
        /// ButtonBitmapPan.
        /// </summary>
        Pan,

        /// <summary>
        /// ButtonBitmapDynamicZoom.
        /// </summary>
        DynamicZoom,

        /// <summary>
        /// ButtonBitmapZoomIn.
        /// </summary>
        ZoomIn,
		
        /// <summary>
        /// ButtonBitmapZoomOut.
        /// </summary>
        ZoomOut,
		
        /// <summary>
        /// ButtonBitmapWindow.
        /// </summary>
        RectangleZoom,
		
        /// <summary>
        /// ButtonBitmapWholePage.
        /// </summary>
        WholePage,
        
        /// <summary>
        /// ButtonBitmapPageWidth.
        /// </summary>
        PageWidth,
        
        /// <summary>
        /// ButtonBitmapOriginalSize.
        /// </summary>
        OriginalSize,
        
        /// <summary>
        /// PageSelectionControl.
        /// </summary>
        PageSelection,
        
        /// <summary>
        /// Свободная область в StatusBar.
        /// </summary>
        StatusBarCentralSpace,
        
        /// <summary>
        /// ButtonBitmapSinglePageMode.
        /// </summary>
        SinglePageMode,
        
        /// <summary>
        /// ButtonBitmapContinuedPageMode.
        /// </summary>
        ContinuedPageMode,
        
        /// <summary>
        /// ComboBoxZoom.
        /// </summary>
        Zoom
	}
}
