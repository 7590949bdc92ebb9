/*
 * Hosts the document view as a templated control. OnApplyTemplate looks up its named parts (two
 * scroll bars, the content, adorner and hit-test layers, and a cursor layer) and wires handlers to
 * them. Mouse input on the hit-test layer goes first to the ViewManager's current Tool and then to
 * the cursor layer. Scroll bar moves write positions into ViewManager.ViewModel, and UpdateView
 * copies the view model's scroll values back into the bars, sets the cursor and clips the content.
 * Every template part is optional and null-checked, but ViewManager must be set before the
 * template is applied, because the cursor layer receives it only then.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
namespace GarteTo.Reporting.Silverlight.Client
{
    /// <summary>
    /// These attributes declare the parts a template should supply; a part that is missing or of
    /// another type is read back as null and its wiring is skipped.
    /// </summary>
    [TemplatePart(Name = VerticalScrollBarName, Type = typeof(ScrollBar))]
    [TemplatePart(Name = HorizontalScrollBarlName, Type = typeof(ScrollBar))]
    [TemplatePart(Name = ContentLayerName, Type = typeof(Canvas))]
    [TemplatePart(Name = AdornersLayerName, Type = typeof(Canvas))]
    [TemplatePart(Name = HitTestLayerName, Type = typeof(FrameworkElement))]
    [TemplatePart(Name = CursorsLayerName, Type = typeof(CursorLayer))]
    public class DocumentPresenter : Control
    {
        /// <summary>
        /// Each string must equal the x:Name of the matching element in the control template.
        /// </summary>
        private const string VerticalScrollBarName = "VerticalScrollBar";
        private const string HorizontalScrollBarlName = "HorizontalScrollBar";
        private const string ContentLayerName = "ContentLayer";
        private const string AdornersLayerName = "AdornersLayer";
        private const string HitTestLayerName = "HitTestLayer";
        private const string CursorsLayerName = "CursorsLayer"; 

        private ScrollBar vScroll;
        private ScrollBar hScroll;
        private Canvas contentLayer;
        private Canvas adornersLayer;
        private CursorLayer cursorsLayer;
        private FrameworkElement hitTestLayer;

        /// <summary>
        /// Handed to the cursor layer only when the template is applied; a later assignment through
        /// the ViewManager property changes only this field.
        /// </summary>
        private ViewManager viewManager;

        public DocumentPresenter()
        {
            DefaultStyleKey = typeof(DocumentPresenter);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Each lookup uses 'as', so a part of the wrong type is treated as absent rather than
            // throwing.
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
                // Recomputes the view whenever the content area resizes, but only once a
                // ViewManager is attached.
                contentLayer.SizeChanged += (sender, e) =>
                {
                    if (ViewManager != null)
                    {
                        ViewManager.UpdateView(false);
                    }
                };

                // Ctrl+wheel zooming is caught only over the content layer, not over the scroll
                // bars or other parts.
                contentLayer.MouseWheel += contentLayer_MouseWheel;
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
                // Copied once here; if ViewManager is assigned after the template is applied, the
                // cursor layer keeps the earlier value.
                cursorsLayer.ViewManager = ViewManager; 
            }
        }

        /// <summary>
        /// Zooms only while the current tool is a StandardTool reporting that Ctrl is held. A
        /// positive Delta zooms in, and zero or negative zooms out, both around the mouse position.
        /// Marking the event handled stops the wheel from reaching outer handlers; without Ctrl the
        /// event is left alone.
        /// </summary>
        private void contentLayer_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            var tool = ViewManager.Tool as StandardTool;
            if (tool!=null && tool.CtrlPressed)
            {
                // The position is taken relative to the sender, the content layer, so the zoom
                // anchor is in content-layer coordinates.
                Point mousePoint = e.GetPosition(sender as UIElement);
                if (e.Delta > 0)
                {
                    ViewManager.ViewModel.ZoomIn(mousePoint,true);
                    e.Handled = true;
                }
                else
                {
                    ViewManager.ViewModel.ZoomOut(mousePoint,true);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Reports the entry position relative to the presenter, as MouseMove does, so the cursor
        /// layer can place its cursor at once.
        /// </summary>
        private void BaseGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            if (cursorsLayer != null)
            {
                cursorsLayer.OnMoseMove( e.GetPosition(this)); 
            }
        }

        /// <summary>
        /// Copies the view model's scroll state into both bars, with Minimum fixed at 0. Maximum is
        /// set before Value, so the new position is checked against the new range rather than the
        /// old one.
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
        /// Clips drawing to the content layer's current size, so content scrolled or zoomed past
        /// its edges is not painted outside the layer.
        /// </summary>
        private void UpdateClip()
        {
            if (contentLayer != null)
            {
                this.contentLayer.Clip = new RectangleGeometry() { Rect = new Rect(0,0,contentLayer.ActualWidth, contentLayer.ActualHeight) };
            }
        }

        /// <summary>
        /// With no tool, nothing changes. DisabledTool shows the standard arrow; any other tool
        /// hides the system cursor and is asked to update its own cursor.
        /// </summary>
        private void UpdateCursors()
        {
            if (ViewManager.Tool == null)
            {
                return;
            }
            
            if (ViewManager.Tool is DisabledTool)
            {
                this.Cursor = Cursors.Arrow;
            }
            else
            {
                this.Cursor = Cursors.None;
                ViewManager.Tool.UpdateCursor();
            }
        }

        /// <summary>
        /// Fires only for user-driven scrolling; the new value becomes the view model's position,
        /// which UpdateView later copies back into the bar.
        /// </summary>
        void hScroll_Scroll(object sender, ScrollEventArgs e)
        {
            if (ViewManager != null)
            {
                ViewManager.ViewModel.HScrollBarPosition = e.NewValue;
            }
        }

        void vScroll_Scroll(object sender, ScrollEventArgs e)
        {
            if (ViewManager != null)
            {
                ViewManager.ViewModel.VScrollBarPosition = e.NewValue;
            }
        }

        /// <summary>
        /// Passes the release to the current tool and then releases the capture taken on mouse
        /// down. Because of that capture, a drag that ends outside the layer still delivers its
        /// release here.
        /// </summary>
        void BaseGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (ViewManager != null)
            {
                ViewManager.Tool.MouseUp(e);
                UIElement element = sender as UIElement;
                if (element != null)
                {
                    element.ReleaseMouseCapture();
                }
            }
            if (cursorsLayer != null)
            {
                cursorsLayer.OnMouseUp();
            }    
        }

        void BaseGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Focuses the viewer service's control before the tool sees the press. Capturing the
            // mouse afterwards keeps moves and the release coming to this layer even outside its
            // bounds.
            if (ViewManager != null)
            {
                ((ViewManager.GetService<IReportViewer>()) as Control).Focus();
                ViewManager.Tool.MouseDown(e);
                UIElement element = sender as UIElement;
                if (element != null)
                {
                    element.CaptureMouse();
                }
            }
            if (cursorsLayer != null)
            {
                cursorsLayer.OnMouseUp();
            }
        }

        /// <summary>
        /// Only the cursor layer is told about the leave; the tool gets no notification.
        /// </summary>
        void BaseGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            if (cursorsLayer != null)
            {
                cursorsLayer.OnMoseLeave(); 
            }
        }

        /// <summary>
        /// The tool sees every move first; the cursor layer then gets the position relative to the
        /// presenter rather than the sender.
        /// </summary>
        void BaseGrid_MouseMove(object sender, MouseEventArgs e)
        {
            if (ViewManager != null)
            {
                ViewManager.Tool.MouseMove(e);
            }
            if (cursorsLayer != null)
            {
                cursorsLayer.OnMoseMove(e.GetPosition(this)); 
            }
        }



        public Canvas ContentLayer
        {
            get
            {
                return contentLayer;
            }
        }

        /// <summary>
        /// A plain field assignment: setting this neither refreshes the view nor reaches the cursor
        /// layer once the template has been applied.
        /// </summary>
        public ViewManager ViewManager
        {
            get { return viewManager; }
            set 
            { 
                viewManager = value;
            }
        }

        /// <summary>
        /// Updates the cursor, then the scroll bars, then the clip. Call it after the view model
        /// changes so the bars and clip match; ViewManager must already be set, because
        /// UpdateCursors reads it directly.
        /// </summary>
        public void UpdateView()
        {
            UpdateCursors();
            UpdateScrolls();
            UpdateClip();
        }

        /// <summary>
        /// Falls back to 1 by 1 before the template supplies a content layer, so callers dividing
        /// by this size get no zero from a missing part. Once the layer exists, its RenderSize is
        /// returned as is, which may be 0 by 0 before layout.
        /// </summary>
        public Size ClientSize
        {
            get
            {
                var clientSize = new Size(1, 1);
                if (contentLayer != null)
                {
                    clientSize = contentLayer.RenderSize;
                }
                return clientSize;
            }
        }

        public Canvas AdornersLayer
        {
            get
            {
                return adornersLayer;
            }
        }
    }
}
