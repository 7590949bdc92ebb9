/*
 * Receives the new value when the display of design-time warnings is switched.
 */
using GarteTo.Framework;

namespace GarteTo.Reporting.Designer
{
	[ExcludeDocumentation]
	internal interface IDesignTimeWariningsSupport
	{
		void ShowDesignTimeWarningsChanged(bool newValue);
	}
}
