/*
 * Hosts the scrollable document view. It finds its scroll bars and layered canvases in its control
 * template and routes user input from them to a ViewManager that the owner assigns. Dragging a
 * scroll bar writes the new position into ViewManager.ViewModel, and UpdateView pushes the view
 * model's ranges and positions back into the scroll bars and also refreshes the clip and the
 * cursor. Mouse events on the hit-test layer go to ViewManager.Tool and to the cursor layer, and
 * Ctrl plus the wheel zooms the content layer. Assign ViewManager before the template is applied,
 * because OnApplyTemplate copies it into the cursor layer only once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// These are the template part names. Every part is optional: OnApplyTemplate checks each
    /// lookup for null and skips the wiring for any part the template does not contain.
    /// </summary>
    [TemplatePart(Name = VerticalScrollBarName, Type = typeof(ScrollBar))]
    [TemplatePart(Name = ContentLayerName, Type = typeof(Canvas))]
    [TemplatePart(Name = AdornersLayerName, Type = typeof(Canvas))]
    [TemplatePart(Name = CursorsLayerName, Type = typeof(CursorLayer))]
    [TemplatePart(Name = HitTestLayerName, Type = typeof(FrameworkElement))]
    [TemplatePart(Name = HorizontalScrollBarlName, Type = typeof(ScrollBar))]
    public class DocumentPresenter : Control
    {
        #region Строковые константы
        private const string VerticalScrollBarName = "VerticalScrollBar";
        private const string HorizontalScrollBarlName = "HorizontalScrollBar";
        private const string ContentLayerName = "ContentLayer";
        private const string AdornersLayerName = "AdornersLayer";
        private const string HitTestLayerName = "HitTestLayer";
        private const string CursorsLayerName = "CursorsLayer";

        #endregion

        #region Поля
        private ScrollBar vScroll;
        private ScrollBar hScroll;
        private Canvas contentLayer;
        private Canvas adornersLayer;
        private CursorLayer cursorsLayer;
        private FrameworkElement hitTestLayer;
        #endregion Поля

        public DocumentPresenter()
            : base()
        {
            // DefaultStyleKey ties the control to its theme style, which supplies the template
            // parts listed above.
            this.DefaultStyleKey = typeof(DocumentPresenter);
        }


        #region Перегрузки
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            vScroll = GetTemplateChild(VerticalScrollBarName) as ScrollBar;
            if (vScroll != null)
            {
                vScroll.Scroll += new ScrollEventHandler(vScroll_Scroll);
            }

            hScroll = GetTemplateChild(HorizontalScrollBarlName) as ScrollBar;
            if (hScroll != null)
            {
                hScroll.Scroll += new ScrollEventHandler(hScroll_Scroll);
            }

            contentLayer = GetTemplateChild(ContentLayerName) as Canvas;
            if (contentLayer != null)
            {
                // A resize of the content area asks the ViewManager to recompute the view. The
                // null check lets the template load before a ViewManager has been assigned.
                contentLayer.SizeChanged += (param0, param1) =>
                    {
                        if(this.ViewManager != null)
                        this.ViewManager.UpdateView(false);
                    };
                contentLayer.MouseWheel += new MouseWheelEventHandler(contentLayer_MouseWheel);
            }

            adornersLayer = GetTemplateChild(AdornersLayerName) as Canvas;

            hitTestLayer = GetTemplateChild(HitTestLayerName) as FrameworkElement;
            if (hitTestLayer != null)
            {
                hitTestLayer.MouseLeftButtonUp += new MouseButtonEventHandler(BaseGrid_MouseLeftButtonUp);
                hitTestLayer.MouseLeftButtonDown += new MouseButtonEventHandler(BaseGrid_MouseLeftButtonDown);
                hitTestLayer.MouseMove += new MouseEventHandler(BaseGrid_MouseMove);
                hitTestLayer.MouseLeave += new MouseEventHandler(BaseGrid_MouseLeave);
                hitTestLayer.MouseEnter += new MouseEventHandler(BaseGrid_MouseEnter);
            }

            cursorsLayer = GetTemplateChild(CursorsLayerName) as CursorLayer;
            if (cursorsLayer != null)
            {
                // The cursor layer receives the ViewManager reference that exists at this moment.
                // A ViewManager assigned later is not passed on to it.
                cursorsLayer.ViewManager = this.ViewManager;
                // CustomCursorsUsing may have been set before the template existed, when its
                // setter had no layer to update, so the value is synced here.
                if (cursorsLayer.CustomCursorsUsing != this.CustomCursorsUsing)
                    cursorsLayer.CustomCursorsUsing = CustomCursorsUsing;
            }
        }

        /// <summary>
        /// Zooms only while the current tool is a StandardTool that reports Ctrl as held; otherwise
        /// the wheel event is left unhandled. A positive delta zooms in and a zero or negative
        /// delta zooms out, both around the pointer position relative to the content layer.
        /// </summary>
        private void contentLayer_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if ((ViewManager.Tool as StandardTool) != null && (ViewManager.Tool as StandardTool).CtrlPressed)
            {
                var p = e.GetPosition((UIElement)sender);
                if (e.Delta > 0)
                {
                    ViewManager.ViewModel.ZoomIn(p, true);
                    e.Handled = true;
                }
                else
                {
                    ViewManager.ViewModel.ZoomOut(p, true);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// With custom cursors on, the system cursor is hidden on entry and the cursor layer moves
        /// to the pointer at once, so its drawn cursor appears without waiting for a mouse move.
        /// </summary>
        private void BaseGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            if (CustomCursorsUsing) this.Cursor = Cursors.None;
            if (cursorsLayer != null)
                try
                {
                    cursorsLayer.OnMouseMove(e.GetPosition(this));
                }
                catch (ArgumentException)
                {
                }
        }
        #endregion Перегрузки

        #region Методы
        /// <summary>
        /// Copies the view model's minimum, maximum, step sizes, position, viewport and enabled
        /// state into each scroll bar that exists. It reads ViewManager without a null check.
        /// </summary>
        private void UpdateScrolls()
        {
            if (vScroll != null)
            {
                vScroll.Minimum = 0;
                vScroll.Maximum = ViewManager.ViewModel.VScrollBarMaximum;
                vScroll.LargeChange = ViewManager.ViewModel.VScrollBarLarge;
                vScroll.SmallChange = ViewManager.ViewModel.VScrollBarSmall;
                vScroll.Value = ViewManager.ViewModel.VScrollBarPosition;
                vScroll.ViewportSize = ViewManager.ViewModel.VScrollBarViewPort;
                vScroll.IsEnabled = ViewManager.ViewModel.VScrollBarActive;
            }
            if (hScroll != null)
            {
                hScroll.Minimum = 0;
                hScroll.Maximum = ViewManager.ViewModel.HScrollBarMaximum;
                hScroll.LargeChange = ViewManager.ViewModel.HScrollBarLarge;
                hScroll.SmallChange = ViewManager.ViewModel.HScrollBarSmall;
                hScroll.Value = ViewManager.ViewModel.HScrollBarPosition;
                hScroll.ViewportSize = ViewManager.ViewModel.HScrollBarViewPort;
                hScroll.IsEnabled = ViewManager.ViewModel.HScrollBarActive;
            }
        }

        /// <summary>
        /// A Canvas does not clip its children by default, so the content layer gets a rectangle
        /// clip from (0,0) to its current actual size, and content placed outside that rectangle is
        /// hidden. The clip is rebuilt every time UpdateView runs.
        /// </summary>
        private void UpdateClip()
        {
            if (contentLayer != null)
            {
                contentLayer.Clip = new RectangleGeometry() { Rect = new Rect(0, 0, contentLayer.ActualWidth, contentLayer.ActualHeight) };
            }
        }

        /// <summary>
        /// Hides the system cursor again when custom cursors are on, then lets the active tool
        /// choose its cursor. Does nothing when no tool is set.
        /// </summary>
        private void UpdateCursors()
        {
            if (ViewManager.Tool != null)
            {
                if (CustomCursorsUsing) this.Cursor = Cursors.None;
                ViewManager.Tool.UpdateCursor();
            }
        }

        #endregion Методы

        #region Обработчики

        /// <summary>
        /// Scroll bar drags only flow into the view model. The scroll bars are refreshed from the
        /// model only through UpdateView.
        /// </summary>
        private void hScroll_Scroll(object sender, ScrollEventArgs e)
        {
            if (ViewManager != null)
                ViewManager.ViewModel.HScrollBarPosition = e.NewValue;
        }

        private void vScroll_Scroll(object sender, ScrollEventArgs e)
        {
            if (ViewManager != null)
                ViewManager.ViewModel.VScrollBarPosition = e.NewValue;
        }

        /// <summary>
        /// Forwards the release to the active tool, then releases the mouse capture taken on button
        /// down, so the hit-test layer stops receiving mouse input from outside its bounds.
        /// </summary>
        private void BaseGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (ViewManager != null)
            {
                ViewManager.Tool.MouseUp(e);

                var uiElement = sender as UIElement;
                if (uiElement != null)
                {
                    uiElement.ReleaseMouseCapture();
                }

            }
            if (cursorsLayer != null)
            {
                cursorsLayer.OnMouseUp();
            }
        }

        /// <summary>
        /// Before the tool sees the press, focus goes to the control registered as the
        /// IReportViewer service. The sender then captures the mouse so that move and button-up
        /// events keep arriving while a drag leaves the hit-test layer; BaseGrid_MouseLeftButtonUp
        /// releases the capture.
        /// </summary>
        private void BaseGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (ViewManager != null)
            {
                (ViewManager.GetService<IReportViewer>() as Control).Focus();
                ViewManager.Tool.MouseDown(e);

                var uiElement = sender as UIElement;
                if (uiElement != null) uiElement.CaptureMouse();
            }
            if (cursorsLayer != null)
            {
                cursorsLayer.OnMouseUp();
            }
        }

        /// <summary>
        /// Restores the arrow cursor when custom cursors are on, undoing the hiding done on mouse
        /// enter.
        /// </summary>
        private void BaseGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            if (cursorsLayer != null)
            {
                cursorsLayer.OnMouseLeave();
            }
            if (CustomCursorsUsing) this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Each move goes first to the active tool, then to the cursor layer with the position
        /// relative to this control.
        /// </summary>
        private void BaseGrid_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.ViewManager != null)
            {
                ViewManager.Tool.MouseMove(e);
            }
            if (cursorsLayer != null)
                try
                {
                    cursorsLayer.OnMouseMove(e.GetPosition(this));
                }
                catch (ArgumentException)
                {
                }
        }
        #endregion Обработчики

        #region Свойства
        public Canvas ContentLayer
        {
            get { return contentLayer; }
        }
        /// <summary>
        /// Defaults to true, so the system cursor is hidden over the hit-test layer unless a caller
        /// turns this off.
        /// </summary>
        private bool _customCursorsUsing = true;

        /// <summary>
        ///     Получает или задает параметр, который определяет использование визуальных эффектов для курсора
        /// </summary>
        public bool CustomCursorsUsing
        {
            get { return _customCursorsUsing; }
            // Keeps the cursor layer in step when it exists. If the template has not been applied
            // yet, OnApplyTemplate copies the stored value later.
            set 
            {
                if (cursorsLayer != null && cursorsLayer.CustomCursorsUsing != value)
                    cursorsLayer.CustomCursorsUsing = value;
                _customCursorsUsing = value; 
            }
        }

        /// <summary>
        ///     Получает размер содержимого презентера
        /// </summary>
        public Size ClientSize
        {
            // Falls back to 1 by 1 when the template has no content layer. Otherwise the result is
            // the layer's RenderSize, which is 0 by 0 before the first layout pass.
            get
            {
                Size size = new Size(1, 1);
                if (contentLayer != null)
                {
                    size = contentLayer.RenderSize;
                }
                return size;
            }
        }

        public Canvas AdornersLayer
        {
            get { return adornersLayer; }
        }

        /// <summary>
        ///     Получает или задает ссылку на ViewManager
        /// </summary>
        public ViewManager ViewManager { get; set; }
        #endregion Свойства

        /// <summary>
        ///     Обновление компонентов отображения
        /// </summary>
        public void UpdateView()
        {
            // Runs three refreshes in order: cursor, scroll bars, clip. UpdateCursors and
            // UpdateScrolls read ViewManager without a null check, so a ViewManager must be
            // assigned before this is called.
            UpdateCursors();
            UpdateScrolls();
            UpdateClip();
        }

    }
}
