using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Components.Design;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Components
{
	/// <summary>
	/// A component holding one template and its data sources: Prepare renders it into Document.
	/// </summary>
	[ToolboxItem(true)]
	[Designer("GarteTo.Reporting.Components.Design.ReportGeneratorDesigner, GarteTo.Reporting")]
	[Designer("GarteTo.Reporting.Components.Design.ReportGeneratorRootDesigner, GarteTo.Reporting", typeof(System.ComponentModel.Design.IRootDesigner))]
	public class ReportGenerator : Component, IReportSource, IResolveSubReport
	{
		private Document template = new Document();
		private Document document;
		private ObjectPointerCollection dataSources = new ObjectPointerCollection();
		private ExceptionMode exceptionMode = ExceptionMode.Warning;
		private Type reportScriptType;

		/// <summary>
		/// Initializes a report generator.
		/// </summary>
		public ReportGenerator()
		{
		}

		/// <summary>
		/// Initializes a report generator within a container.
		/// </summary>
		public ReportGenerator(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// Gets or sets the template rendered.
		/// </summary>
		[Browsable(false)]
		public Document Template
		{
			get { return template; }
			set { template = value; }
		}

		/// <summary>
		/// Gets or sets the rendered document.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Document Document
		{
			get { return document; }
			set { document = value; }
		}

		/// <summary>
		/// Gets the data sources by name.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ObjectPointerCollection DataSources
		{
			get { return dataSources; }
		}

		/// <summary>
		/// Gets or sets how rendering errors are treated.
		/// </summary>
		[DefaultValue(ExceptionMode.Warning)]
		public ExceptionMode ExceptionMode
		{
			get { return exceptionMode; }
			set { exceptionMode = value; }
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

		/// <summary>Occurs when the document has been rendered.</summary>
		public event EventHandler RenderCompleted;

		/// <summary>Occurs when the rendering was canceled.</summary>
		public event EventHandler RenderCanceled;

		/// <summary>Occurs when the rendering met an error.</summary>
		public event EventHandler<RenderingErrorEventArgs> RenderingError;

		/// <summary>Occurs when the report asks for its parameters.</summary>
		public event GetReportParameterEventHandler GetReportParameter;

		/// <summary>Occurs when a hyperlink of the report is clicked.</summary>
		public event HyperlinkEventHandler HyperlinkClick;

		/// <summary>
		/// Loads the template from a stream of XML.
		/// </summary>
		public void LoadTemplate(Stream stream)
		{
			using (StreamReader reader = new StreamReader(stream))
				template = (Document)XSerializationManager.Read(reader);
		}

		/// <summary>
		/// Renders the template into Document.
		/// </summary>
		public void Prepare()
		{
			EmptyRenderSite site = new EmptyRenderSite(this);
			site.ExceptionMode = exceptionMode;
			RenderEngine engine = new RenderEngine(site, this, null);
			engine.Objects = dataSources.Clone();
			engine.reportScriptBaseType = reportScriptType;
			engine.GetReportParameter += delegate(object sender, GetReportParameterEventArgs e)
			{
				if (GetReportParameter != null)
					GetReportParameter(this, e);
			};
			if (template.IsTemplate)
				engine.RenderDocument(template);
			else
				((IRenderSite)site).DocumentCompleted(template);
		}

		void IReportSource.OnRenderCompleted()
		{
			if (RenderCompleted != null)
				RenderCompleted(this, EventArgs.Empty);
		}

		/// <summary>Raises RenderCanceled.</summary>
		public void OnRenderCanceled(EventArgs e)
		{
			if (RenderCanceled != null)
				RenderCanceled(this, e);
		}

		/// <summary>Raises RenderingError.</summary>
		public void OnRenderingError(RenderingErrorEventArgs e)
		{
			if (RenderingError != null)
				RenderingError(this, e);
		}

		/// <summary>Raises HyperlinkClick.</summary>
		public void OnHyperlinkClick(HyperlinkEventArgs args)
		{
			if (HyperlinkClick != null)
				HyperlinkClick(this, args);
		}

		/// <summary>
		/// Sub-reports are not resolved by a generator: it holds one template.
		/// </summary>
		public Document GetSubReportTemplate(string name)
		{
			return null;
		}

		StringCollection IResolveSubReport.GetAvailableTemplateNames()
		{
			return new StringCollection();
		}

		IReportSource IResolveSubReport.GetSubReportSource(string name)
		{
			return null;
		}
	}
}
