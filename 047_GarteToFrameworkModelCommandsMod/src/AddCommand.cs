using System.Collections;

namespace GarteTo.Framework.Model.CommandsModel
{
    /// <summary>
    /// Records that an item was put into a list at an index.
    /// </summary>
    [ExcludeDocumentation]
    public class AddCommand : Command
    {
        private object item;
        private IList list;
        private int index;

        public AddCommand(object item, IList list, int index)
        {
            this.item = item;
            this.list = list;
            this.index = index;
        }

        public override void Undo()
        {
            list.Remove(item);
        }

        public override void Redo()
        {
            list.Insert(index, item);
        }
    }
}
