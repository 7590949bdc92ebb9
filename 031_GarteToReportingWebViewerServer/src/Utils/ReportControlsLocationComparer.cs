/*
 * Orders report controls for reading: a control lying below another, with epsilon tolerance, sorts
 * after it; otherwise horizontal centers decide.
 */
using System.Collections.Generic;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.WebViewer.Model;

namespace GarteTo.Reporting.WebViewer.Server.Utils
{
	internal class ReportControlsLocationComparer : IComparer<ReportControl>
	{			
		#region Public
		public int Compare(ReportControl x, ReportControl y)
		{
			// E.g. epsilon 1, x spanning 10..20, y spanning 0..10: 11 > 9 holds and 1 > 19 fails,
			// so 1.
			if (x.Bounds.Top + epsilon > y.Bounds.Bottom - epsilon && !(y.Bounds.Top + epsilon > x.Bounds.Bottom - epsilon))
				return 1;

			if (y.Bounds.Top + epsilon > x.Bounds.Bottom - epsilon && !(x.Bounds.Top + epsilon > y.Bounds.Bottom - epsilon))
				return -1;

			if (x.Bounds.Left + x.Bounds.Width/2 < y.Bounds.Left + y.Bounds.Width/2)
				return -1;

			if  (x.Bounds.Left + x.Bounds.Width/2 > y.Bounds.Left + y.Bounds.Width/2)
				return 1;

			return 0;
		}

		public double epsilon = 1;
		#endregion
	}
}
