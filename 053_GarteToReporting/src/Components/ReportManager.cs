using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Licensing;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Components
{
	/// <summary>
	/// Holds the report slots and the data sources of an application, and resolves the
	/// sub-reports and data sources the templates name.
	/// </summary>
	[LicenseProvider(typeof(ReportLicenseProvider))]
	[ToolboxItem(true)]
	[Designer("GarteTo.Reporting.Components.Design.ReportManagerDesigner, GarteTo.Reporting")]
	public class ReportManager : Component, IResolveSubReport, IResolveDataSource
	{
		private ObjectPointerCollection dataSources = new ObjectPointerCollection();
		private ReportSlotCollection reports;
		private string stringRegKey = string.Empty;
		private Form ownerForm;
		private Type reportScriptType;
		private License license;

		/// <summary>
		/// Initializes a report manager; its licence is checked.
		/// </summary>
		public ReportManager()
		{
			reports = new ReportSlotCollection(this);
			LicenseManager.IsValid(typeof(ReportManager), this, out license);
		}

		/// <summary>
		/// Initializes a report manager within a container.
		/// </summary>
		public ReportManager(IContainer container)
			: this()
		{
			container.Add(this);
		}

		private ReportManager(bool unlicensed)
		{
			reports = new ReportSlotCollection(this);
		}

		/// <summary>
		/// Creates a report manager without a licence check, for the unlicensed viewers.
		/// </summary>
		public static ReportManager CreateUnlicensedReportManager()
		{
			return new ReportManager(true);
		}

		#region Properties

		/// <summary>
		/// Gets or sets the data sources by name.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ObjectPointerCollection DataSources
		{
			get { return dataSources; }
			set { dataSources = value == null ? new ObjectPointerCollection() : value; }
		}

		/// <summary>
		/// Gets the report slots.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReportSlotCollection Reports
		{
			get { return reports; }
		}

		/// <summary>
		/// Gets or sets the registry key the application keeps its settings under.
		/// </summary>
		[DefaultValue("")]
		public string StringRegKey
		{
			get { return stringRegKey; }
			set { stringRegKey = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the form that owns the dialogs and receives the events of a rendering.
		/// </summary>
		[Browsable(false)]
		public Form OwnerForm
		{
			get { return ownerForm; }
			set { ownerForm = value; }
		}

		/// <summary>
		/// Gets or sets the class the report scripts derive from.
		/// </summary>
		[Browsable(false)]
		public Type ReportScriptType
		{
			get { return reportScriptType; }
			set { reportScriptType = value; }
		}

		/// <summary>
		/// Gets whether the manager runs with a licence.
		/// </summary>
		[Browsable(false)]
		public bool IsLicensed
		{
			get { return license != null; }
		}

		#endregion

		#region Events

		/// <summary>Occurs when a sub-report template is not among the slots.</summary>
		public event ResolveSubReportEventHandler ResolveSubReport;

		/// <summary>Occurs when a sub-report source is not among the slots.</summary>
		public event ResolveSubReportSourceEventHandler ResolveSubReportSource;

		/// <summary>Occurs when a data source is not among DataSources.</summary>
		public event ResolveDataSourceEventHandler ResolveDataSource;

		/// <summary>Occurs when a report asks for its parameters.</summary>
		public event GetReportParameterEventHandler GetReportParameter;

		/// <summary>Occurs when a hyperlink of a report is clicked.</summary>
		public event HyperlinkEventHandler HyperlinkClick;

		/// <summary>Occurs when the names of the templates are asked for.</summary>
		public event GetAvailableTemplateNamesEventHandler GetAvailableTemplateNames;

		#endregion

		#region Methods

		/// <summary>
		/// Gets a copy of the data sources, for a rendering or the designer.
		/// </summary>
		public ObjectPointerCollection GetCloneDataSource()
		{
			return dataSources.Clone();
		}

		/// <summary>
		/// Gets the template of a sub-report: from the slot of that name, else from ResolveSubReport.
		/// </summary>
		public Document GetSubReportTemplate(string name)
		{
			ReportSlot slot = reports[name];
			if (slot != null)
				return slot.LoadReport();
			ResolveSubReportEventArgs args = new ResolveSubReportEventArgs(name);
			if (ResolveSubReport != null)
				ResolveSubReport(this, args);
			return args.Template;
		}

		StringCollection IResolveSubReport.GetAvailableTemplateNames()
		{
			StringCollection names = new StringCollection();
			foreach (ReportSlot slot in reports)
				if (slot.ReportName.Length > 0)
					names.Add(slot.ReportName);
			if (GetAvailableTemplateNames != null)
				GetAvailableTemplateNames(this, new GetAvailableTemplateNamesEventArgs(names));
			return names;
		}

		IReportSource IResolveSubReport.GetSubReportSource(string name)
		{
			ReportSlot slot = reports[name];
			if (slot != null)
				return slot;
			ResolveSubReportSourceEventArgs args = new ResolveSubReportSourceEventArgs(name);
			if (ResolveSubReportSource != null)
				ResolveSubReportSource(this, args);
			return args.ReportSource;
		}

		void IResolveDataSource.ResolveDataSource(ResolveDataSourceEventArgs args)
		{
			if (ResolveDataSource != null)
				ResolveDataSource(this, args);
		}

		/// <summary>
		/// Raises GetReportParameter.
		/// </summary>
		public void RaiseGetReportParameter(GetReportParameterEventArgs args)
		{
			if (GetReportParameter != null)
				GetReportParameter(this, args);
		}

		/// <summary>
		/// Raises HyperlinkClick.
		/// </summary>
		public void RaiseHyperlinkClick(HyperlinkEventArgs args)
		{
			if (HyperlinkClick != null)
				HyperlinkClick(this, args);
		}

		#endregion
	}
}
