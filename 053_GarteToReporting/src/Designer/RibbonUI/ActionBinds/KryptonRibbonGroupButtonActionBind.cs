using ComponentFactory.Krypton.Ribbon;
using GarteTo.Reporting.Windows.Forms;
using System;

namespace GarteTo.Reporting.Designer.RibbonUI.ActionBinds
{
    /// <summary>
    /// Binds a ribbon button (or a cluster button) to a designer action: a click executes the
    /// action, and the button shows the action's state.
    /// </summary>
    internal class KryptonRibbonGroupButtonActionBind : ActionBind
    {
        public KryptonRibbonGroupButtonActionBind(KryptonRibbonGroupButton item)
        {
            SetComponent(item);
        }

        private KryptonRibbonGroupButton Item
        {
            get
            {
                return Component as KryptonRibbonGroupButton;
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
            if (Action != null)
            {
                Action.ExecuteAction();
            }
        }

        /// <summary>
        /// The button's text and visibility come from the form; the action gives its state, its
        /// tool tip, and the text of a button made without one.
        /// </summary>
        public override void Update()
        {
            if (Action != null)
            {
                var item = Item;
                item.Enabled = Action.Enabled;
                if (item.TextLine1.Length == 0)
                {
                    item.TextLine1 = Action.Text.Replace("&", "");
                }
                // A check button shows the action's checked state, so a mode button stays down
                // while its mode is on.
                if (item.ButtonType == GroupButtonType.Check)
                {
                    item.Checked = Action.Checked;
                }
                if (Action.ToolTip.Length > 0)
                {
                    item.ToolTipBody = Action.ToolTip;
                }
                item.Tag = Action.Tag;
            }
        }
    }
}
