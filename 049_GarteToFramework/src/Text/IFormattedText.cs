/*
 * Declares a sink that builds formatted text from styled paragraphs, text runs and line breaks,
 * and that can be cleared.
 */
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Text
{
	[ExcludeDocumentation]
	public interface IFormattedText
	{
		void AddParagraph(ParagraphStyle style);
		void AddText(string text, TextStyle style);
		void LineBreak(TextStyle style);
		void Clear();
	}
}
