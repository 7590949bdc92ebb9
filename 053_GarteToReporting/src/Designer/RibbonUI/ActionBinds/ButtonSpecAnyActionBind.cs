/*
 * Connects a Krypton ButtonSpecAny to an action. Clicking the spec runs the action, and Update
 * copies the action's text, enabled state, checked state, tooltip, visibility and tag onto the
 * spec. Bind attaches the click handler and Unbind detaches it.
 */
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Reporting.Windows.Forms;
using System;

namespace GarteTo.Reporting.Designer.RibbonUI.ActionBinds
{
    internal class ButtonSpecAnyActionBind : ActionBind
    {
        public ButtonSpecAnyActionBind(ButtonSpecAny item)
        {
            SetComponent(item);
        }

        private ButtonSpecAny Item
        {
            get
            {
                return Component as ButtonSpecAny;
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
            // A click with no action assigned does nothing.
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

                // Every ampersand is removed, so "&Save" is shown as "Save".
                item.Text = Action.Text.Replace("&", "");

                item.Enabled = Action.Enabled ? ButtonEnabled.True : ButtonEnabled.False;

                // A spec marked NotCheckButton stays non-checkable; only check buttons take the
                // action's checked state.
                if (item.Checked != ButtonCheckState.NotCheckButton)
                {
                    item.Checked = Action.Checked ? ButtonCheckState.Checked : ButtonCheckState.Unchecked;
                }

                item.ToolTipBody = Action.ToolTip;

                item.Visible = Action.Visible;

                item.Tag = Action.Tag;
            }
        }
    }
}
