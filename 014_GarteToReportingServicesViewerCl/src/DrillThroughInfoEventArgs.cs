namespace GarteTo.ReportingServices.Viewer.Client
{	
	using GarteTo.ReportingServices.Viewer.Client.ReportService;
	using System;

	/// <summary>Represents drill through event arguments.</summary>
	public class DrillThroughInfoEventArgs : EventArgs
	{
		/// <summary>Indicates the drill through to which report are specified.</summary>
		private DrillThroughInfo drillThroughInformation = null;

	    /// <summary>Gets or sets drill through information.</summary>
		public DrillThroughInfo DrillThroughInformation
		{
			// Starts as null and is never checked here, so handlers must allow for a null value.
			get { return drillThroughInformation; }
			set { drillThroughInformation = value; }
		}
	}
}
