namespace GarteTo.Olap
{
    /// <summary>
    /// Represents the method that handles the DrawCell event of a PivotTable component.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">
    /// A DrawCellEventArgs that contains the event data. 
    /// This object contains the data necessary to drawing operations.
    /// </param>
    public delegate void DrawCellEventHandler(object sender, DrawCellEventArgs e);
}
