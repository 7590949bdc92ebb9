/*
 * Carries the full list of new values for a report parameter when its value changes; the list is
 * assigned in the constructor and has a private setter.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Resources;
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client
{
	public class ParameterValueChangedEventArgs : EventArgs
	{
		public ParameterValueChangedEventArgs(List<ReportParameterValue> newParameterValueList)
		{
			NewParameterValueList = newParameterValueList;
		}

		public List<ReportParameterValue> NewParameterValueList { get; private set; }
	}
}
