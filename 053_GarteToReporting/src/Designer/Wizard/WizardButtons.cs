/*
 * Flags for wizard buttons, which can be combined; for example, Back | Next is 3.
 */
using GarteTo.Framework;
using System;

namespace GarteTo.Reporting.Designer.Wizard
{
	[Flags]
	public enum WizardButtons
	{
		None = 0, Back = 1, Next = 2, Finish  = 4
	}
}
