using System.Collections.Generic;

namespace GarteTo.Framework.Model.CommandsModel
{
    /// <summary>
    /// A group of commands undone and redone as one.
    /// </summary>
    [ExcludeDocumentation]
    public class CompositeCommand : Command
    {
        private List<Command> commands = new List<Command>();

        /// <summary>
        /// The commands of the group in the order they were made.
        /// </summary>
        public List<Command> Commands
        {
            get { return commands; }
        }

        /// <summary>
        /// Undoes the commands from the last to the first, so each one finds the state it left.
        /// </summary>
        public override void Undo()
        {
            for (int i = commands.Count - 1; i >= 0; i--)
                commands[i].Undo();
        }

        public override void Redo()
        {
            foreach (Command command in commands)
                command.Redo();
        }
    }
}
