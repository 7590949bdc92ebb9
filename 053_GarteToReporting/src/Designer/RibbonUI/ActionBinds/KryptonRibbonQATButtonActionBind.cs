/*
 * Connects a ribbon quick access toolbar button to an action, in the same way as the ButtonSpecAny
 * binding. Clicking the button runs the action, and Update copies the action's text, enabled
 * state, shortcut, tooltip and tag onto the button.
 */
using ComponentFactory.Krypton.Ribbon;
using GarteTo.Reporting.Windows.Forms;
using System;

namespace GarteTo.Reporting.Designer.RibbonUI.ActionBinds
{
    internal class KryptonRibbonQATButtonActionBind : ActionBind
    {
        public KryptonRibbonQATButtonActionBind(KryptonRibbonQATButton item)
        {
            SetComponent(item);
        }

        private KryptonRibbonQATButton Item
        {
            get
            {
                return Component as KryptonRibbonQATButton;
            }
        }

        protected override void Bind()
        {
            Item.Click += new EventHandler(Command_Execute);
        }

        protected override void Unbind()
        {
            // A fresh delegate still removes the handler added in Bind, because delegates compare
            // equal by target and method.
            Item.Click -= new EventHandler(Command_Execute);
        }

        private void Command_Execute(object sender, EventArgs e)
        {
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

                item.Text = Action.Text.Replace("&", "");

                // Enabled is assigned only when it differs, so the setter runs only on a real
                // change.
                if (item.Enabled != Action.Enabled)
                {
                    item.Enabled = Action.Enabled;
                }

                // The key combination comes from an indexer on a new ShortcutKeys object, keyed by
                // the action's Shortcut.
                item.ShortcutKeys = new ShortcutKeys()[Action.Shortcut];

                item.ToolTipBody = Action.ToolTip;

                item.Tag = Action.Tag;

                item.ToolTipBody = Action.ToolTip;
            }
        }
    }
}
