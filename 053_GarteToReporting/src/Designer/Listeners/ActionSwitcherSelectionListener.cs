/*
 * Keeps the Enabled flag of each action in step with the designer's current selection. The
 * constructor registers this object with the selection. UpdateElements then recomputes every
 * action in the supplied dictionary from IsLegalAction and a group rule. After that, it sets
 * ResetStyleToDefaults from whether any of five style properties can be reset.
 */
using System;
using System.Collections.Generic;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Designer.Actions;
using GarteTo.Framework.Drawing;
using System.Drawing;

namespace GarteTo.Reporting.Designer.Listeners
{
    /// <summary>
    /// Updates actions' states based on report objects selection
    /// </summary>
    internal class ActionSwitcherSelectionListener : IListener
	{
		private ReportDesigner designer;
        private Dictionary<string,ReportAction> Actions;

        /// <summary>
        /// Constructs new instance of class with specified parameters
        /// </summary>
        /// <param name="designer">report designer which's to switch actions</param>
        /// <param name="actions">actions themselves</param>
        public ActionSwitcherSelectionListener(ReportDesigner designer, Dictionary<string, ReportAction> actions)
        {
            this.Actions = actions;
            designer.Selection.Attach(this);
            this.designer = designer;
        }

        /// <summary>
        /// An empty selection enables only AlwaysEnabled actions. Otherwise every selected control
        /// must be legal for the action. A type-specific action also needs all controls to share
        /// one runtime type, so two controls of the same class pass while two different classes
        /// fail.
        /// </summary>
        private bool IsLegalAction(ReportAction action, ReportControlCollection rcCollection)
        {
            if (rcCollection.Count == 0)
                return action.AlwaysEnabled;

            foreach (ReportControl rc in rcCollection)
            {
                if (!action.IsLegalControl(rc))
                    return false;
            }
            if (action.IsTypeSpecific && rcCollection.Count > 0)
            {
                Type t = rcCollection[0].GetType();
                for (int i = 1; i < rcCollection.Count; i++)
                    if (rcCollection[i].GetType() != t)
                        return false;
            }
            return true;
        }

        /// <summary>
        /// Updates all subscribed actions' state to be enabled or disabled
        /// </summary>
        public void UpdateElements()
        {
            // Group actions also need more than one selected control. With a single legal control
            // a group action is disabled, while a non-group action is enabled.
            foreach (string key in Actions.Keys)
                Actions[key].Enabled = IsLegalAction(Actions[key], designer.Selection.Selection) && ((Actions[key].IsGroupAction && designer.Selection.Selection.Count > 1) || !Actions[key].IsGroupAction);

            // This is assigned after the loop, so it overrides whatever the loop set. The
            // dictionary indexer throws if the key "ResetStyleToDefaults" is absent.
            Actions["ResetStyleToDefaults"].Enabled =
                designer.CanResetSelectionProperty("Font", typeof(FontDescriptor)) ||
                designer.CanResetSelectionProperty("Fill", typeof(GarteTo.Framework.Drawing.Fill)) ||
                designer.CanResetSelectionProperty("TextFill", typeof(GarteTo.Framework.Drawing.Fill)) ||
                designer.CanResetSelectionProperty("Border", typeof(GarteTo.Framework.Drawing.Border)) ||
                designer.CanResetSelectionProperty("TextAlign", typeof(ContentAlignment));
        }

    }
}
