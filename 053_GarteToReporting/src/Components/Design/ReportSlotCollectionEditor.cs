using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Components.Design
{
	/// <summary>
	/// Edits the report slots of a report manager from the property grid in a dialog holding the
	/// <see cref="ReportSlotCollectionEditorControl"/>. OK puts the edited slots into the manager
	/// and destroys the deleted ones; Cancel destroys the slots added meanwhile.
	/// </summary>
	internal class ReportSlotCollectionEditor : UITypeEditor
	{
		/// <summary>
		/// Modal only on a report manager; on any other instance the base style applies.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance is ReportManager)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			ReportManager manager = context != null ? context.Instance as ReportManager : null;
			IWindowsFormsEditorService edSvc = provider != null
				? (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) : null;
			// Without a manager or the editor service the value comes back unchanged.
			if (manager == null || edSvc == null)
				return value;
			IDesignerHost host = (IDesignerHost)provider.GetService(typeof(IDesignerHost));
			using (Form form = new Form())
			using (ReportSlotCollectionEditorControl control = new ReportSlotCollectionEditorControl(manager))
			{
				control.Host = host;
				control.Dock = DockStyle.Fill;
				Button okButton = new Button();
				okButton.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "OK", "OK");
				okButton.DialogResult = DialogResult.OK;
				Button cancelButton = new Button();
				cancelButton.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "Cancel", "Cancel");
				cancelButton.DialogResult = DialogResult.Cancel;
				FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
				buttonPanel.Dock = DockStyle.Bottom;
				buttonPanel.FlowDirection = FlowDirection.RightToLeft;
				buttonPanel.Height = 34;
				buttonPanel.Controls.AddRange(new Control[] { cancelButton, okButton });
				form.Text = Language.CurrentLanguage.GetString("Reporting.Components.Design.ReportSlotCollectionEditor", "Title", "Reports");
				form.ShowInTaskbar = false;
				form.MinimizeBox = false;
				form.StartPosition = FormStartPosition.CenterParent;
				form.ClientSize = new Size(600, 420);
				form.Controls.Add(control);
				form.Controls.Add(buttonPanel);
				form.CancelButton = cancelButton;
				if (edSvc.ShowDialog(form) == DialogResult.OK)
				{
					// The manager's slots are replaced only when something changed. The changing
					// and changed notices bracket the replacement so the designer can record and
					// serialize it.
					if (control.IsReportSlotCollectionChange || control.DeleteReports.Count > 0)
					{
						context.OnComponentChanging();
						manager.Reports.Clear();
						foreach (ReportSlot slot in control.ReportCollection)
							manager.Reports.Add(slot);
						context.OnComponentChanged();
					}
					// Deleted slots are destroyed only after they have left manager.Reports.
					if (host != null)
						foreach (ReportSlot slot in control.DeleteReports)
							host.DestroyComponent(slot);
				}
				else if (host != null)
				{
					// On Cancel a slot missing from manager.Reports was added in the dialog, so it
					// is destroyed rather than left in the designer.
					foreach (ReportSlot slot in control.ReportCollection)
						if (!manager.Reports.Contains(slot))
							host.DestroyComponent(slot);
				}
			}
			// Every path returns the manager's own collection, which the OK branch refills in
			// place.
			return manager.Reports;
		}
	}
}
