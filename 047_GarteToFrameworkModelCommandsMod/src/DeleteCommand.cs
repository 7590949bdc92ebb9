using System.Collections;

namespace GarteTo.Framework.Model.CommandsModel
{
    /// <summary>
    /// Records that an item was taken out of a list from an index.
    /// </summary>
    [ExcludeDocumentation]
    public class DeleteCommand : Command
    {
        private object item;
        private IList list;
        private int index;

        public DeleteCommand(object item, IList list, int index)
        {
            this.item = item;
            this.list = list;
            this.index = index;
        }

        public override void Undo()
        {
            list.Insert(index, item);
        }

        public override void Redo()
        {
            list.Remove(item);
        }
    }
}
