/*
 * Event data with a PassBy flag that starts true until a handler changes it.
 */
using System;

namespace GarteTo.Reporting.DOM.Olap
{
	public class PivotFilterEventArgs : EventArgs
	{
		private bool passBy = true;

		public bool PassBy
		{
			get
			{
				return this.passBy;
			}
			set
			{
				this.passBy = value;
			}
		}
	}
}
