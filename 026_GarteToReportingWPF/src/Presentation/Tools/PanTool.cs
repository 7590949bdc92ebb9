/*
 * Drag-to-pan tool. While the button is held, each move pans the view by the offset from the last
 * position, then stores the new position. The cursor image switches between a pressed and a
 * released variant. Down and up also run the StandardTool handlers, so a press and release without
 * movement still counts as a click, and moves without a pressed button fall through to hover
 * handling.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF.Managing;
using System.Windows.Controls;
using GarteTo.Reporting.WPF.Model;
using GarteTo.Reporting.WPF.Utils;

namespace GarteTo.Reporting.WPF.Presentation.Tools
{
	internal class PanTool : StandardTool
	{
		private bool mousePressed = false;
		private Point oldPosition;
		private bool remembered = false;

		public PanTool(ViewManager manager) : base(manager) 
		{
		}

		public override void UpdateCursor()
		{
			if (ViewManager != null)
			{
				var cursorLayer = ViewManager.GetService<CursorLayer>();
				// When no CursorLayer service is registered, the cursor is simply left unchanged.
				if (cursorLayer != null)
				{
					string uri = "";
					if (mousePressed)
						uri = "/GarteTo.Reporting.WPF;component/Resources/Images/PanningM32.png";
					else
						uri = "/GarteTo.Reporting.WPF;component/Resources/Images/Panning32.png";

					cursorLayer.SetCursor(new BitmapImage(new Uri(uri, UriKind.Relative)), 0.5, 0.5);
				}
			}
		}

		public override void MouseDown(MouseEventArgs args)
		{
			this.mousePressed = true;
			// The flag is set before UpdateCursor so the pressed image is chosen.
			this.UpdateCursor();
			this.oldPosition = args.GetPosition(ViewManager.View.ContentLayer);

            base.MouseDown(args);
		}

		public override void MouseUp(MouseEventArgs args)
		{
            this.mousePressed = false;
			this.UpdateCursor();
            this.remembered = false;

            base.MouseUp(args);
		}

		public override void MouseMove(MouseEventArgs args)
		{
            if (this.mousePressed)
            {
                if (!remembered)
                {
                    remembered = true;
                }
                // Example: old position (100,100) and new position (110,95) pan the view by
                // (10,-5).
                ViewManager.ViewModel.PanView(args.GetPosition(ViewManager.View.ContentLayer).Substract(this.oldPosition));
                // Saving the position after each pan makes every pan incremental instead of
                // cumulative from the press point.
                this.oldPosition = args.GetPosition(ViewManager.View.ContentLayer);
            }
            else
            {
                base.MouseMove(args);
            }
		}
	}
}
