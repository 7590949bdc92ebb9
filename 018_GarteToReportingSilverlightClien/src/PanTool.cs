/*
 * Pans the report by dragging. While the button is held, each mouse move shifts the view by the
 * distance moved since the previous event, and the cursor switches between two images for the
 * pressed and released states. When the button is not pressed, moves fall through to
 * StandardTool's hyperlink hover, and a release also runs StandardTool's hyperlink click at the
 * release point.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using GarteTo.Reporting.Silverlight.Client.Utils;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class PanTool : StandardTool
    {
        private bool mousePressed;
        private Point oldPosition;
        private bool remembered;

        public PanTool(ViewManager manager) 
            :base(manager)
        {
        }

		public override void UpdateCursor()
		{
			if (ViewManager != null)
			{
				CursorLayer cursorLayer = ViewManager.GetService<CursorLayer>();
				if (cursorLayer != null)
				{
					string path = "";
					if (mousePressed)
					{
						path = "/GarteTo.Reporting.Silverlight.Client;component/Resources/Images/PanningM32.png";
                    }
                    else
                    {
						path = "/GarteTo.Reporting.Silverlight.Client;component/Resources/Images/Panning32.png";
                    }
					cursorLayer.SetCursor(new BitmapImage(new Uri(path, UriKind.Relative)), 0.5, 0.5);
				}
			}
		}

        public override void MouseDown(MouseEventArgs args)
        {
            // Set before UpdateCursor so that the pressed image is chosen.
            mousePressed = true;
			UpdateCursor();
            oldPosition = args.GetPosition(ViewManager.View.ContentLayer);
        	base.MouseDown(args);
        }

        public override void MouseUp(MouseEventArgs args)
        {
            mousePressed = false;
			UpdateCursor();
            remembered = false;
        	base.MouseUp(args);
        }

        public override void MouseMove(MouseEventArgs args)
        {
            if (mousePressed)
            {
                if (!remembered)
                {
                    remembered = true;
                }
                // The pan offset is the current position against oldPosition as computed by
                // Substract; oldPosition is then moved up, so the next move pans only by the newly
                // covered distance.
                ViewManager.ViewModel.PanView(args.GetPosition(ViewManager.View.ContentLayer).Substract(oldPosition));
                oldPosition = args.GetPosition(ViewManager.View.ContentLayer);
            }
			else
				base.MouseMove(args);
        }
    }
}
