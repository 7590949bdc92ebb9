/*
 * Signature for callbacks that apply one named attribute value to a report component.
 */
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal delegate void AttributeHandler(string name,string value,ReportComponent component);
}
