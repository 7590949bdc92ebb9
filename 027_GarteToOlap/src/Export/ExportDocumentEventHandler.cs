namespace GarteTo.Olap.Export
{
    /// <summary>
    /// Представляет метод, обрабатывающий
    /// событие ExportDocument
    /// компонента TableExport.
    /// </summary>
    /// <param name="sender">Источник события.</param>
    /// <param name="e">Объект, содержащий
    /// информацию о событии.</param>
    public delegate void ExportDocumentEventHandler(object sender,
        ExportDocumentEventArgs e);
}
