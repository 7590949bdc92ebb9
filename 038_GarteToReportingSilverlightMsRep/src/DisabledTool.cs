using System.Windows;
using System.Windows.Input;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// Инструмент, который не реагирует на действия мыши и клавиатуры.
    /// </summary>
    public sealed class DisabledTool : Tool
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public DisabledTool()
            : base(null)
        {
        }

		/// <summary>
		/// Реагирует на отпускание клавиши мыши.
		/// </summary>
		public override void MouseUp(MouseEventArgs args)
		{
		}

		/// <summary>
		/// Реагирует на нажатие клавиши клавиатуры.
		/// </summary>
		public override void KeyDown(KeyEventArgs args)
		{
		}

		/// <summary>
		/// Реагирует на отпускание клавиши клавиатуры.
		/// </summary>
		public override void KeyUp(KeyEventArgs args)
		{
		}

		/// <summary>
		/// Реагирует на нажатие клавиши мыши.
		/// </summary>
		public override void MouseDown(MouseEventArgs args)
		{
		}

		/// <summary>
		/// Реагирует на указание мыши.
		/// </summary>
		public override void MouseMove(MouseEventArgs args)
		{
		}

		/// <summary>
		/// Реагирует на вращение колёсика мыши.
		/// </summary>
		public override void MouseWheel(double delta)
		{
		}

	}
}
