/*
 * Provides design-time editing for a ReportManager component. The default action and the single
 * "Run Editor" verb both open a modal editor form. When the user accepts it, the edits are written
 * back to the component inside one designer transaction. DataSources is set through its property
 * descriptor, the Reports collection is rebuilt between change notifications, and slots the form
 * marks for deletion are destroyed through the designer host.
 */
namespace GarteTo.Reporting.Components.Design
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using GarteTo.Framework;
	using GarteTo.Framework.Localization;
	using GarteTo.Framework.Windows.Forms;
	using GarteTo.Reporting.Windows.Forms;

	#region REPORT_MANAGER_DESIGNER
	/// <summary>
	/// Report manager component designer.
	/// </summary>
	[ExcludeDocumentation]
	public class ReportManagerDesigner : ComponentDesigner
	{
		#region METHODS
		/// <summary>
		/// Executes default designer action.
		/// </summary>
		public override void DoDefaultAction()
		{
			this.ExecuteEditor();
		}
		#endregion

		#region PROPERTIES
		/// <summary>
		/// Gets the designer verbs.
		/// </summary>
		public override System.ComponentModel.Design.DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerb[] verbs = new DesignerVerb[]
				{
					new DesignerVerb(Language.CurrentLanguage.GetString("Reporting.ReportDesigner", "RunEditor", "Run Editor"), 	this.RunEditor)
				}
				;
				return new System.ComponentModel.Design.DesignerVerbCollection(verbs);
			}
		}

		private void RunEditor(object sender, EventArgs e)
		{
			this.ExecuteEditor();
		}

		private void ExecuteEditor()
		{
			ReportManager component = this.Component as ReportManager;
			IDesignerHost host = this.GetService(typeof (IDesignerHost)) as IDesignerHost;
			// The transaction is opened before the form is shown. It is committed only after every
			// write-back step succeeds, and cancelled when the dialog is dismissed or any step
			// throws.
			DesignerTransaction t = host.CreateTransaction();
			
			try
			{
				using (IReportManagerEditorForm form = ReportingFormFactory.Factory.CreateReportManagerEditorForm())
				{
					form.Manager = component;
					form.Host = host;
					// The reference service is handed to the form only when the component is sited
					// and the site supplies one; otherwise the form's property is left unset.
					if (this.Component.Site != null)
					{
						IReferenceService rs = (IReferenceService) this.Component.Site.GetService(typeof (IReferenceService));
						if (rs != null)
    						form.ReferenceService = rs;	
					}
					DialogResult res = form.ShowDialog();
					if (res == DialogResult.OK)
					{
						try
						{
							if (form.IsObjectPointerCollectionChange)
							{
								PropertyDescriptor pd = TypeDescriptor.GetProperties(component)["DataSources"];
								pd.SetValue(component, form.Objects);
							}
						
							// This is true only for a non-null, non-empty list. For example, one
							// deleted slot with no other collection change still forces the
							// Reports rebuild below, so the slot leaves the collection before it
							// is destroyed.
							bool deleteReports = (form.DeleteReports != null && form.DeleteReports.Count > 0);

							if (form.IsReportSlotCollectionChange || deleteReports)
							{
								PropertyDescriptor pd = TypeDescriptor.GetProperties(component)["Reports"];

								// The changing and changed notifications bracket the
								// clear-and-refill so the component change service sees the edit
								// as one change of the Reports property.
								this.RaiseComponentChanging(pd);
								ReportSlotCollection oldValue = component.Reports;
								component.Reports.Clear();
								foreach(ReportSlot slot in form.ReportCollection)
								{
									component.Reports.Add(slot);
								}
								this.RaiseComponentChanged(pd, oldValue, component.Reports);
							}

							if (deleteReports)
							{
								foreach (ReportSlot slot in form.DeleteReports)
								{
									// Destruction runs after the rebuild, removing each deleted
									// slot from the design container.
									host.DestroyComponent(slot);
								}
							}

							t.Commit();
						}
						catch (Exception e1)
						{
							// Write-back failures are handled here, so the outer handler runs only
							// for errors raised while creating or showing the form.
							FrameworkFormFactory.Factory.ShowMessage(e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							t.Cancel();
						}
					}
					else
					{
						t.Cancel();
					}
				}
			}
			catch (Exception ex)
			{
				FrameworkFormFactory.Factory.ShowMessage(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				t.Cancel();
			}
		}

		/// <summary>
		/// Returns a collection of associated (sub-) components that should be disposed when
		/// the primary component that owns this designer is disposed.
		/// </summary>
		public override ICollection AssociatedComponents
		{
			get 
			{ 
				// If the component is not a ReportManager, the base designer's associated
				// components are returned.
				ReportManager rman = this.Component as ReportManager;
				if (rman == null)
					return base.AssociatedComponents;
				else
					return rman.Reports;
			}
		}
		#endregion

	}
	#endregion
}
