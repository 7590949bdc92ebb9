/*
 * Hosts the scrolling report view: it finds scroll bars, content, adorner, hit-test and cursor
 * layers in its template and routes their events to a ViewManager. Mouse events on the hit-test
 * layer go to the ViewManager's current tool and to the cursor layer. Scroll bar drags write
 * positions into the view model, and a resize of the content layer asks the ViewManager to update.
 * UpdateView works in the other direction, refreshing the cursor, scroll bars and clip from the
 * view model. A missing template part is skipped rather than treated as an error.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace GarteTo.ReportingServices.Viewer.Client
{
	[TemplatePart(Name = VerticalScrollBarName, Type = typeof(ScrollBar))]
	[TemplatePart(Name = HorizontalScrollBarlName, Type = typeof(ScrollBar))]
	[TemplatePart(Name = ContentLayerName, Type = typeof(Canvas))]
	[TemplatePart(Name = AdornersLayerName, Type = typeof(Canvas))]
	[TemplatePart(Name = CursorsLayerName, Type = typeof(CursorLayer))]
	[TemplatePart(Name = HitTestLayerName, Type = typeof(FrameworkElement))]
	public class DocumentPresenter : Control
	{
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

		public DocumentPresenter()
		{
			this.DefaultStyleKey = typeof(DocumentPresenter);
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			vScroll = GetTemplateChild(VerticalScrollBarName) as ScrollBar;
			if (vScroll != null)
				vScroll.Scroll += new ScrollEventHandler(vScroll_Scroll);

			hScroll = GetTemplateChild(HorizontalScrollBarlName) as ScrollBar;
			if (hScroll != null)
				hScroll.Scroll += new ScrollEventHandler(hScroll_Scroll);

			contentLayer = GetTemplateChild(ContentLayerName) as Canvas;
			if (contentLayer != null)
			{
				// The handler passes false to UpdateView and does nothing while no ViewManager is
				// set.
				contentLayer.SizeChanged += (d, e) => { if (ViewManager != null) ViewManager.UpdateView(false); };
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
				// The layer receives the ViewManager set at this moment, along with the cursor
				// flag that may have been stored before the template existed.
				cursorsLayer.ViewManager = ViewManager;
				cursorsLayer.CustomCursorsUsing = customCursorsUsing;
			}

		}

		private void BaseGrid_MouseEnter(object sender, MouseEventArgs e)
		{
			if (cursorsLayer != null)
				cursorsLayer.OnMouseMove(e.GetPosition(this));

			// Hiding the system cursor lets the cursor layer's image show in its place while the
			// pointer is over the view; MouseLeave restores the arrow.
			Cursor = Cursors.None;
		}


		private void UpdateScrolls()
		{
			if (vScroll != null)
			{
				vScroll.Minimum = 0;
				// Range, steps, position, viewport and enabled state all come straight from the
				// view model, and the minimum is always zero.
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
				// The horizontal bar's viewport size comes from HScrollBarViewPort.
				hScroll.ViewportSize = ViewManager.ViewModel.HScrollBarViewPort;
				hScroll.IsEnabled = ViewManager.ViewModel.HScrollBarActive;
			}
		}

		private void UpdateClip()
		{
			if (contentLayer != null)
				contentLayer.Clip = new RectangleGeometry {Rect = new Rect{X = 0, Y = 0, Width = contentLayer.ActualWidth, Height = contentLayer.ActualHeight}};
		}

		private void UpdateCursors()
		{
			if (ViewManager.Tool != null)
			{
				this.Cursor = Cursors.None;
				ViewManager.Tool.UpdateCursor();
			}
		}

		public Canvas ContentLayer
		{
			get
			{
				return contentLayer;
			}
		}

		#region Минипрокрутка

		private void hScroll_Scroll(object sender, ScrollEventArgs e)
		{
			// NewValue goes to the view model; the next UpdateView sets the bar's Value from the
			// model again.
			if (ViewManager != null)
				ViewManager.ViewModel.HScrollBarPosition = e.NewValue;
		}

		private void vScroll_Scroll(object sender, ScrollEventArgs e)
		{
			if (ViewManager != null)
				ViewManager.ViewModel.VScrollBarPosition = e.NewValue;
		}
		#endregion
		#region Обработка событий мыши

		private void BaseGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (ViewManager != null)
			{
				if (ViewManager.Tool != null)
					ViewManager.Tool.MouseUp(e);
				// The capture taken on button down is released here, after the tool has handled
				// the release.
				UIElement ue = sender as UIElement;
				if (ue != null)
					ue.ReleaseMouseCapture();
			}

			if (cursorsLayer != null)
				cursorsLayer.OnMouseUp();
		}

		private void BaseGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (ViewManager != null)
			{
				// Each press moves keyboard focus to the control registered as the IReportViewer
				// service before the tool sees the press.
				var viewer = ViewManager.GetService<IReportViewer>() as Control;
				viewer.Focus();

				if (ViewManager.Tool != null)
					ViewManager.Tool.MouseDown(e);
				UIElement ue = sender as UIElement;
				// Capturing the mouse keeps move and up events coming to the hit-test layer while
				// the button is held, even when the pointer is outside its bounds.
				if (ue != null)
					ue.CaptureMouse();
			}

			if (cursorsLayer != null)
				cursorsLayer.OnMouseUp();
		}

		private void BaseGrid_MouseLeave(object sender, MouseEventArgs e)
		{
			if (cursorsLayer != null)
				cursorsLayer.OnMouseLeave();

			Cursor = Cursors.Arrow;
		}

		private void BaseGrid_MouseMove(object sender, MouseEventArgs e)
		{
			// Every move goes to the tool, whether or not a button is held, and then to the cursor
			// layer in this control's coordinates.
			if (ViewManager != null && ViewManager.Tool != null)
				ViewManager.Tool.MouseMove(e);

			if (cursorsLayer != null)
				cursorsLayer.OnMouseMove(e.GetPosition(this));

		}


		#endregion

		public ViewManager ViewManager { get; set; }

		private bool customCursorsUsing = true;

		/// <summary>
		/// Whether the cursor layer draws the tools' cursors; kept until the layer exists.
		/// </summary>
		public bool CustomCursorsUsing
		{
			get { return customCursorsUsing; }
			set
			{
				customCursorsUsing = value;
				if (cursorsLayer != null)
					cursorsLayer.CustomCursorsUsing = value;
			}
		}

		public Size ClientSize
		{
			get
			{
				// Until the template supplies a content layer, the size is 1 by 1 rather than
				// zero.
				Size retVal = new Size(1, 1);
				if (contentLayer != null)
					retVal = contentLayer.RenderSize;
				return retVal;
			}
		}

		public Canvas AdornersLayer
		{
			get
			{
				return adornersLayer;
			}
		}

		public void UpdateView()
		{
			// The cursor is updated first, then the scroll bars from the view model, then the clip
			// sized to the current layer.
			UpdateCursors();
			UpdateScrolls();
			UpdateClip();
		}

	}
}
