namespace GarteTo.Framework.Model.CommandsModel
{
    /// <summary>
    /// An undoable change: it is recorded after the change is made, so Undo goes back to the old
    /// state and Redo makes the change again.
    /// </summary>
    [ExcludeDocumentation]
    public abstract class Command
    {
        /// <summary>
        /// Returns the changed state to what it was before the command.
        /// </summary>
        public abstract void Undo();

        /// <summary>
        /// Makes the change of the command again.
        /// </summary>
        public abstract void Redo();
    }
}
