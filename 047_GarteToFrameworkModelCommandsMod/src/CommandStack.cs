using System.Collections.Generic;

namespace GarteTo.Framework.Model.CommandsModel
{
    /// <summary>
    /// The undo history: commands before <see cref="Position"/> can be undone, those after it
    /// redone.
    /// </summary>
    [ExcludeDocumentation]
    public class CommandStack
    {
        private List<Command> commands = new List<Command>();
        private int position;
        /// <summary>
        /// The position at the last Save; -1 once the commands that led to it are dropped.
        /// </summary>
        private int savedPosition;

        /// <summary>
        /// The number of commands done and not undone.
        /// </summary>
        public int Position
        {
            get { return position; }
        }

        /// <summary>
        /// True while the position differs from the one marked by <see cref="Save"/>.
        /// </summary>
        public bool IsModified
        {
            get { return position != savedPosition; }
        }

        /// <summary>
        /// Records a command that has been made; the commands undone before it can no longer be
        /// redone.
        /// </summary>
        public void Add(Command command)
        {
            if (position < commands.Count)
            {
                commands.RemoveRange(position, commands.Count - position);
                if (savedPosition > position)
                    savedPosition = -1;
            }
            commands.Add(command);
            position++;
        }

        public bool CanUndo()
        {
            return position > 0;
        }

        public bool CanRedo()
        {
            return position < commands.Count;
        }

        public void Undo()
        {
            if (!CanUndo())
                throw ModelExceptionBuilder.CanNotUndoCommand();
            position--;
            commands[position].Undo();
        }

        public void Redo()
        {
            if (!CanRedo())
                throw ModelExceptionBuilder.CanNotRedoCommand();
            commands[position].Redo();
            position++;
        }

        /// <summary>
        /// Marks the current position as the saved state.
        /// </summary>
        public void Save()
        {
            savedPosition = position;
        }

        /// <summary>
        /// Drops the whole history.
        /// </summary>
        public void Clear()
        {
            commands.Clear();
            position = 0;
            savedPosition = 0;
        }
    }
}
