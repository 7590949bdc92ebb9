/*
 * Turns an AdvancedText control's formatted text into RTF by driving its Build method with one of
 * two nested IFormattedTextBuilder implementations. Render uses a builder that writes nothing and
 * only asks the RtfFile for the color and font indices of each text run. CreateRtfString uses a
 * builder that writes run groups, paragraph settings, line breaks and paragraph ends into a
 * StringWriter, between the hyperlink and bookmark markup from ReportControlRtfAdapter. Both
 * builders return a fixed text metric instead of measuring.
 */
using System;
using System.Drawing;
using System.IO;
using GarteTo.Framework.Text;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;
using System.Windows.Forms;
using GarteTo.Framework;

namespace GarteTo.Reporting.Export.Rtf.Adapters
{
    /// <summary>
    /// Адаптер для контрола с форматированным текстом.
    /// </summary>
    public class AdvancedTextRtfAdapter : TextControlRtfAdapter
    {
        public override void Render(ReportControl control, RtfFile file)
        {
            // The base chain adds the bookmark and the box's fill and border colors first; the
            // build below then uses an unbounded rectangle, since the collecting builder ignores
            // positions.
            base.Render(control, file);
            ((AdvancedText) control).GetFormattedText().Build(new RenderRtfFormattedTextBuilder(file),
                new VectorRectangle(0, 0, double.PositiveInfinity, double.PositiveInfinity));
        }

        public override string CreateRtfString(ReportControl control, RtfFile file)
        {
            const string paragraphEnd = @"\par";

            FormattedText formattedText = ((AdvancedText) control).GetFormattedText();
            using (StringWriter writer = new StringWriter())
            {
                writer.Write(BeginHyperlink(control, file));
                WriteRtfFormattedTextBuilder builder = new WriteRtfFormattedTextBuilder(writer, file);
                // Unlike Render, this pass lays the text out in the control's own bounds, with the
                // builder writing straight into writer.
                formattedText.Build(builder, control.Bounds);
                writer.Write(EndHyperlink(control, file));

                string result = writer.GetStringBuilder().ToString();
                // Case-insensitive check for a final \par, e.g. {\f1\fs20\cf1 Hi}\par becomes
                // {\f1\fs20\cf1 Hi}; only one is removed, and when EndHyperlink appended a field
                // close or bookmark end the string ends with } and the \par stays.
                if (result.Length >= paragraphEnd.Length &&
                    result.Substring(result.Length - paragraphEnd.Length).ToLower() == paragraphEnd)
                    result = result.Remove(result.Length - paragraphEnd.Length, paragraphEnd.Length);
                return result;
            }
        }

        /// <summary>
        /// Построитель форматированного текста. Позволяет определить характеристики шрифтов, цвета и т.д.
        /// </summary>
        class RenderRtfFormattedTextBuilder : IFormattedTextBuilder
        {
            /// <summary>
            /// Only OutText does any work here: it requests the background color, text color and
            /// font family indices and discards them, so the lookups happen before any RTF is
            /// written.
            /// </summary>
            private RtfFile file;

            public RenderRtfFormattedTextBuilder(RtfFile file)
            {
                this.file = file;
            }

            public void StartBuild()
            {
            }

            public void OutText(string text, TextStyle style, TextMetric metric, double shift, StringFormat format)
            {
                file.GetColorIndex(style.BackgroundColor);
                file.GetColorIndex(style.TextColor);
                file.GetFontNameIndex(style.Font.FamilyName);
            }

            #region IFormattedTextBuilder Members

            /// <summary>
            /// The four-argument interface member forwards with a null StringFormat, which this
            /// builder ignores.
            /// </summary>
            void IFormattedTextBuilder.OutText(string text, TextStyle style, TextMetric metric, double shift)
            {
                OutText(text, style, metric, shift, null);
            }

            #endregion

            public void OutLine(Color color, double width, double startX, double endX, double y)
            {
            }

            public TextMetric GetTextMetric(string text, TextStyle style)
            {
                // A fixed metric of ones; no text is measured.
                return new TextMetric(1, 1, 1);
            }

            public void EndParagraph()
            {
            }

            public void NewLine(Vector startPoint, TextMetric lineMetric)
            {
            }

            public void StartParagraph()
            {
            }

            public void EndBuild()
            {
            }

            public void NewParagraph(ParagraphStyle style)
            {
            }
        }
        
        /// <summary>
        /// Построитель форматированного текста для RTF. Этот построитель формирует содержимое контрола
        /// в формате RTF.
        /// </summary>
        class WriteRtfFormattedTextBuilder : IFormattedTextBuilder
        {
            /// <summary>
            /// Each text run becomes its own RTF group, so its bold, italic, underline, font, size
            /// and color settings end with the group and don't reach the next run.
            /// </summary>
            public WriteRtfFormattedTextBuilder(StringWriter writer, RtfFile file)
            {
                this.writer = writer;
                this.file = file;
            }

            private StringWriter writer;
            private RtfFile file;

            /// <summary>
            /// Font number and half-point size of the latest OutText run, reused by NewLine; both
            /// stay 0 if a line break comes before any run.
            /// </summary>
            private int currentFont;
            private int currentFontSize;

            /// <summary>
            /// Suppresses a \line before the first line of each paragraph; NewParagraph sets it
            /// back to true.
            /// </summary>
            private bool isFirstLine = true;

            #region IFormattedTextBuilder Members

            public void StartBuild()
            {
            }

            public void OutText(string text, TextStyle style, TextMetric metric, double shift, StringFormat format)
            {
                // Example: bold text a{b in a 10-point font at index 0 with color index 2 yields
                // {\b\f1\fs20\cf2 a\{b}.
                writer.Write("{");
                if (style.Font.Bold == FontStyleMode.On)
                    writer.Write("\\b");
                if (style.Font.Italic == FontStyleMode.On)
                    writer.Write("\\i");
                if (style.Underline == FontStyleMode.On)
                    writer.Write("\\ul");
                writer.Write("\\f");
                // The index from file is shifted by one, as in TextBoxRtfAdapter.
                currentFont = file.GetFontNameIndex(style.Font.FamilyName) + 1;
                writer.Write(currentFont.ToString());
                writer.Write("\\fs");
                // RTF sizes count half points, so 10.5 points gives 21; the cast truncates
                // anything finer.
                currentFontSize = (int) (style.Font.Size * 2);
                writer.Write(currentFontSize.ToString());
                writer.Write("\\cf");
                writer.Write(file.GetColorIndex(style.TextColor).ToString());
                writer.Write(" ");
                writer.Write(ConvertString(text));
                writer.Write("}");
            }

            public void OutText(string text, TextStyle style, TextMetric metric, double shift)
            {
                OutText(text, style, metric, shift, null);
            }

            #endregion

            public void OutLine(Color color, double width, double startX, double endX, double y)
            {
            }

            public TextMetric GetTextMetric(string text, TextStyle style)
            {
                return new TextMetric(1, 1, 1);
            }

            public void EndParagraph()
            {
                writer.Write(@"\par");
            }

            public void NewLine(Vector startPoint, TextMetric lineMetric)
            {
                // The break is its own group carrying the last run's font and size, e.g.
                // {\f1\fs20\line} after a 10-point run.
                if (!isFirstLine)
                    writer.Write("{\\f" + currentFont + "\\fs" + currentFontSize + "\\line}");

                isFirstLine = false;
            }

            public void StartParagraph()
            {
            }

            public void EndBuild()
            {
            }

            public void NewParagraph(ParagraphStyle style)
            {
                // Space before, space after and first-line indent go through Round, e.g. a top
                // indent of 37 gives \sb190; an alignment outside the four listed values writes no
                // alignment word.
                writer.Write("\\sb" + Round(style.TopIndent));
                writer.Write("\\sa" + Round(style.BottomIndent));
                writer.Write("\\fi" + Round(style.LeftIndent));

                if (style.Alignment == ParagraphAlignment.Left)
                    writer.Write(@"\ql");
                else if (style.Alignment == ParagraphAlignment.Center)
                    writer.Write(@"\qc");
                else if (style.Alignment == ParagraphAlignment.Right)
                    writer.Write(@"\qr");
                else if (style.Alignment == ParagraphAlignment.Justify)
                    writer.Write(@"\qj");

                isFirstLine = true;
            }
        }
    } ;
}
