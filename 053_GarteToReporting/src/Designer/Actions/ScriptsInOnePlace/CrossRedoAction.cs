using System;
using System.Text;

namespace GarteTo.Reporting.Designer.Actions.ScriptsInOnePlace
{
#if WIN_TEST
    public
#else
    internal
#endif 
        class CrossRedoAction : ReportAction
    {
        Designer.RibbonUI.Controls.Controller.ScriptPanelsController _controller;

        public CrossRedoAction(Designer.RibbonUI.Controls.Controller.ScriptPanelsController controller)
        {
            AlwaysEnabled = true;
            _controller = controller;
            this.Name = "Redo";
            this.Localize();
            this.ShowTextInToolBar = true;
        }

        public override bool IsLegalControl(GarteTo.Reporting.DOM.ReportControl rc)
        {
            return true;
        }

        public override void Action_Execute(object sender, System.EventArgs e)
        {
            _controller.RedoEditing();
        }

        public override void Localize()
        {
            this.Text = Framework.Localization.Language.CurrentLanguage.GetString("Common.Dialogs", Name, "Redo");
            this.ToolTip = Framework.Localization.Language.CurrentLanguage.GetString("Common.Dialogs", Name, "Redo");
        }
    }
}
