using System;
using System.Collections.Generic;
using System.Drawing;
using GarteTo.Reporting.VelneNo.Common;

namespace GarteTo.Reporting.VelneNo.Syntax
{
	/// <summary>
	/// List of the <see cref="SyntaxError"/> objects 
	/// </summary>
	[System.Serializable()]
	public class SyntaxErrors : SortList<ISyntaxError>, ISyntaxErrors
	{
		//
		// Changes position of all errors
		// It should be called, for example, from the OnChangePos of the ISyntaxParser 
		///
		/// <summary>
		///  Changes position of all errors
		/// </summary>
		///
		/// <remarks>
		///  It should be called, for example, from the OnChangePos of the ISyntaxParser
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
		/// <returns> Returns true if any position changed </returns>
		public virtual bool PositionChanged(int x, int y, int deltaX, int deltaY)
		{
			bool changed = false;

			// Walks from the first error. The early break below only holds because the list is
			// sorted by start line.
			foreach (ISyntaxError error in this)
			{
				IRange range = error.Range;

				Point pos = range.StartPoint;
				// A same-line edit moves only points on line y. Errors after this one start lower
				// and so end lower, and none of them can change.
				if (deltaY == 0 && pos.Y > y)     // we can stop here
					break;
				// The start passes false and the end passes true as the last UpdatePos argument.
				// Keep this pairing the same in every overload.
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
			}

			return changed;
		}

		//
		// Removes all of the error's which are inside rect
		//
		///
		/// <summary>
		///  Removes all of the error's which are inside rect
		/// </summary>
		///
		/// <param name="rect">Deleting rectangle</param>
		///
		/// <returns> Returns true if any error wrere deleted</returns>
		public virtual bool BlockDeleting(Rectangle rect)
		{
			bool has_errors = false;

			// Iterates backwards so that RemoveAt does not shift indices still to be visited.
			for (int i = Count - 1; i >= 0; i--)
			{
				IRange range = this[i].Range;
				if (InsideRange(range.StartPoint, rect))
				{
					Point end = range.EndPoint;
					// The end is tested one column back, clamped at 0, so an end at (5, 3) is
					// checked as (4, 3). An error ending at column 0 is checked at column 0.
					if (InsideRange(new Point(Math.Max(end.X - 1, 0), range.EndPoint.Y), rect))
					{
						RemoveAt(i);
						has_errors = true;
					}
				}
			}

			return has_errors;
		}

		//
		// Changes position of all errors
		//  comparer - contains x, y - pos, must first compare Y and then X
		// It should be called, for example, from the OnChangePos of the ISyntaxParser 
		///
		/// <summary>
		///  Changes position of all errors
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
		public virtual bool PositionChanged(int x, int y, int deltaX, int deltaY, IComparer<ISyntaxError> comparer)
		{
			bool changed = false;

			int start_index;
			// On a miss the index steps back one, so the error before (x, y) is also visited.
			// Math.Max lifts -1 to 0 when the list is empty or every error is later.
			if (!FindLast(new SyntaxError(new Point(x, y)), out start_index, comparer))
				start_index--;
			for (int i = Math.Max(start_index, 0); i < Count; i++)
			{
				ISyntaxError error = this[i];

				Point pos = error.Position;
				Point end = error.Range.EndPoint;
				if (deltaY == 0 && pos.Y > y)   // we can stop here
					break;
				if (UpdatePos(x, y, deltaX, deltaY, ref pos, false))
				{
					error.Position = pos;
					changed = true;
				}
				if (UpdatePos(x, y, deltaX, deltaY, ref end, true))
				{
					error.Range.EndPoint = end;
					changed = true;
				}
			}

			return changed;
		}

		//
		// Removes all of the error's which are inside rect
		//  comparer - contains (position and range.EndPoint) - pos, must first compare Y and then X
		//
		///
		/// <summary>
		///  Removes all of the error's which are inside rect
		/// </summary>
		///
		/// <remarks>
		///  comparer - contains (position and range.EndPoint) - pos, must first compare
		///  Y and then X
		/// </remarks>
		///
		/// <param name="rect">Deleting rectangle</param>
		///
		/// <param name="comparer">Comparer that used to find starting index</param>
		///
		/// <returns> Returns true if any errors were deleted</returns>
		public virtual bool BlockDeleting(Rectangle rect, IComparer<ISyntaxError> comparer)
		{
			bool has_errors = false;

			int start_index;
			// The scan starts from the last error at or before the rectangle's bottom-right. On an
			// exact hit it moves one further, and Math.Min clamps it to the last item.
			if (FindLast(new SyntaxError(new Point(rect.Right, rect.Bottom)), out start_index, comparer))
				start_index++;

			for (int i = Math.Min(start_index, Count - 1); i >= 0; i--)
			{
				ISyntaxError error = this[i];

				// The list is sorted by position, so once an error starts above the rectangle, no
				// earlier one can lie inside it.
				if (error.Position.Y < rect.Top)
					break;

				if (InsideRange(error.Position, rect) && InsideRange(error.Range.EndPoint, rect, true))
				{
					RemoveAt(i);
					has_errors = true;
				}
			}

			return has_errors;
		}


		//
		// Finds error at position
		///
		/// <summary>
		///  Finds error at position
		/// </summary>
		///
		/// <param name="position">The position in the source</param>
		///
		/// <param name="exact">Only exact position is needed</param>
		///
		/// <param name="index">Index of the found  node</param>
		///
		/// <param name="comparer">Comparer that used to find index</param>
		///
		/// <returns> Returns true if node was found</returns>
		public virtual bool FindErrorAt(Point position, bool exact, out int index, IComparer<ISyntaxError> comparer)
		{
			bool b = FindLast(new SyntaxError(position), out index, comparer);

			// When exact is false and nothing starts at position, index is left one lower, even if
			// false is then returned.
			if (!exact && !b)
			{
				index--;
				if (index >= 0 && index < Count)
				{
					ISyntaxError error = this[index];
					Point pos = error.Position;
					Point end = error.Range.EndPoint;
					// Both ends are inclusive, compared Y then X. For a start of (2, 4) and an end
					// of (8, 4), (5, 4) is inside and (9, 4) is not.
					if ((pos.Y < position.Y || (pos.Y == position.Y && pos.X <= position.X))
						&& (end.Y > position.Y || (end.Y == position.Y && end.X >= position.X)))
						return true;
				}
			}

			return b;
		}
	}
}
