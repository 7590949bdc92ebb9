using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;
using GarteTo.ReportingServices.Viewer.Client.Utils;

#if WINFORMS
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing.Imaging;
using System.Drawing.Imaging;
#elif SILVERLIGHT
#else
#endif

namespace GarteTo.ReportingServices.Viewer.Client
{
	/// <summary>
	/// Инструмент, позволяющий перетаскивать страницу отчета.
	/// </summary>
	public class PanTool : StandardTool
	{
		public PanTool(ViewManager manager)
			: base(manager)
		{
		}
        
		public override void UpdateCursor()
        {
            UpdateCursorLayer();
        }

		protected override string GetIconResourceName()
		{
			return mousePressed ? "/GarteTo.ReportingServices.Viewer.ClientSL3;component/Resources/Images/PanningM32.png" : "/GarteTo.ReportingServices.Viewer.ClientSL3;component/Resources/Images/Panning32.png";
		}

		protected override Cursor GetSystemCursor()
		{
			return Cursors.Hand;
		}

		protected override bool HasSystemCursor()
		{
			return true;
		}

		public override void MouseDown(MouseEventArgs args)
		{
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
				    remembered = true;
                ViewManager.ViewModel.PanView(args.GetPosition
                    (ViewManager.View.ContentLayer).Substract(oldPosition));
                oldPosition = args.GetPosition(ViewManager.View.ContentLayer);
            }
			else
				base.MouseMove(args);
		}

		private bool mousePressed;
        private Point oldPosition;
		private bool remembered;
	}
}
