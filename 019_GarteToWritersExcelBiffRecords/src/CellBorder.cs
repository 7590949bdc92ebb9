using System;
using GarteTo.Framework.Drawing;

namespace GarteTo.Writers.Excel
{
    /// <summary>
    /// The four border lines of a cell as the XF record holds them: a BIFF line style and a
    /// palette colour index each.
    /// </summary>
    internal class CellBorder
    {
        /// <summary>
        /// BIFF line style and palette colour index of one side.
        /// </summary>
        internal struct Line
        {
            public int                          Style;
            public int                          ColorIndex;
        }

        public Line                             Left;
        public Line                             Right;
        public Line                             Top;
        public Line                             Bottom;

        public CellBorder(Border border, ColorPalette palette)
        {
            if (border == null)
                return;
            Left = GetLine(border.LeftLine, palette);
            Right = GetLine(border.RightLine, palette);
            Top = GetLine(border.TopLine, palette);
            Bottom = GetLine(border.BottomLine, palette);
        }

        private static Line GetLine(BorderLine borderLine, ColorPalette palette)
        {
            Line line = new Line();
            line.Style = GetStyle(borderLine);
            if (line.Style != 0)
                line.ColorIndex = palette.GetIndex(borderLine.Color);
            return line;
        }

        /// <summary>
        /// Maps a line to the nearest BIFF style: up to 1 wide thin, up to 2 medium, wider thick;
        /// dotted, dashed and dash-dot lines take their thin or medium kind.
        /// </summary>
        internal static int GetStyle(BorderLine line)
        {
            bool wide = line.Width > 1;
            switch (line.Style)
            {
                case LineStyle.Solid:
                    if (line.Width > 2)
                        return 5;
                    return wide ? 2 : 1;
                case LineStyle.Dot:
                    return 4;
                case LineStyle.Dash:
                    return wide ? 8 : 3;
                case LineStyle.DashDot:
                    return wide ? 10 : 9;
                case LineStyle.DashDotDot:
                    return wide ? 12 : 11;
                default:
                    return 0;
            }
        }
    }
}
