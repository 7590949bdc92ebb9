namespace GarteTo.Olap.Windows.Forms
{
    /// <summary>
    /// Представляет метод, обрабатывающий событие, связанное с полем сводной таблицы.
    /// </summary>
    /// <param name="sender">Источник события.</param>
    /// <param name="e">Объект, содержащий информацию о событии.</param>
    public delegate void FieldEventHandler(object sender, FieldEventArgs e);
}
