using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Rendering
{
	/// <summary>
	/// The base class of the scripts of reports: what expressions and event scripts call.
	/// A class set as ReportScriptType must derive from it.
	/// </summary>
	public class ReportScript
	{
		private RenderEngine engine;
		private Document document;

		/// <summary>
		/// Gets the engine rendering the report.
		/// </summary>
		public RenderEngine Engine
		{
			get { return engine; }
			internal set { engine = value; }
		}

		/// <summary>
		/// Gets the template rendered.
		/// </summary>
		public Document Document
		{
			get { return document; }
			internal set { document = value; }
		}

		/// <summary>
		/// Reads data by path: a data source or data band name, then fields ("Orders.Amount").
		/// </summary>
		public object GetData(string path)
		{
			return engine.GetData(path);
		}

		/// <summary>
		/// Reads a total of a data band for the current group.
		/// </summary>
		public object GetTotal(string name)
		{
			return engine.GetTotal(name);
		}

		/// <summary>
		/// Reads a parameter of the report.
		/// </summary>
		public object GetParameter(string name)
		{
			return engine.GetParameterValue(name);
		}

		/// <summary>
		/// Gets the number of the page being rendered.
		/// </summary>
		public int PageNumber
		{
			get { return engine.PageNumber; }
		}

		/// <summary>
		/// Gets the date and time of rendering.
		/// </summary>
		public System.DateTime Now
		{
			get { return System.DateTime.Now; }
		}
	}
}
