/*
 * Handler signature for the event that calculates a sub-report parameter.
 */
namespace GarteTo.Reporting.DOM
{
	public delegate void CalculateSubReportParameterEventHandler(object sender, CalculateSubReportParameterEventArgs e);
}
