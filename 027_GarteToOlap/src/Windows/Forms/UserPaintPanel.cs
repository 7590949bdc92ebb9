using System;
using System.Windows.Forms;

namespace GarteTo.Olap.Windows.Forms
{
	/// <summary>
	/// Просто обычная панель, но всегда прорисовывает себя сама.
	/// </summary>
	internal class UserPaintPanel : Control
	{
        /// <summary>
        /// Every style is set before the first paint, so all drawing goes through OnPaint into a
        /// double buffer with no separate background erase.
        /// </summary>
        public UserPaintPanel()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.Selectable, false);
        }

        #region NonFocusable

        /// <summary>
        /// Всегда возвращает true, чтобы не выделялись только части панели
        /// </summary>
        /// <param name="charCode"></param>
        /// <returns></returns>
        protected override bool IsInputChar(char charCode)
        {
            // Claiming every character keeps keystrokes in this control instead of letting the
            // form treat them as mnemonics.
            return true;
        }

        /// <summary>
        /// Клавиши, которые считаются вводом
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            // Tab is excluded so focus can still move between controls; every other key is handled
            // here.
            return keyData != Keys.Tab && keyData != (Keys.Shift | Keys.Back | Keys.LButton);
        }

        protected override void OnClick(EventArgs e)
        {
            // The panel is not Selectable, so focus is taken explicitly on click to get keyboard
            // input.
            Focus();
            base.OnClick(e);
        }

        #endregion
    }
}
