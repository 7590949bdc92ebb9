/*
 * Maps a Box control to RTF table-cell properties: borders, margins and background color. Render
 * only requests color indices from the RtfFile, using white for a null or empty fill and skipping
 * border sides whose style is None. RtfWriteControl writes the cell border, spacing and shading
 * words to the stream, looking up the same kinds of color indices.
 */
using System;
using System.Drawing;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Export.Rtf.Adapters
{
    /// <summary>
    /// Адаптер для контрола-прямоугольника.
    /// </summary>
    public class BoxRtfAdapter : ReportControlRtfAdapter
    {
        public override void Render(ReportControl control, RtfFile file)
        {
            base.Render(control, file);
            Box box = (Box) control;

            //заполнение и цвет рамки не входят в преобразуемые стили.
            if (Fill.IsNullOrEmpty(box.Fill))
                file.GetColorIndex(Color.White);
            else
                file.GetColorIndex(box.Fill.GetReplaceColor());

            if (box.Border != null)
            {
                if (box.Border.BottomLine.Style != LineStyle.None)
                    file.GetColorIndex(box.Border.BottomLine.Color);
                if (box.Border.TopLine.Style != LineStyle.None)
                    file.GetColorIndex(box.Border.TopLine.Color);
                if (box.Border.RightLine.Style != LineStyle.None)
                    file.GetColorIndex(box.Border.RightLine.Color);
                if (box.Border.LeftLine.Style != LineStyle.None)
                    file.GetColorIndex(box.Border.LeftLine.Color);
            }
        }

        /// <summary>
        /// Sides are written left, right, top, bottom; a null border writes nothing.
        /// </summary>
        protected void WriteBorder(StreamWriter writer, Border border, RtfFile file)
        {
            if (border == null)
                return;
            
            WriteBorderLine(writer, border.LeftLine, 'l', file);
            WriteBorderLine(writer, border.RightLine, 'r', file);
            WriteBorderLine(writer, border.TopLine, 't', file);
            WriteBorderLine(writer, border.BottomLine, 'b', file);
        }

        /// <summary>
        /// Each side with a listed style becomes \clbrdr plus its side letter and a style word,
        /// e.g. a solid left line gives \clbrdrl\brdrs.
        /// </summary>
        private void WriteBorderLine(StreamWriter writer, BorderLine borderLine, char postfix, RtfFile file)
        {
            switch (borderLine.Style)
            {
                case LineStyle.Solid:
                    writer.Write("\\clbrdr" + postfix + @"\brdrs");
                    break;
                case LineStyle.Dot:
                    writer.Write("\\clbrdr" + postfix + @"\brdrdot");
                    break;
                case LineStyle.Dash:
                    writer.Write("\\clbrdr" + postfix + @"\brdrdash");
                    break;
                case LineStyle.DashDot:
                    writer.Write("\\clbrdr" + postfix + @"\brdrdashdot");
                    break;
                case LineStyle.DashDotDot:
                    writer.Write("\\clbrdr" + postfix + @"\brdrdashdd");
                    break;
                case LineStyle.None:
                default:
                    break;
            }
            
            if (borderLine.Style != LineStyle.None)
            {
                // Width is multiplied by 24 and truncated, e.g. 1.5 gives \brdrw36; a width of 0
                // leaves the width word out while the color is still written.
                if (borderLine.Width != 0)
                    writer.Write(@"\brdrw" + (int) (borderLine.Width*24));
                writer.Write(@"\brdrcf" + file.GetColorIndex(borderLine.Color));
            }
        }

        protected void WriteMargins(StreamWriter writer, Margins margins, RtfFile file)
        {
            // Each margin goes through Round, e.g. a left margin of 10 gives \li50.
            writer.Write("\\li" + Round(margins.Left));
            writer.Write("\\ri" + Round(margins.Right));
            writer.Write("\\sb" + Round(margins.Top));
            writer.Write("\\sa" + Round(margins.Bottom));
        }

        public override void RtfWriteControl(StreamWriter writer, ReportControl control, RtfFile file)
        {
            Box box = control as Box;
            WriteBorder(writer, box.Border, file);
            WriteMargins(writer, box.Margins, file);
            // Any non-null fill writes \clcbpat with the index of its replacement color.
            if (box.Fill != null)
                writer.Write("\\clcbpat" + file.GetColorIndex(box.Fill.GetReplaceColor()));
        }
    } ;
}
