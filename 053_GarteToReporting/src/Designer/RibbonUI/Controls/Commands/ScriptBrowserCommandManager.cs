using System.Collections.Generic;
using GarteTo.Reporting.VelneNo.Editor.TextSource;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls.Commands
{
    /// <summary>
    /// Предназначен для обработки команд в редакторе скриптов.
    /// </summary>
    internal class ScriptBrowserCommandManager
    {
        private Stack<ITextSource> _textSourcesUndo;
        /// <summary>
        /// Состояния для отмены группы команд.
        /// </summary>
        public Stack<ITextSource> TextSourcesUndo
        {
            get { return _textSourcesUndo; }
            // The stacks can be replaced from outside. Callers should read them again rather than
            // keep a reference.
            set { _textSourcesUndo = value; }
        }

        private Stack<ITextSource> _textSourcesRedo;
        /// <summary>
        /// Состояния для возоврата группы команд.
        /// </summary>
        public Stack<ITextSource> TextSourcesRedo
        {
            get { return _textSourcesRedo; }
            set { _textSourcesRedo = value; }
        }

        private bool _redoFlag;
        /// <summary>
        /// Определет, какой режим - возврата или undo команд во время вызова
        /// команды <see cref="EnterValueCommand">EnterValueCommand</see>.
        /// </summary>
        public bool RedoFlag
        {
            get { return _redoFlag; }
            set { _redoFlag = value; }
        }

        /// <summary>
        /// Иницилиализирует новый экземпляр класса <see cref="ScriptBrowserCommandManager"/>.
        /// </summary>
        public ScriptBrowserCommandManager()
        {
            _textSourcesUndo = new Stack<ITextSource>();
            _textSourcesRedo = new Stack<ITextSource>();
        }

        /// <summary>
        /// Возвращает текстовый источник для отмены или возврата комант.
        /// </summary>
        public Stack<ITextSource> GetTextSources(bool redoFlag)
        {
            if (!redoFlag)
            {
                return TextSourcesUndo;
            }
            else
            {
                return TextSourcesRedo;
            }
        }

    }
}
