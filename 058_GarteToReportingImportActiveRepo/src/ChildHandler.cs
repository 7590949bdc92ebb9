/*
 * Signature for callbacks that handle one named child XML node for a report component.
 */
using System.Xml;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal delegate void ChildHandler(string name, ReportComponent component, XmlNode element);
}
