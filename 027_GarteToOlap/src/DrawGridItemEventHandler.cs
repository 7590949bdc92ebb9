namespace GarteTo.Olap
{
    /// <summary>
    /// Represents method that will handle a DrawGridItem event occurring
    /// when a PivotTable is about to draw an item of grid.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A parameter that contains event data.</param>
    public delegate void DrawGridItemEventHandler(
        object sender, DrawGridItemEventArgs e);
}
