namespace GarteTo.Olap
{
    /// <summary>
    /// Представляет метод, вызываемый при возникновении события, связанного с 
    /// ячейкой сводной таблицы.
    /// </summary>  
    /// <param name="seneder">Компонент сводной таблицы.</param>
    /// <param name="e">Объект, содержащий информацию о событии.</param>
    public delegate void CellEventHandler(object seneder, CellEventArgs e);
}
