/*
 * Draws pivot table parts (headers, field captions, collapse, drop and shift buttons, splitters,
 * titles) through the visual styles API, layered on the Painter base class. Each themed part goes
 * through DrawThemedElement, which opens theme data against one hidden TextBox handle shared by
 * all instances and falls back to plain GDI+ outlines when the application is not themed. Text is
 * drawn with a fresh system-colored style rather than the supplied cell style.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using GarteTo.Framework.Utilities;

namespace GarteTo.Olap.Windows.Forms
{
    /// <summary>
    /// Рисует элементы сводной таблицы с использованием тем Windows XP
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(GenericTypeConverter))]
    public class XPPainter : Painter
    {
        #region Constructors

        [DesignConstructor]
        public XPPainter() { }


        #endregion

        #region Private
        /// <summary>
        /// Builds a new style on every call with the system control colors, so themed headers keep
        /// a text color that matches the theme background.
        /// </summary>
        private CellStyle GetCellStyle()
        {
            var style = new CellStyle();
            style.BackColor = SystemColors.Control;
            style.ForeColor = SystemColors.ControlText;
            return style;
        }

        static readonly IntPtr handle;
        static readonly TextBox _textBox;
        /// <summary>
        /// Reading Handle forces the TextBox to create its native window; every later OpenThemeData
        /// call borrows that one window handle.
        /// </summary>
        static XPPainter()
        {
            _textBox = new TextBox();
            handle = _textBox.Handle;
        } 
        #endregion

        #region Draw Methods
        public override void DrawDimensionCell(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, string text, Point startDrawPosition)
        {
            DrawThemedElement(graphics, "HEADER", bounds, 1, 1);
            DrawText(graphics, (RectangleF)GetShiftRectangle(bounds, startDrawPosition), text, GetCellStyle());
        }

        public override void DrawTextCell(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, string text)
        {
            // Passes -1 as the value so the base DrawFact handles the text-only case;
            // DrawProgressCell passes the real value instead.
            DrawFact(graphics, bounds, text, -1, cellStyle, border);
        }

        public override void DrawProgressCell(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, string text, double value)
        {
            DrawFact(graphics, bounds, text, value, cellStyle, border);
        }

        public override void DrawFieldCaption(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, ControlState state, SortOrder sortOrder, bool enabledSort, string text, Size clientSize)
        {
            DrawThemedElement(graphics, "HEADER", bounds, 1, GetXPState(state));
            var triangleBounds = Rectangle.Empty;
            if (enabledSort) 
            {
                // The 8x8 sort triangle sits 12 px in from the right edge of the client area and
                // roughly centered vertically; e.g. bounds at (100,20) with height 20 and client
                // width 80 place it at (168,25).
                triangleBounds = new Rectangle(bounds.Left + clientSize.Width - 12, bounds.Top + bounds.Size.Height / 2 - 5, 8, 8);
                DrawTriangle(graphics, (RectangleF)triangleBounds, sortOrder);
            }
            // With sorting on the text area loses the triangle width plus 2 px (80 - 8 - 2 = 70);
            // with sorting off the empty rectangle has width 0, so the text gets 78 px.
            DrawText(graphics, (RectangleF)new Rectangle(bounds.X, bounds.Y, clientSize.Width - triangleBounds.Width - 2, clientSize.Height), text, GetCellStyle());
        }

        public override void DrawCollapseButton(Graphics graphics, Rectangle bounds, bool isCollapse)
        {
            // Part 2 of TREEVIEW is the expand glyph; state 1 is used when collapsed, which the
            // unthemed fallback also maps to a plus sign.
            DrawThemedElement(graphics, "TREEVIEW", bounds, 2, isCollapse ? 1 : 2);
        }

        public override void DrawDropButton(Graphics graphics, Rectangle bounds, ControlState state, bool select)
        {
            DrawThemedElement(graphics, "TOOLBAR", bounds, 1, GetXPState(state));
            var brush = select ? Brushes.Blue : Brushes.Black;
            var rect = GetScaleRectangle((RectangleF)bounds, new PointF(0.7f, 0.3f));
            FillTriangle(graphics, rect, brush, Direction.TopDown);
        }

        public override void DrawShiftButton(Graphics graphics, Rectangle bounds, Direction direct)
        {
            var shiftRectangle = GetScaleRectangle((RectangleF)bounds, 0.5f);
            FillTriangle(graphics, shiftRectangle, Brushes.Black, direct);
        }

        public override void DrawSplitterLine(Graphics graphics, Rectangle bounds)
        {
            // A zero-width or zero-height splitter is widened to 4 px so the theme part has area
            // to paint; if both are zero only the width changes.
            if (bounds.Width == 0)
                bounds.Width = 4;
            else if (bounds.Height == 0)
                bounds.Height = 4;
            DrawThemedElement(graphics, "STATUS", bounds, 1, 0);
        }

        public override void DrawTitle(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, CellStyle cellStyle, string text)
        {
            DrawThemedElement(graphics, "HEADER", bounds, 1, 1);
            DrawText(graphics, (RectangleF)bounds, text, GetCellStyle());
        }
        #endregion

        #region XP
        /// <summary>
        /// Maps Normal to 1, Hot to 2 and every other state, including Pressed, to 3.
        /// </summary>
        private int GetXPState(ControlState state)
        {
            if (state == ControlState.Normal)
            {
                return 1;
            }
            else if (state == ControlState.Hot)
            {
                return 2;
            }
            else
            {
                return 3;
            }
        } 

        private Theme.RECT GetClip(Graphics graphics)
        {
            RectangleF rect = graphics.ClipBounds;
            // The float clip is truncated to integers; an all-zero result is replaced by a
            // rectangle from the origin to int.MaxValue so the native call is not clipped away
            // entirely.
            Rectangle bounds = new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);

            if (bounds != Rectangle.Empty)
            {
                return new Theme.RECT(bounds);
            }
            return new Theme.RECT(new Rectangle(0, 0, int.MaxValue, int.MaxValue));
        }

        private void DrawThemedElement(Graphics graphics, string className, Rectangle bounds, int partId, int stateId)
        {
            if (!Theme.IsApplicationThemed)
            {
                graphics.DrawRectangle(Pens.Gray, bounds);
                // Without themes, every class gets a gray outline, and only TREEVIEW also gets a
                // plus or minus drawn 2 px inside the bounds.
                if (className == "TREEVIEW")
                {
                    Rectangle r = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 4, bounds.Height - 4);
                    switch (stateId)
                    {
                        case 1:
                            DrawPlus(graphics, (RectangleF)r, Pens.Black);
                            return;
                        default:
                            DrawMinus(graphics, (RectangleF)r, Pens.Black);
                            return;
                    }
                }
            }
            else
            {
                // The clip is read before GetHdc, because the Graphics object may not be used
                // while its device context is held.
                var clip = GetClip(graphics);

                var hTheme = Theme.OpenThemeData(handle, className);
                var hdc = graphics.GetHdc();

                try
                {
                    if (hTheme != IntPtr.Zero)
                    {
                        var rect = new Theme.RECT(bounds);

                        Theme.DrawThemeBackground(hTheme, hdc, partId, stateId, ref rect, ref clip);
                    }
                }
                finally
                {
                    /* Release the hDC because the Graphics object is still used by the application */
                    graphics.ReleaseHdc(hdc);
                    // Runs even when no theme data was opened, so the device context is always
                    // released and drawing can continue on the Graphics object.
                    Theme.CloseThemeData(hTheme);
                }
            }
        } 
        #endregion
        #region Object members
        public override string ToString()
        {
            // Returns a fixed name, independent of any instance state.
            return "XPPainter";
        }
        #endregion
    }
}
