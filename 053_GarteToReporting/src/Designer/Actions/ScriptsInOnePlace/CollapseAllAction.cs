using System;
using System.Text;

namespace GarteTo.Reporting.Designer.Actions.ScriptsInOnePlace
{
#if WIN_TEST
    public
#else
    internal
#endif 
        class CollapseAllAction  : ReportAction
    {
        Designer.RibbonUI.Controls.ScriptPanels _scriptPanels;

        public CollapseAllAction(Designer.RibbonUI.Controls.ScriptPanels scriptPanels)
        {
            AlwaysEnabled = true;
            _scriptPanels = scriptPanels;
            this.Name = "CollapseAll";
            this.Localize();
            this.ShowTextInToolBar = true;
        }

        public override bool IsLegalControl(GarteTo.Reporting.DOM.ReportControl rc)
        {            
            return true;
        }

        public override void Action_Execute(object sender, System.EventArgs e)
        {
            _scriptPanels.Collapse();
        }

        public override void Localize()
        {
            this.Text = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.Actions.ScriptsInOnePlace", Name + "Text", "Collapse All");
            this.ToolTip = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.Actions.ScriptsInOnePlace", Name + "ToolTip", "Collapse All");
        }
    }
}
