/*
 * Contract for a designer action that checks which report controls it applies to, runs as an event
 * handler, and localizes itself.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer.Actions
{
	public interface IReportAction
	{
        bool IsLegalControl(ReportControl rc);

		void Action_Execute(object sender, EventArgs e);

		bool IsTypeSpecific { get;set;}

		void Localize();
	}
}
