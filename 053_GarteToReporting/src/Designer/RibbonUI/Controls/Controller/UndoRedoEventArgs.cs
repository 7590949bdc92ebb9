using System;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls.Controller
{
    /// <summary>
    /// Аргументы события отмены и отката
    /// </summary>
    internal class UndoRedoEventArgs : EventArgs
    {
        /// <summary>
        /// Режим события: <c>true</c> - redo, <c>false</c> - undo
        /// </summary>
        private bool redo;
        /// <summary>
        /// Режим события: <c>true</c> - redo, <c>false</c> - undo
        /// </summary>
        public bool Redo
        {
            get { return redo; }
        }

        /// <summary>
        /// Включить или выключить кнопку, которая инициирует событие undo/redo
        /// </summary>
        private bool enableButton;
        /// <summary>
        /// Включить или выключить кнопку, которая инициирует событие undo/redo
        /// </summary>
        public bool EnableButton
        {
            get { return enableButton; }
        }


        /// <summary>
        /// The first argument chooses the mode (true is redo, false is undo); the second sets the
        /// button state. Both are fixed after construction.
        /// </summary>
        public UndoRedoEventArgs(bool redo, bool enable)
        {
            this.redo = redo;
            this.enableButton = enable;
        }
    }
}
