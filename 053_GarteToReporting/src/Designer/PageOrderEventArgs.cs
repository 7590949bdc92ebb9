/*
 * Carries an old and a new integer position, fixed at construction and exposed read-only to event
 * handlers.
 */
using System;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.View.Design;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Designer
{
	class PageOrderEventArgs : EventArgs
	{
		int oldPosition;
		int newPosition;

		public PageOrderEventArgs(int oldPosition, int newPosition)
		{
			this.oldPosition = oldPosition;
			this.newPosition = newPosition;
		}

		public int OldPosition
		{
			get { return oldPosition; } 
		}

		public int NewPosition
		{
			get { return newPosition; } 
		}
	}
}
