using System;
using System.ComponentModel;
using GarteTo.Reporting.View;

namespace GarteTo.Examples.RSS.Core.Viewer
{
	/// <summary>
	/// The report viewer of the samples center. It holds the settings the samples set: whether the
	/// viewer offers to start the chart, instrumentation and OLAP samples centers (programs that are
	/// not part of this code base), and the splash form shown while the designer opens.
	/// </summary>
	public class SamplesCenterReportViewer : ReportViewer
	{
		private bool runChartSCEnabled = true;
		private bool runIMKSCEnabled = true;
		private bool runOLAPSCEnabled = true;
		private Type splashForm;

		[DefaultValue(true)]
		public bool RunChartSCEnabled
		{
			get { return runChartSCEnabled; }
			set { runChartSCEnabled = value; }
		}

		[DefaultValue(true)]
		public bool RunIMKSCEnabled
		{
			get { return runIMKSCEnabled; }
			set { runIMKSCEnabled = value; }
		}

		[DefaultValue(true)]
		public bool RunOLAPSCEnabled
		{
			get { return runOLAPSCEnabled; }
			set { runOLAPSCEnabled = value; }
		}

		/// <summary>
		/// Gets or sets the type of the form shown while the report designer opens.
		/// </summary>
		[DefaultValue(null)]
		public Type SplashForm
		{
			get { return splashForm; }
			set { splashForm = value; }
		}
	}
}
