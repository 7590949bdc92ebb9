using System.Collections.Generic;
using System.Drawing;
using GarteTo.ReportingServices.XamlRendering.ThumbnailModel;
using GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text;
using GarteTo.ReportingServices.XamlRendering.Utilities;
using Xunit;

namespace GarteTo.ReportingServices.XamlRendering.Tests
{
	public class TextBoxMesureToolTests
	{
		[Fact]
		public void HeightCoversEveryWrappedLineOfEveryParagraph()
		{
			var first = new Paragraph();
			first.TextRuns.Add(new TextRun { Text = "Title" });
			var second = new Paragraph();
			second.TextRuns.Add(new TextRun { Text = "wrapping" });
			second.TextRuns.Add(new TextRun { Text = " ", IsWhiteSpace = true });
			second.TextRuns.Add(new TextRun { Text = "wrapping" });
			float lineHeight, wordWidth;
			using (var bitmap = new Bitmap(1, 1))
			using (var g = Graphics.FromImage(bitmap))
			{
				lineHeight = first.TextRuns[0].MeasureBlock(g).Height;
				wordWidth = second.TextRuns[0].MeasureBlock(g).Width;
			}
			// At one and a half word widths the second paragraph wraps onto two lines, so with the
			// title there are three. The box height of 10 does not cap the measure.
			var textBox = new TextBoxReportPageItem(0, 0, wordWidth * 1.5, 10, new List<Paragraph> { first, second }, TextVerticalAlignment.Top);

			Assert.Equal(3 * lineHeight, new TextBoxMesureTool().Mesure(textBox), 2);
			// A text box with no paragraphs measures zero.
			Assert.Equal(0d, new TextBoxMesureTool().Mesure(new TextBoxReportPageItem(0, 0, 100, 10, new List<Paragraph>(), TextVerticalAlignment.Top)));
		}
	}
}
