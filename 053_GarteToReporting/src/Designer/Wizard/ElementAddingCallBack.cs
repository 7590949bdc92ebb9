/*
 * Callback that is given a report control being added and returns a boolean.
 */
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.Wizard
{
	public delegate bool ElementAddingCallBack(ReportControl control);
}
