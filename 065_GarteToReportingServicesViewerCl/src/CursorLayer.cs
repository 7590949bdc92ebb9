/*
 * Draws a custom cursor image on a canvas and moves it to follow the mouse, using positions and
 * button states that its owner passes in through the OnMouse* methods. When CustomCursorsUsing is
 * false, the image is not moved or changed; the system cursor of the parent FrameworkElement is
 * set instead. Assigning ViewManager registers the layer as a service under typeof(CursorLayer).
 * Changing IsCursorUnderHyperlink runs CheckCursor, which shows a hand image over hyperlinks and
 * otherwise lets the view manager's active tool pick the cursor again.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Слой для отрисовки курсора
    /// </summary>
    public class CursorLayer : Canvas
    {
        /// <summary>
        /// Backing field for IsCursorUnderHyperlink; it changes only through that property's
        /// setter.
        /// </summary>
        private Boolean isCursorUnderHyperlink;

        #region Fields

        private ViewManager viewManager;

        #endregion Fields 

        #region Properties  (4) 

        /// <summary>
        /// Текущий курсор
        /// </summary>
        public Cursor CurrentCursor
        {
            get;
            set;
        }

        /// <summary>
        /// Является ли курсор пользовательским
        /// </summary>
        public Boolean CustomCursorsUsing
        {
            get;
            set;
        }

        /// <summary>
        /// The setter is internal, and it calls CheckCursor only when the value actually flips.
        /// Repeated moves over the same hyperlink therefore do not build a new hand image each
        /// time.
        /// </summary>
        public Boolean IsCursorUnderHyperlink
        {
            get
            {
                return this.isCursorUnderHyperlink;
            }

            internal set
            {
                if (this.isCursorUnderHyperlink != value)
                {
                    this.isCursorUnderHyperlink = value;
                    this.CheckCursor();
                }
            }
        }

        public ViewManager ViewManager
        {
            get
            {
                return this.viewManager;
            }

            set
            {
                this.viewManager = value;
                if (this.viewManager != null)
                {
                    // Registering here lets other components find this layer by its type.
                    // Assigning null stores null and skips registration.
                    this.ViewManager.AddService(typeof(CursorLayer), this);
                }
            }
        }

        #endregion Properties 

        #region Constructors (1) 

        /// <summary>
        /// Инциализирует новый экземпляр <see cref="CursorLayer"/> 
        /// </summary>
        public CursorLayer()
        {
            // The defaults are custom cursor mode and a 24x24 image with a centred hotspot. The
            // image stays collapsed until the first move inside the layer's bounds.
            this.CustomCursorsUsing = true;
            this.CurrentCursor = new Cursor()
            {
                CenterPointX = 0.5,
                CenterPointY = 0.5,
                Width = 24,
                Height = 24,
                Visibility = Visibility.Collapsed
            };
            // The cursor must be a child of this canvas, because Canvas.SetTop and Canvas.SetLeft
            // in SetCursorPosition position it relative to this layer.
            this.Children.Add(this.CurrentCursor);
        }

        #endregion Constructors 

        #region Methods

        /// <summary>
        /// Одработчик события нажатия на кнопку мыши
        /// </summary>
        public void OnMouseDown()
        {
            this.CurrentCursor.IsCursorMouseDown = true;
        }

        /// <summary>
        /// Обработчик события отпускания кнопки мыши
        /// </summary>
        public void OnMouseUp()
        {
            this.CurrentCursor.IsCursorMouseDown = false;
        }

        /// <summary>
        /// Обрабоик события перемещения курсора
        /// </summary>
        /// <param name="position">Позиция курсора</param>
        public void OnMouseMove(Point position)
        {
            // The image is shifted by its hotspot. For example, a 24x24 cursor with centre 0.5 at
            // point (100, 50) gets top 38 and left 88.
            double top = position.Y - this.CurrentCursor.Height * this.CurrentCursor.CenterPointY;
            double left = position.X - this.CurrentCursor.Width * this.CurrentCursor.CenterPointX;
            // The bounds test uses the raw mouse point, not the shifted corner. Any point outside
            // the layer's actual size hides the image.
            if (position.X >= 0 && position.X <= this.ActualWidth && position.Y >= 0 && position.Y <= this.ActualHeight)
            {
                if (this.CurrentCursor.Visibility != Visibility.Visible)
                {
                    this.CurrentCursor.Visibility = Visibility.Visible;
                }

                this.SetCursorPosition(left, top);
            }
            else
            {
                this.CurrentCursor.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Установка позиции курсора
        /// </summary>
        /// <param name="x">Горизональная координата</param>
        /// <param name="y">Вертикальная координат</param>
        private void SetCursorPosition(double x, double y)
        {
            // In system-cursor mode the image element is not moved.
            if (this.CustomCursorsUsing)
            {
                Canvas.SetTop(this.CurrentCursor, y);
                Canvas.SetLeft(this.CurrentCursor, x);
            }
        }

        /// <summary>
        /// Обработчик события выхода курсора за границы контрола
        /// </summary>
        public void OnMouseLeave()
        {
            this.CurrentCursor.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Установка курсора
        /// </summary>
        /// <param name="bitmapImage">Изображения курсора</param>
        /// <param name="centerX">Точка привязки курсора по горизонтальной оси</param>
        /// <param name="centerY">Точка привязки курсора по вертикальной оли</param>
        public virtual void SetCursor(BitmapImage bitmapImage, double centerX, double centerY)
        {
            // Custom mode always resizes the image to 32x32, replacing the 24x24 default. centerX
            // and centerY are fractions of that size, so 0.3 and 0.2 put the hotspot about 9.6 and
            // 6.4 pixels from the top-left corner.
            if (this.CustomCursorsUsing)
            {
                this.CurrentCursor.CursorImageSource = bitmapImage;
                this.CurrentCursor.Width = 32;
                this.CurrentCursor.Height = 32;
                this.CurrentCursor.CenterPointX = centerX;
                this.CurrentCursor.CenterPointY = centerY;
            }
            else
            {
                // Without custom cursors, the bitmap and hotspot are ignored and the parent gets
                // the standard arrow.
                if (this.Parent is FrameworkElement)
                {
                    (this.Parent as FrameworkElement).Cursor = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// Изменение внешнего вида курсора
        /// </summary>
        private void CheckCursor()
        {
            // Entering a hyperlink picks a hand cursor, either as an image or as the system hand
            // on the parent. Leaving a hyperlink hands the choice back to the current tool.
            if (this.IsCursorUnderHyperlink)
            {
                if (this.CustomCursorsUsing)
                {
                    // In custom mode the hand image is loaded only while a ViewManager is
                    // attached.
                    if (this.ViewManager != null)
                    {
                        this.SetCursor(new BitmapImage(new Uri("/GarteTo.ReportingServices.Viewer.ClientSL3;component/Resources/Images/Hand32.png", UriKind.Relative)), 0.3, 0.2);
                    }
                }
                else if (this.Parent is FrameworkElement)
                {
                    (this.Parent as FrameworkElement).Cursor = Cursors.Hand;
                }
            }
            else
            {
                // This branch reads ViewManager.Tool, so a ViewManager must be attached before the
                // hyperlink flag returns to false.
                this.ViewManager.Tool.UpdateCursor();
            }
        }

        #endregion Methods 
    }
}
