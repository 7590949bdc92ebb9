/*
 * Abstract base for input tools: it keeps the ViewManager passed at construction and declares the
 * mouse, keyboard and wheel handlers each tool implements against it.
 */
using System.Windows.Input;
namespace GarteTo.Reporting.Silverlight.Client
{
    public abstract class Tool
    {
        private readonly ViewManager viewManager;

        #region Public Properties

        public ViewManager ViewManager
        {
            get
            {
                return viewManager;
            }
        }

        #endregion

        #region Public Methods

        public abstract void MouseDown(MouseEventArgs args);
        public abstract void MouseUp(MouseEventArgs args);
        public abstract void MouseMove(MouseEventArgs args);
        public abstract void KeyDown(KeyEventArgs args);
        public abstract void KeyUp(KeyEventArgs args);
        public abstract void MouseWheel(double delta);

        #endregion

        #region Ctor

		/// <summary>
		/// manager may be null, as DisabledTool passes; the field is readonly, so a tool stays
		/// bound to one manager.
		/// </summary>
		public Tool(ViewManager manager)
        {
            viewManager = manager;
        }

        #endregion

		#region Public Methods

		/// <summary>
		/// Does nothing by default; PanTool and DynamicZoomTool override it to set their cursor
		/// images.
		/// </summary>
		public virtual void UpdateCursor()
		{
		}

		#endregion
    }
}
