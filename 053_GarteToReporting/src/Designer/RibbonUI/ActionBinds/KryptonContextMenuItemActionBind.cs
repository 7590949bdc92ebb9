using ComponentFactory.Krypton.Toolkit;
using GarteTo.Reporting.Windows.Forms;
using System;

namespace GarteTo.Reporting.Designer.RibbonUI.ActionBinds
{
    /// <summary>
    /// Binds an item of a ribbon menu to a designer action.
    /// </summary>
    internal class KryptonContextMenuItemActionBind : ActionBind
    {
        /// <summary>
        /// Bind and Unbind each make a new delegate, but removal matches on target and method, so
        /// Unbind takes off the handler that Bind added.
        /// </summary>
        public KryptonContextMenuItemActionBind(KryptonContextMenuItem item)
        {
            SetComponent(item);
        }

        private KryptonContextMenuItem Item
        {
            get
            {
                return Component as KryptonContextMenuItem;
            }
        }

        protected override void Bind()
        {
            Item.Click += new EventHandler(Command_Execute);
        }

        protected override void Unbind()
        {
            Item.Click -= new EventHandler(Command_Execute);
        }

        private void Command_Execute(object sender, EventArgs e)
        {
            // A bind that has no action yet ignores the click.
            if (Action != null)
            {
                Action.ExecuteAction();
            }
        }

        public override void Update()
        {
            if (Action != null)
            {
                var item = Item;
                // Ampersands are stripped, as on the other ribbon items.
                item.Text = Action.Text.Replace("&", "");
                item.Visible = Action.Visible;
                item.Checked = Action.Checked;
                // An action without an image leaves the item's previous image in place.
                if (Action.Image != null)
                {
                    item.Image = Action.Image;
                }
                item.Tag = Action.Tag;
            }
        }
    }
}
