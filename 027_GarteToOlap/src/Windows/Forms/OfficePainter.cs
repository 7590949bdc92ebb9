#region Using Directives


using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using GarteTo.Framework.Utilities;

#endregion


namespace GarteTo.Olap.Windows.Forms
{
    /// <summary>
    /// Класс, описывающий способ отрисовки таблицы в офисном стиле
    /// </summary>
    [TypeConverter(typeof(GarteTo.Framework.Utilities.GenericTypeConverter))]
    public class OfficePainter : Painter
    {
        #region Constructors

        /// <summary>
        /// Инициализирует новый экземпляр класса GarteTo.Olap.Windows.Forms.OfficePainter
        /// </summary>
        [DesignConstructor]
        public OfficePainter()
            : base()
        {
        }

        #endregion

        #region Painter

        /// <summary>
        /// Метод, который отрисовывает измерение
        /// </summary>
        /// <param name="graphics">Поверхность для рисования</param>
        /// <param name="bounds">Границы ячейки</param>
        /// <param name="cellStyle">Кастомный стиль ячейки</param>
        /// <param name="border">Ячейки</param>
        /// <param name="text">Текст в ячейке</param>
        /// <param name="startDrawPosition">Точка, с которой можно начинать рисование</param>
        public override void DrawDimensionCell(Graphics graphics, Rectangle bounds,
                                               CellStyle cellStyle, CellBorder border,
                                               string text, Point startDrawPosition)
        {
            // Text starts at startDrawPosition, which leaves room for indent or buttons; the
            // background and border still cover the whole cell.
            Rectangle stringRect = GetShiftRectangle(bounds, startDrawPosition);
            Painter.DrawTextCell(graphics, bounds, stringRect, text, cellStyle);
            Painter.DrawBorder(graphics, bounds, border);
        }

        /// <summary>
        /// Метод, который отрисовывает текстовую ячейку
        /// </summary>
        /// <param name="graphics">Поверхность для рисования</param>
        /// <param name="bounds">Границы ячейки</param>
        /// <param name="cellStyle">Кастомный стиль ячейки</param>
        /// <param name="border">Ячейки</param>
        /// <param name="text">Текст в ячейке</param>
        public override void DrawTextCell(Graphics graphics, Rectangle bounds,
                                          CellStyle cellStyle, CellBorder border, string text)
        {
            // A progress value of -1 makes DrawFact draw a plain text cell rather than a progress
            // cell.
            DrawFact(graphics, bounds, text , -1, cellStyle, border);
        }

        /// <summary>
        /// Метод, который отрисовывает ячейку с задоностью
        /// </summary>
        /// <param name="graphics">Поверхность для рисования</param>
        /// <param name="bounds">Границы ячейки</param>
        /// <param name="cellStyle">Кастомный стиль ячейки</param>
        /// <param name="border">Ячейки</param>
        /// <param name="text">Текст в ячейке</param>
        /// <param name="value">Значение(%) ячейки</param>
        public override void DrawProgressCell(Graphics graphics, Rectangle bounds,
                                             CellStyle cellStyle, CellBorder border,
                                             string text, double value)
                                           
        {            
            DrawFact(graphics, bounds, text, value, cellStyle, border);
        }

        /// <summary>
        /// Метод, который отрисовывает заголовок таблицы
        /// </summary>
        /// <param name="graphics">Поверхность для рисования</param>
        /// <param name="bounds">Границы ячейки</param>
        /// <param name="cellStyle">Кастомный стиль ячейки</param>
        /// <param name="border">Ячейки</param>
        /// <param name="text">Текст в ячейке</param>
        public override void DrawFieldCaption(Graphics graphics, Rectangle bounds,
                                             CellStyle cellStyle, CellBorder border,
                                             ControlState state, SortOrder sortOrder,
                                             bool enabledSort, string text,
                                             Size clientSize)
        {
            // With sorting off this stays empty, so it takes no width from the text area and the
            // triangle is drawn into an empty rectangle.
            Rectangle sortTriggerBound = Rectangle.Empty;
            DrawControl(graphics, bounds, state);
            if (enabledSort)
            {
                // An 8x8 sort marker, 12 px in from the right edge of the visible client area and
                // centred vertically.
                sortTriggerBound = new Rectangle(bounds.Left + clientSize.Width - 12, bounds.Top + bounds.Size.Height / 2 - 5, 8, 8);
            }

            // The text area uses the client size rather than the cell bounds, so the caption stays
            // visible when the cell is scrolled, and leaves room for the sort marker plus 2 px.
            Painter.DrawTextCell(graphics, bounds, new Rectangle(bounds.X, bounds.Y, clientSize.Width - sortTriggerBound.Width - 2, clientSize.Height), text, cellStyle);

            // The control frame is drawn again so the text fill can't cover its edges.
            DrawControl(graphics, bounds, state);
            Painter.DrawTriangle(graphics, sortTriggerBound, sortOrder);
        }

        /// <summary>
        /// Метод, который отрисовывает кнопку, сжатия строки
        /// </summary>
        /// <param name="graphics">Поверхность для рисования</param>
        /// <param name="bounds">Границы кнопки</param>
        /// <param name="isCollapse">Состояние кнопки</param>
        public override void DrawCollapseButton(Graphics graphics, Rectangle bounds, bool isCollapse)
        {            
            // Shrinks the button by 1 px on every side so its outline stays inside the cell.
            bounds = new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Width - 2, bounds.Height - 2);
            graphics.FillRectangle(Brushes.White, bounds);
            graphics.DrawRectangle(Pens.DarkGray, bounds);
            using (Pen pen = new Pen(Color.Black, 1))
            {
                // The plus or minus sign fills 60% of the button.
                RectangleF intSignBound = Painter.GetScaleRectangle(bounds, 0.6f);
                if (isCollapse)
                {
                    Painter.DrawPlus(graphics, intSignBound, pen);
                }
                else
                {
                    Painter.DrawMinus(graphics, intSignBound, pen);
                }
            }
        }

        /// <summary>
        /// Метод, который отрисовывает кнопку выпадающего списка
        /// </summary>
        /// <param name="graphics">Поверхность для рисования</param>
        /// <param name="bounds">Границы кнопки</param>
        /// <param name="state">Состояние кнопки</param>
        /// <param name="select">Выделена ли кнопка</param>
        public override void DrawDropButton(Graphics graphics, Rectangle bounds, ControlState state, bool select)
        {
            Brush signBrush = select ? Brushes.Blue : Brushes.Black;
            // Shrinks the button by 1 px on every side, as the collapse button does.
            bounds = new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Width - 2, bounds.Height - 2);
            DrawControl(graphics, bounds, state);
            RectangleF signBound = Painter.GetScaleRectangle(bounds, 0.6f);
            Painter.FillTriangle(graphics, signBound, signBrush, Direction.TopDown);
            Painter.DrawTriangle(graphics, signBound, SortOrder.Descending);
        }

        /// <summary>
        /// Метод, который рисует кнопку смены положения измерения
        /// </summary>
        /// <param name="graphics">Поверхность для рисоания</param>
        /// <param name="bounds">Границы кнопки</param>
        public override void DrawShiftButton(Graphics graphics, Rectangle bounds, Direction direct)
        {
            RectangleF signBount = Painter.GetScaleRectangle(bounds, 0.7f);
            Painter.FillTriangle(graphics, signBount, Brushes.Black, direct);
            Painter.DrawTriangle(graphics, signBount, Brushes.Gray, direct);
        }

        public override void DrawSplitterLine(Graphics graphics, Rectangle bounds)
        {
            using (Pen linePen = new Pen(Brushes.DarkGray, 1))
            {
                // Draws three dotted lines. The middle one is offset by one dash step so its dots
                // fill the gaps of the outer two and make a thicker splitter.
                linePen.DashStyle = DashStyle.Dot;
                graphics.DrawLine(linePen, bounds.Left - 1, bounds.Top, bounds.Left - 1, bounds.Bottom);
                graphics.DrawLine(linePen, bounds.Left + 1, bounds.Top, bounds.Left + 1, bounds.Bottom);
                linePen.DashOffset += 1;
                graphics.DrawLine(linePen, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
            }
        }

        /// <summary>
        /// Метод, который отрисовывает заголовок отчета
        /// </summary>
        /// <param name="graphics">Поверхность для рисования</param>
        /// <param name="bounds">Границы заголовка отчета</param>
        /// <param name="cellStyle">Кастомный стиль заголовка</param>
        /// <param name="text">Текст заголовка</param>
        public override void DrawTitle(Graphics graphics, Rectangle bounds, CellStyle cellStyle,
                                      string text)
        {
            Painter.DrawTextCell(graphics, bounds, text, cellStyle);
            graphics.DrawRectangle(Pens.Black, bounds);
        }
        #endregion

        #region Privates

        /// <summary>
        /// Draws a button-like frame. Hot and Pressed add a translucent grey fill and swap which
        /// edges are light and dark, so the button looks raised or sunken. The normal state uses
        /// dark grey on all four edges.
        /// </summary>
        private static void DrawControl(Graphics graphics, Rectangle bounds, ControlState state)
        {
            Pen lightPen = Pens.DarkGray;
            Pen darkPen = Pens.DarkGray;
            if (state == ControlState.Hot)
            {
                lightPen = Pens.LightGray;
                darkPen = Pens.DarkGray;
                using (Brush hotBrush = new SolidBrush(Color.FromArgb(100, Color.LightGray)))
                {
                    graphics.FillRectangle(hotBrush, bounds);
                }
            }
            else if (state == ControlState.Pressed)
            {                
                 lightPen = Pens.DarkGray;
                 darkPen = Pens.LightGray;
                using (Brush pressedBrush = new SolidBrush(Color.FromArgb(100, Color.DarkGray)))
                {                    
                    graphics.FillRectangle(pressedBrush, bounds);
                }                 
            }
            graphics.DrawLine(lightPen, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
            graphics.DrawLine(lightPen, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
            graphics.DrawLine(darkPen, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
            graphics.DrawLine(darkPen, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);                                    
        }

        #endregion

        #region ToString

        /// <summary>
        /// Конвертирует объект в строку
        /// </summary>
        /// <returns>Строковое представление объекта</returns>
        public override string ToString()
        {
            // Fixed name shown by the type converter and property grid.
            return "OfficePainter";
        }

        #endregion
    }
}
