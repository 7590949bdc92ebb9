/*
 * Hosts the report view by binding named parts of its template: two scrollbars, a content canvas,
 * an adorner canvas, a hit-test surface and a cursor layer. Mouse input on the hit-test surface
 * goes to the current tool of the ViewManager and to the cursor layer. Ctrl plus the wheel on the
 * content canvas zooms through the view model. Scrollbar drags write positions back to the view
 * model. In the other direction, UpdateView copies the view model's scroll metrics into the bars,
 * refreshes the cursor and re-clips the content. The ViewManager must be assigned before the
 * template is applied, or the cursor layer never receives it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF.Managing;
using GarteTo.Reporting.WPF.Model;
using GarteTo.Reporting.WPF.Presentation.Tools;
using System;
using System.Windows.Input;
using GarteTo.Reporting.WPF.Utils;

namespace GarteTo.Reporting.WPF.Presentation
{
	[TemplatePart(Name = VerticalScrollBarName, Type = typeof(ScrollBar))]
	[TemplatePart(Name = HorizontalScrollBarlName, Type = typeof(ScrollBar))]
	[TemplatePart(Name = ContentLayerName, Type = typeof(Canvas))]
	[TemplatePart(Name = AdornersLayerName, Type = typeof(Canvas))]
	[TemplatePart(Name = HitTestLayerName, Type = typeof(FrameworkElement))]
	[TemplatePart(Name = CursorsLayerName, Type = typeof(CursorLayer))]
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

		private ViewManager viewManager;
		
		public DocumentPresenter()
		{
			DefaultStyleKey = typeof(DocumentPresenter);
		}

		/// <summary>
		/// Every part is optional. Handlers are attached only to parts that the template actually
		/// provides, so a trimmed template still loads.
		/// </summary>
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
				// A resize of the content canvas re-runs the view layout through the manager,
				// which may call back into UpdateView.
				contentLayer.SizeChanged += (s, e) => { if (ViewManager != null) ViewManager.UpdateView(false); };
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
				cursorsLayer.ViewManager = ViewManager;
		}

        /// <summary>
        /// Zooms only while the standard tool reports Ctrl held. A positive delta zooms in around
        /// the pointer, and any other delta zooms out. Marking the event handled keeps the wheel
        /// from also scrolling.
        /// </summary>
        void contentLayer_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            var tool = ViewManager.Tool as StandardTool;
            if ((tool != null) && tool.CtrlPressed)
            {
                var tequiristMousePosition = e.GetPosition((Canvas)sender);
                if (e.Delta > 0)
                {
                    ViewManager.ViewModel.ZoomIn(tequiristMousePosition,true);
                    e.Handled = true;
                }
                else
                {
                    ViewManager.ViewModel.ZoomOut(tequiristMousePosition, true);
                    e.Handled = true;
                }
            }               
        }
		void BaseGrid_MouseEnter(object sender, MouseEventArgs e)
		{
			if (cursorsLayer != null)
				cursorsLayer.OnMoseMove(e.GetPosition(this));
		}

		/// <summary>
		/// The minimum is pinned to 0. Every other metric comes from the view model, and the value
		/// is set after the range so it falls within the new maximum.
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

		private void UpdateClip()
		{
			if (contentLayer != null)
				contentLayer.Clip = new RectangleGeometry { Rect = new Rect(0D, 0D, contentLayer.ActualWidth, contentLayer.ActualHeight) };
		}

		private void UpdateCursors()
		{
			if (ViewManager.Tool == null)
				return;

			// The disabled tool shows the normal arrow. Every other tool hides the system cursor
			// and draws its own through UpdateCursor.
			if (ViewManager.Tool is DisabledTool)
				Cursor = Cursors.Arrow;
			else
			{
				Cursor = Cursors.None;
				ViewManager.Tool.UpdateCursor();
			}
		}

		private void hScroll_Scroll(object sender, ScrollEventArgs e)
		{
			if(ViewManager != null)
				ViewManager.ViewModel.HScrollBarPosition = e.NewValue;
		}

		private void vScroll_Scroll(object sender, ScrollEventArgs e)
		{
			if (ViewManager != null)
				ViewManager.ViewModel.VScrollBarPosition = e.NewValue;
		}

		private void BaseGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (ViewManager != null)
			{
				ViewManager.Tool.MouseUp(e);
				var me = sender as UIElement;
				if (me != null)
					me.ReleaseMouseCapture();
			}
			if (cursorsLayer != null)
				cursorsLayer.OnMouseUp();
		}

		private void BaseGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (ViewManager != null)
			{
				((ViewManager.GetService<IReportViewer>() as Control)).Focus();
				ViewManager.Tool.MouseDown(e);
				var me = sender as UIElement;
				if (me != null)
					me.CaptureMouse();
			}
			if (cursorsLayer != null)
				cursorsLayer.OnMouseUp();
		}

		private void BaseGrid_MouseLeave(object sender, MouseEventArgs e)
		{
			if (cursorsLayer != null)
				cursorsLayer.OnMoseLeave();
		}

		private void BaseGrid_MouseMove(object sender, MouseEventArgs e)
		{
			if (ViewManager != null)
				ViewManager.Tool.MouseMove(e);
			if (cursorsLayer != null)
				cursorsLayer.OnMoseMove(e.GetPosition(this));
		}

		public Canvas ContentLayer
		{
			get { return contentLayer; }
		}

		internal ViewManager ViewManager
		{
			get { return viewManager; }
			set { viewManager = value; }
		}

		public void UpdateView()
		{
			UpdateCursors();
			UpdateScrolls();
			UpdateClip();
		}

		public Size ClientSize
		{
			get
			{
				// Falls back to 1 by 1 until the template supplies a content layer.
				Size result = new Size(1,1);
				if (contentLayer != null)
					result = contentLayer.RenderSize;
				return result;
			}
		}

		public Canvas AdornersLayer
		{
			get { return adornersLayer; }
		}
	}

}
