/*
 * Base for the viewer's input modes. Each subclass is bound to a ViewManager at construction and
 * must handle mouse press, release, move, keys and the wheel; UpdateCursor does nothing unless a
 * subclass overrides it.
 */
using System.Windows.Input;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
	public abstract class Tool
	{
		#region Поля

		/// <summary>
		/// Set only by the constructor and exposed read-only, so a tool stays bound to one manager.
		/// </summary>
		private readonly ViewManager viewManager;

		#endregion

		#region Методы

		public abstract void MouseDown(MouseEventArgs args);
		public abstract void MouseUp(MouseEventArgs args);
		public abstract void MouseMove(MouseEventArgs args);
		public abstract void KeyDown(KeyEventArgs args);
		public abstract void KeyUp(KeyEventArgs args);
		public abstract void MouseWheel(double delta);

		#endregion

		#region Конструкторы

		protected Tool(ViewManager manager)
		{
			viewManager = manager;
		}

		#endregion

		#region Свойства

		public ViewManager ViewManager
		{
			get { return viewManager; }
		}

		#endregion

		#region Методы

        /// <summary>
        /// Обновить состояние курсора
        /// </summary>
        public virtual void UpdateCursor()
        {
        }
        #endregion
    }
}
