/*
 * Handler signature for the OLAP event raised while a cell is being created.
 */
namespace GarteTo.Reporting.DOM.Olap
{
	public delegate void CellCreatingEventHandler(object sender, CellCreatingEventArgs e);
}
