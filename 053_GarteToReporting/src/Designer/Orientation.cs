/*
 * Orientation for designer elements: vertical or horizontal.
 */
using GarteTo.Framework;
using System;

namespace GarteTo.Reporting.Designer
{
	[Serializable]
	internal enum Orientation
	{
		Vertical, Horizontal
	}
}
