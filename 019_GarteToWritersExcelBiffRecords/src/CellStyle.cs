using System;
using System.Drawing;
using GarteTo.Framework.Drawing;

namespace GarteTo.Writers.Excel
{
    /// <summary>
    /// Look of a cell: font, text alignment, border, text angle, background and text colours,
    /// text margins and number format.
    /// </summary>
    public class CellStyle
    {
        private FontDescriptor                  font;
        private ContentAlignment                alignment;
        private Border                          border;
        private int                             angle;
        private Color                           backColor;
        private Color                           foreColor;
        private Margins                         margins;
        private string                          textFormat = "General";

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CellStyle"/> class.
        /// </summary>
        /// <param name="font">Text font.</param>
        /// <param name="alignment">Text alignment in the cell.</param>
        /// <param name="border">Cell border; null for none.</param>
        /// <param name="angle">Text angle in degrees, counterclockwise.</param>
        /// <param name="backColor">Background colour; a transparent colour leaves the cell unfilled.</param>
        /// <param name="foreColor">Text colour.</param>
        /// <param name="margins">Text margins inside the cell.</param>
        public CellStyle(FontDescriptor font, ContentAlignment alignment, Border border, int angle, Color backColor, Color foreColor, Margins margins)
        {
            this.font = font;
            this.alignment = alignment;
            this.border = border;
            this.angle = angle;
            this.backColor = backColor;
            this.foreColor = foreColor;
            this.margins = margins;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the Excel number format, "General" by default.
        /// </summary>
        public string TextFormat
        {
            get{return textFormat;}
            set{textFormat = value;}
        }

        internal FontDescriptor Font
        {
            get{return font;}
        }

        internal Border Border
        {
            get{return border;}
        }

        internal Color BackColor
        {
            get{return backColor;}
        }

        internal Color ForeColor
        {
            get{return foreColor;}
        }

        /// <summary>
        /// Alignment byte of the XF record: horizontal alignment, wrapped text, vertical alignment.
        /// </summary>
        internal int Alignment
        {
            get
            {
                int horizontal;
                int vertical;
                switch (alignment)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.BottomLeft:
                        horizontal = 1;
                        break;
                    case ContentAlignment.TopRight:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.BottomRight:
                        horizontal = 3;
                        break;
                    default:
                        horizontal = 2;
                        break;
                }
                switch (alignment)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.TopRight:
                        vertical = 0;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.BottomRight:
                        vertical = 2;
                        break;
                    default:
                        vertical = 1;
                        break;
                }
                return horizontal | 0x08 | (vertical << 4);
            }
        }

        /// <summary>
        /// Rotation byte of the XF record: 0 to 90 counterclockwise, 91 to 180 clockwise 1 to 90.
        /// Angles from 90 to 270 are turned half round first, as Excel cannot set text upside down.
        /// </summary>
        internal int Rotation
        {
            get
            {
                int value = ((angle % 360) + 360) % 360;
                if (value > 90 && value < 270)
                    value -= 180;
                if (value < 0)
                    value += 360;
                if (value <= 90)
                    return value;
                return 90 + (360 - value);
            }
        }

        /// <summary>
        /// Text that is the same for styles that give the same XF record.
        /// </summary>
        internal string Key
        {
            get
            {
                return String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}",
                    FontKey, Alignment, Rotation, backColor.ToArgb(), textFormat,
                    GetLineKey(border == null ? new BorderLine() : border.LeftLine),
                    GetLineKey(border == null ? new BorderLine() : border.RightLine),
                    GetLineKey(border == null ? new BorderLine() : border.TopLine),
                    GetLineKey(border == null ? new BorderLine() : border.BottomLine));
            }
        }

        /// <summary>
        /// Text that is the same for styles that give the same FONT record.
        /// </summary>
        internal string FontKey
        {
            get
            {
                return String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", font.FamilyName, font.Size,
                    font.Bold, font.Italic, font.Underline, font.Strikeout, foreColor.ToArgb());
            }
        }

        private static string GetLineKey(BorderLine line)
        {
            return CellBorder.GetStyle(line) + "/" + line.Color.ToArgb();
        }
        #endregion
    }
}
