using System;
using System.Collections.Generic;
using System.Drawing;
using GarteTo.Reporting.VelneNo.Common;

namespace GarteTo.Reporting.VelneNo.Syntax
{
	/// <summary>
	/// Sorted list of syntax nodes. Edits are passed on to each node, so nested nodes shift and
	/// drop along with their parents.
	/// </summary>
	[Serializable]
	public class SyntaxNodes : SortList<ISyntaxNode>, ISyntaxNodes
	{
		//
		// Changes the position of all nodes
		//  comparer - contains x, y - pos, must first compare Y and then X
		// It should be called, for example, from the OnChangePos of the ISyntaxParser 
		///
		/// <summary>
		///  Changes the position of all nodes
		/// </summary>
		///
		/// <remarks>
		///  comparer - contains x, y - pos, must first compare Y and then X It should be
		///  called, for example, from the OnChangePos of the ISyntaxParser
		/// </remarks>
		///
		/// <param name="x">Source x </param>
		///
		/// <param name="y">Source y</param>
		///
		/// <param name="deltaX">X-offset </param>
		///
		/// <param name="deltaY">Y-offset</param>
		///
		/// <param name="comparer">Comparer that used to find starting index</param>
		///
		/// <returns> Returns true if any position changed </returns>
		public virtual bool PositionChanged(int x, int y, int deltaX, int deltaY, IComparer<ISyntaxNode> comparer)
		{
			bool changed = false;

			int start_index;
			// The probe node has an empty name because only its position is compared when looking
			// up the start index.
			if (!FindLast(new SyntaxNode(new Point(x, y), String.Empty), out start_index, comparer))
				start_index--;
			for (int i = Math.Max(start_index, 0); i < Count; i++)
			{
				ISyntaxNode node = this[i];
				IRange range = node.Range;

				Point pos = range.StartPoint;
				// A same-line edit touches only line y, so nodes starting on later lines can be
				// skipped.
				if (deltaY == 0 && pos.Y > y)     // we can stop here
					break;
				if (Range.UpdatePos(x, y, deltaX, deltaY, ref pos, false))
				{
					range.StartPoint = pos;
					changed = true;
				}

				pos = range.EndPoint;
				if (Range.UpdatePos(x, y, deltaX, deltaY, ref pos, true))
				{
					range.EndPoint = pos;
					changed = true;
				}

				// Each node applies the same delta to its own children, so true is returned if
				// anything at any depth moved.
				if (node.PositionChanged(x, y, deltaX, deltaY, comparer))
					changed = true;
			}

			return changed;
		}


		//
		// Removes all of the nodes which are inside rect
		//
		///
		/// <summary>
		///  Removes all of the nodes which are inside rect
		/// </summary>
		///
		/// <param name="rect">Deleting block</param>
		///
		/// <param name="comparer">Comparer that used to find starting index</param>
		///
		/// <returns> Returns true if any nodes were deleted</returns>
		public virtual bool BlockDeleting(Rectangle rect, IComparer<ISyntaxNode> comparer)
		{
			bool has_nodes = false;

			int start_index;
			if (FindLast(new SyntaxNode(new Point(rect.Right, rect.Bottom), String.Empty), out start_index, comparer))
				start_index++;

			for (int i = Math.Min(start_index, Count - 1); i >= 0; i--)
			{
				ISyntaxNode node = this[i];
				IRange range = node.Range;
				Point end = range.EndPoint;

				// Tests the end line rather than the start, so a node starting above the rectangle
				// but reaching into it is still visited.
				if (end.Y < rect.Top)
					break;

				if (InsideRange(range.StartPoint, rect))
				{
					Point end_pos = range.EndPoint;
					// The end is tested one column back, clamped at 0, just as for errors.
					if (InsideRange(new Point(Math.Max(end_pos.X - 1, 0), range.EndPoint.Y), rect))
					{
						RemoveAt(i);
						has_nodes = true;
						// A removed node takes its children with it, so it is not descended into.
						continue;
					}
				}

				// A node that is only partly covered stays, but its children inside the rectangle
				// are removed.
				node.BlockDeleting(rect, comparer);
			}

			return has_nodes;
		}
	}
}
