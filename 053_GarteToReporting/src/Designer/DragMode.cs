/*
 * Designer drag operations: move, copy, resizing from each edge or corner, and a rectangle.
 */
using GarteTo.Framework;
using System;

namespace GarteTo.Reporting.Designer
{
	[Serializable]
	internal enum DragMode
	{
		None, Move, Copy, ReSizeT, ReSizeL, ReSizeR, ReSizeB, ReSizeTL, ReSizeTR, ReSizeBL, ReSizeBR, Rectangle
	}
}
