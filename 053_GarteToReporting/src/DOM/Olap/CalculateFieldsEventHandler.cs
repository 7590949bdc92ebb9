/*
 * Handler signature for the OLAP event that calculates fields.
 */
namespace GarteTo.Reporting.DOM.Olap
{
	public delegate void CalculateFieldsEventHandler(object sender, CalculateFieldsEventArgs e);
}
