using Microsoft.ReportingServices.OnDemandReportRendering;

namespace GarteTo.ReportingServices.XamlRendering.Styles
{
	/// <summary>
	/// The border of a report element, written on a XAML Border.
	/// </summary>
	public class BorderDefinition
	{
		private readonly Border _border;

		public BorderDefinition(ReportElement element)
		{
			_border = element.Style.Border;
		}

		public void WriteBorders(XamlWriter writer)
		{
			if (_border.Style == BorderStyles.None)
			{
				return;
			}
			writer.WriteAttributeString("BorderBrush", _border.Color.ToString());
			writer.WriteAttributeString("BorderThickness", writer.ConvertToString(XamlWriter.ToPixels(_border.Width)));
		}
	}
}
