/*
 * Side of the designer that a ruler sits on: near or far.
 */
using GarteTo.Framework;
using System;

namespace GarteTo.Reporting.Designer
{
	[Serializable]
	internal enum RulerType
	{
		Near, Far
	}
}
