/*
 * Pans the view when the user drags. A press records the pointer position, each move while pressed
 * pans the view model from the last recorded position, and a release ends the drag. The cursor
 * image switches between two pictures according to the pressed state, and moves outside a drag
 * pass through to StandardTool.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using GarteTo.Reporting.Silverlight.MsReporting.Client.Utils;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// Инструмент панорамирования.
    /// </summary>
    public class PanTool : StandardTool
    {
        private bool mousePressed;
        private Point oldPosition;
        private bool remembered;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="manager">Менеджер вида.</param>
        public PanTool(ViewManager manager)
            : base(manager)
        {
        }

	
		public override void UpdateCursor()
		{
			if (ViewManager != null)
			{
				var cursorLayer = ViewManager.GetService<CursorLayer>();
				string uriString = "";
				// mousePressed chooses the image, so MouseDown and MouseUp set it before they call
				// UpdateCursor.
				if (mousePressed)
				{
					uriString = "/GarteTo.Reporting.Silverlight.MsReporting.Client;component/Resources/Images/PanningM32.png";
				}
				else
				{
					uriString = "/GarteTo.Reporting.Silverlight.MsReporting.Client;component/Resources/Images/Panning32.png";
				}
				cursorLayer.SetCursor(new BitmapImage(new System.Uri(uriString, System.UriKind.Relative)), 0.5, 0.5);
			}
		}


        /// <summary>
        /// Реагирует на нажатие клавиши мыши.
        /// </summary>
        public override void MouseDown(MouseEventArgs args)
        {
            this.mousePressed = true;
			this.UpdateCursor();
            // Positions are taken relative to the content layer, the same space MouseMove uses, so
            // the two readings can be combined.
            this.oldPosition = args.GetPosition(this.ViewManager.View.ContentLayer);
            base.MouseDown(args);
        }

        /// <summary>
        /// Реагирует на отпускание клавиши мыши.
        /// </summary>
        public override void MouseUp(MouseEventArgs args)
        {
            this.mousePressed = false;
			this.UpdateCursor();
            this.remembered = false;
            base.MouseUp(args);
        }

        /// <summary>
        /// Реагирует на указание мыши.
        /// </summary>
        public override void MouseMove(MouseEventArgs args)
        {
            if (this.mousePressed)
            {
                if (!this.remembered)
                {
                    this.remembered = true;
                }

                // панорамируем page view
                this.ViewManager.ViewModel.PanView(args.GetPosition(this.ViewManager.View.ContentLayer).Substract(this.oldPosition));
                // Moving oldPosition forward after each pan makes the next move measure only from
                // this event, not from the press.
                this.oldPosition = args.GetPosition(this.ViewManager.View.ContentLayer);
            }
            else
            {
                // Outside a drag, moves go to StandardTool unchanged.
                base.MouseMove(args);
            }
        }
    }
}
