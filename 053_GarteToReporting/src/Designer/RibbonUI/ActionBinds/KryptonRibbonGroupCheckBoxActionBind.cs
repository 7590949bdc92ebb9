using ComponentFactory.Krypton.Ribbon;
using GarteTo.Reporting.Windows.Forms;
using System;

namespace GarteTo.Reporting.Designer.RibbonUI.ActionBinds
{
    /// <summary>
    /// Binds a ribbon check box to a designer action that switches a setting: a click executes
    /// the action, and the box shows whether the setting is on.
    /// </summary>
    internal class KryptonRibbonGroupCheckBoxActionBind : ActionBind
    {
        public KryptonRibbonGroupCheckBoxActionBind(KryptonRibbonGroupCheckBox item)
        {
            SetComponent(item);
        }

        private KryptonRibbonGroupCheckBox Item
        {
            get
            {
                return Component as KryptonRibbonGroupCheckBox;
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
                // The action decides the state; a click it refused leaves the box as it was.
                Update();
            }
        }

        public override void Update()
        {
            if (Action != null)
            {
                var item = Item;
                item.Enabled = Action.Enabled;
                item.Checked = Action.Checked;
                if (Action.ToolTip.Length > 0)
                {
                    item.ToolTipBody = Action.ToolTip;
                }
            }
        }
    }
}
