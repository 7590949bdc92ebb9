/*
 * Defines paragraph alignment and a flags enum for paragraph breaks, where All combines Bottom and
 * Top (1 | 2 = 3).
 */
using System;
using GarteTo.Framework.Drawing;
using GarteTo.Framework;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Text
{
	[ExcludeDocumentation]
	public enum ParagraphAlignment
	{
		Left,
		Center,
		Right,
		Justify
	}

	[Flags ]
	[ExcludeDocumentation]
	public enum ParagraphBreakType
	{
		None = 0,
		Bottom = 1,
		Top = 2,
		All = Bottom | Top
	}
}
