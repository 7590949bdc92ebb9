using System.Windows.Controls;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Export.Xps.Adapters
{
	/// <summary>
	/// Base for exporters that draw one report control onto an XPS page canvas; subclasses cast the
	/// control to the type they expect.
	/// </summary>
	public abstract class XpsAdapter
	{
		private Options documentOptions = new Options();
		public Options DocumentOptions
		{
			get { return documentOptions; }
			set { documentOptions = value; }
		}

		public XpsAdapter(Options documentOptions)
		{
			this.documentOptions = documentOptions;
		}

		/// <summary>
		/// Рисование компонента на странице
		/// </summary>
		/// <param name="canvas">Страница, на которой рисуется компонент</param>
		/// <param name="control">Компонент, который рисуется</param>
		public abstract void Render(Canvas canvas, ReportControl control, MediaFill fills);
	}
}
