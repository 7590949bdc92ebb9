using GarteTo.Framework.Localization;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Windows.Forms.Design;

namespace GarteTo.Charts
{
	/// <summary>
	/// An instrument shown by the chart viewers, which hand it their data as its data context.
	/// </summary>
	public class Chart : Instrument
	{
		/// <summary>
		/// Creates the designer window for a chart.
		/// </summary>
		public static DesignerForm CreateChartDesignerForm()
		{
			DesignerForm form = new DesignerForm();
			form.Text = Language.CurrentLanguage.GetString("Charts.Designer", "ChartDesigner", "Chart Designer");
			return form;
		}
	}
}
