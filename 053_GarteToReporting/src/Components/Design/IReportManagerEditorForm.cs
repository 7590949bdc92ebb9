using System.Collections.Generic;
using System.ComponentModel.Design;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Components.Design
{
	/// <summary>
	/// The dialog of the report manager's Visual Studio designer: the manager's data sources and
	/// its report slots, whose templates open in the ribbon designer.
	/// </summary>
	internal interface IReportManagerEditorForm : IFormBase
	{
		ReportManager Manager { set; }

		IDesignerHost Host { set; }

		IReferenceService ReferenceService { set; }

		/// <summary>
		/// Gets whether the data sources were changed.
		/// </summary>
		bool IsObjectPointerCollectionChange { get; }

		/// <summary>
		/// Gets the data sources as edited.
		/// </summary>
		ObjectPointerCollection Objects { get; }

		/// <summary>
		/// Gets whether report slots were added or removed.
		/// </summary>
		bool IsReportSlotCollectionChange { get; }

		/// <summary>
		/// Gets the report slots as edited.
		/// </summary>
		ReportSlotCollection ReportCollection { get; }

		/// <summary>
		/// Gets the report slots removed, which the designer destroys.
		/// </summary>
		List<ReportSlot> DeleteReports { get; }
	}
}
