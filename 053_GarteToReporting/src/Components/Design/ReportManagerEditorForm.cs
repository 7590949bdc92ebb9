using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Components.Design
{
	/// <summary>
	/// The report manager's editor: a tab with the manager's data sources and a tab with its
	/// report slots, whose templates open in the ribbon designer over those data sources.
	/// </summary>
	internal class ReportManagerEditorForm : KryptonForm, IReportManagerEditorForm
	{
		/// <summary>
		/// Section of this form's own strings; the button captions come from the shared
		/// "Common.Dialogs" section.
		/// </summary>
		private const string LocalizationSection = "Reporting.Components.Design.ReportManagerEditor";

		/// <summary>
		/// Null until Manager is set, so Host, ReferenceService and IsObjectPointerCollectionChange
		/// check it. Objects reads it without a check, so Manager must be set before Objects is
		/// read.
		/// </summary>
		private ObjectPointerCollectionEditorControl _dataSourcesControl;
		private ReportSlotCollectionEditorControl _reportsControl = new ReportSlotCollectionEditorControl();

		public ReportManagerEditorForm()
		{
			Text = Language.CurrentLanguage.GetString(LocalizationSection, "Title", "Report Manager Editor");
			ClientSize = new Size(640, 460);
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			TabControl tabs = new TabControl();
			tabs.Dock = DockStyle.Fill;
			TabPage dataSourcesPage = new TabPage(Language.CurrentLanguage.GetString(LocalizationSection, "DataSources", "Data Sources"));
			TabPage reportsPage = new TabPage(Language.CurrentLanguage.GetString(LocalizationSection, "Reports", "Reports"));
			_reportsControl.Dock = DockStyle.Fill;
			reportsPage.Controls.Add(_reportsControl);
			tabs.TabPages.Add(dataSourcesPage);
			tabs.TabPages.Add(reportsPage);
			// The reports' templates are designed over the data sources as they are being edited.
			tabs.SelectedIndexChanged += delegate
			{
				// A tab can change before Manager is set, when there are no edited data sources to
				// pass on yet.
				if (_dataSourcesControl != null)
					_reportsControl.Objects = _dataSourcesControl.Objects;
			};
			KryptonButton okButton = new KryptonButton();
			okButton.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "OK", "OK");
			okButton.DialogResult = DialogResult.OK;
			KryptonButton cancelButton = new KryptonButton();
			cancelButton.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "Cancel", "Cancel");
			cancelButton.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 34;
			// With right-to-left flow the first control added sits rightmost: Cancel at the right
			// edge, OK to its left.
			buttons.Controls.AddRange(new Control[] { cancelButton, okButton });
			Controls.Add(tabs);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public ReportManager Manager
		{
			set
			{
				// Set Manager before Host and ReferenceService, which reach the data sources
				// control only once it exists.
				_dataSourcesControl = new ObjectPointerCollectionEditorControl(null, value.DataSources);
				_dataSourcesControl.Dock = DockStyle.Fill;
				// Controls[0] is the tab control, because it was added first, and its first page
				// is the data sources page; reordering the adds breaks this path.
				Controls[0].Controls[0].Controls.Add(_dataSourcesControl);
				_reportsControl.Manager = value;
				// Until a tab switch, the reports see the manager's own data sources.
				_reportsControl.Objects = value.DataSources;
			}
		}

		public IDesignerHost Host
		{
			set
			{
				_reportsControl.Host = value;
				if (_dataSourcesControl != null)
					_dataSourcesControl.Host = value;
			}
		}

		public IReferenceService ReferenceService
		{
			set
			{
				if (_dataSourcesControl != null)
					_dataSourcesControl.Reference = value;
			}
		}

		public bool IsObjectPointerCollectionChange
		{
			get { return _dataSourcesControl != null && _dataSourcesControl.IsObjectPointerCollectionChange; }
		}

		public ObjectPointerCollection Objects
		{
			get { return _dataSourcesControl.Objects; }
		}

		public bool IsReportSlotCollectionChange
		{
			get { return _reportsControl.IsReportSlotCollectionChange; }
		}

		public ReportSlotCollection ReportCollection
		{
			get { return _reportsControl.ReportCollection; }
		}

		public List<ReportSlot> DeleteReports
		{
			get { return _reportsControl.DeleteReports; }
		}
	}
}
