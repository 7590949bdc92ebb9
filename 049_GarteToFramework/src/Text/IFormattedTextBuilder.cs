/*
 * Declares the output side of formatted text layout. A builder has paired StartBuild/EndBuild and
 * StartParagraph/EndParagraph calls. It receives styled text runs shifted by an offset,
 * underline-style lines, and paragraph and line starts, and it measures text through
 * GetTextMetric.
 */
using GarteTo.Framework;
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Text
{
	[ExcludeDocumentation]
	public interface IFormattedTextBuilder
	{
		void OutText(string text, TextStyle style, TextMetric metric, double shift);
		void OutText(string text, TextStyle style, TextMetric metric, double shift, StringFormat format);
        /// <summary>
        /// Draws a horizontal line of the given color and width from startX to endX at height y.
        /// </summary>
        void OutLine (Color color, double width, double startX, double endX, double y);

		void NewParagraph(ParagraphStyle style);
		void NewLine(Vector startPoint, TextMetric lineMetric);
		TextMetric GetTextMetric(string text, TextStyle style);

		void StartParagraph ();
        void EndParagraph ();
        void StartBuild();
		void EndBuild();
	}
}
