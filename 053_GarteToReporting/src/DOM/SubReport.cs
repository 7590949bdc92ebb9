using System.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.DOM.Attributes;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A band that renders the bands of another template, resolved by name, at its place.
	/// </summary>
	[ToolboxImage(typeof(SubReport))]
	[RibbonTreeImage("InsertSubReport16")]
	public class SubReport : RegularBandBase
	{
		private string templateName = string.Empty;
		private SubReportParameterCollection parameters = new SubReportParameterCollection();

		/// <summary>
		/// Gets or sets the name of the template rendered.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Data")]
		public string TemplateName
		{
			get { return templateName; }
			set { templateName = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets the parameters handed to the sub-report.
		/// </summary>
		[XSerializable]
		[Category("Data")]
		public SubReportParameterCollection Parameters
		{
			get { return parameters; }
		}

		/// <summary>
		/// Occurs for every parameter before it is handed to the sub-report.
		/// </summary>
		public event CalculateSubReportParameterEventHandler CalculateParameter;

		/// <summary>
		/// Resolves the template and renders its bands with the parameters' values.
		/// </summary>
		protected override void OnRender()
		{
			RaiseGenerate();
			if (!Visible || !CheckConditions())
				return;
			if (NewPageBefore)
				Engine.NewPage();
			for (int i = 0; i < parameters.Count; i++)
			{
				SubReportParameter parameter = parameters[i];
				if (parameter.Expression.Trim().Length > 0)
					parameter.Value = Engine.Evaluate(this, "Parameters" + i);
				if (CalculateParameter != null)
				{
					CalculateSubReportParameterEventArgs args = new CalculateSubReportParameterEventArgs(parameter);
					CalculateParameter(this, args);
				}
			}
			Engine.RenderSubReport(this);
			if (NewPageAfter)
				Engine.NewPage();
		}

		/// <summary>
		/// Adds the parameter expressions to the scripts.
		/// </summary>
		public override void GetScripts(ScriptInfoCollection scripts)
		{
			base.GetScripts(scripts);
			ReportDataBindingCollection expressions = new ReportDataBindingCollection();
			for (int i = 0; i < parameters.Count; i++)
				if (parameters[i].Expression.Trim().Length > 0)
					expressions.Add(new ReportDataBinding("Parameters" + i, parameters[i].Expression));
			if (expressions.Count > 0)
			{
				ScriptInfo info = new ScriptInfo();
				info.Control = this;
				info.Bindings = expressions;
				scripts.Add(info);
			}
		}
	}

	/// <summary>
	/// Arguments of the event that calculates a sub-report parameter.
	/// </summary>
	public class CalculateSubReportParameterEventArgs : System.EventArgs
	{
		private SubReportParameter parameter;

		/// <summary>
		/// Initializes the arguments with the parameter.
		/// </summary>
		public CalculateSubReportParameterEventArgs(SubReportParameter parameter)
		{
			this.parameter = parameter;
		}

		/// <summary>
		/// Gets the parameter whose value may be set.
		/// </summary>
		public SubReportParameter Parameter
		{
			get { return parameter; }
		}
	}
}
