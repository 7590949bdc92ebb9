using Microsoft.ReportingServices.OnDemandReportRendering;
using Action = Microsoft.ReportingServices.OnDemandReportRendering.Action;

namespace GarteTo.ReportingServices.XamlRendering.Styles
{
	/// <summary>
	/// Writes styles and actions of report elements as XAML attributes.
	/// </summary>
	public static class StyleHelper
	{
		/// <summary>
		/// The viewers run the ActionInfo value of a clicked element: "report:" opens a drill-through target,
		/// "bookmark:" goes to a bookmark, anything else is an address.
		/// </summary>
		public static void WriteAction(XamlWriter writer, Action action)
		{
			if (!string.IsNullOrEmpty(action.DrillthroughID))
			{
				writer.WriteAttributeString("local:ActionInfo.Value", "report:" + action.DrillthroughID);
			}
			else if (!string.IsNullOrEmpty(action.BookmarkLink))
			{
				writer.WriteAttributeString("local:ActionInfo.Value", "bookmark:" + action.BookmarkLink);
			}
			else if (!string.IsNullOrEmpty(action.Hyperlink))
			{
				writer.WriteAttributeString("local:ActionInfo.Value", action.Hyperlink);
			}
		}

		/// <summary>
		/// The background colour, unless it is transparent.
		/// </summary>
		public static void WriteBackground(XamlWriter writer, Style style)
		{
			string color = style.BackgroundColor.Value.ToString();
			if (color != "Transparent")
			{
				writer.WriteAttributeString("Background", color);
			}
		}

		/// <summary>
		/// The font and colour of a text run.
		/// </summary>
		public static void WriteFont(XamlWriter writer, Style style)
		{
			writer.WriteAttributeString("FontFamily", style.FontFamily);
			writer.WriteAttributeString("FontSize", writer.ConvertToString(XamlWriter.ToPixels(style.FontSize)));
			if (style.FontWeight == FontWeights.Bold)
			{
				writer.WriteAttributeString("FontWeight", "Bold");
			}
			if (style.FontStyle == FontStyles.Italic)
			{
				writer.WriteAttributeString("FontStyle", "Italic");
			}
			if (style.TextDecoration == TextDecorations.Underline)
			{
				writer.WriteAttributeString("TextDecorations", "Underline");
			}
			writer.WriteAttributeString("Foreground", style.Color.Value.ToString());
		}

		/// <summary>
		/// Left, top, right, bottom in pixels, as XAML's Thickness reads it.
		/// </summary>
		public static string GetPadding(XamlWriter writer, Style style)
		{
			return string.Format("{0},{1},{2},{3}", writer.ConvertToString(XamlWriter.ToPixels(style.PaddingLeft)), writer.ConvertToString(XamlWriter.ToPixels(style.PaddingTop)),
				writer.ConvertToString(XamlWriter.ToPixels(style.PaddingRight)), writer.ConvertToString(XamlWriter.ToPixels(style.PaddingBottom)));
		}
	}
}
