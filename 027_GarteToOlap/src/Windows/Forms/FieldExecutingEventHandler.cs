namespace GarteTo.Olap.Windows.Forms
{
    /// <summary>
    /// Представляет метод для обработки события, связанного с полем сводной таблицы.
    /// </summary>
    /// <param name="sender">Источник события.</param>
    /// <param name="e">Объект, содержащий информацию о событии.</param>
    public delegate void FieldExecutingEventHandler(object sender, 
        FieldExecutingEventArgs e);
}
