namespace GarteTo.Reporting.Designer.Actions
{
#if WIN_TEST
    public
#else
    internal
#endif
        class ResetStyleToDefaultsAction : ReportAction
    {
        ReportDesigner designer;
        GarteTo.Reporting.Designer.Services.ResetService service;
        
        public ResetStyleToDefaultsAction(ReportDesigner designer, GarteTo.Reporting.Designer.Services.ResetService service)
        {
            this.designer = designer;
            this.service = service;
            this.Name = "ResetStyleToDefaults";
            this.ShowTextInToolBar = false;
            this.Shortcut = System.Windows.Forms.Shortcut.None;
            this.IsTypeSpecific = false;
            this.designer = designer;
            Localize();
        }

        public override bool IsLegalControl(DOM.ReportControl rc)
        {
            if (rc != null)
                return true;
            else
                return false;
        }

        public override void Action_Execute(object sender, System.EventArgs e)
        {
            this.service.ResetStyleApply(designer);
        }

        public override void Localize()
        {
            this.Text = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.DesignerForm", "UseStyleOnly", "Use Style Only");
            this.ToolTip = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.DesignerForm", "UseStyleOnly", "Use Style Only");
        }
    }
}
