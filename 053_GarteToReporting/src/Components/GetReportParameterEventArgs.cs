using System;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Components
{
	#region GetReportParameterEventArgs
	/// <summary>
	/// Represents event data.
	/// </summary>
	public class GetReportParameterEventArgs : EventArgs
	{
		#region Private Variables
		private ParameterCollection parameters;
		/// <summary>
		/// Empty unless the constructor is given a template name.
		/// </summary>
		private string templateName = string.Empty;
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets the <see cref="ParameterCollection"/> with parameter values.
		/// </summary>
		public ParameterCollection Parameters { get { return parameters; } }

		/// <summary>
		/// Gets the template name.
		/// </summary>
		public string TemplateName { get { return templateName; } }
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref='GarteTo.Reporting.Components.GetReportParameterEventArgs'/> class
		/// with the specified arguments.
		/// </summary>
		/// <param name="templateName">A <see cref="string"/> that sets the template name.</param>
		/// <param name="parameters">A <see cref="ParameterCollection"/> that sets the parameter values.</param>
		public GetReportParameterEventArgs(string templateName, ParameterCollection parameters)
		{
			// The collection is held by reference, so values a handler puts into it are seen by
			// the raiser after the event returns.
			this.parameters = parameters;
			// A null argument replaces the empty-string default, so TemplateName can be null.
			this.templateName = templateName;
		}
		#endregion
	}
	#endregion
}
