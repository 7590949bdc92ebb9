namespace GarteTo.Reporting.Designer.Actions
{
#if WIN_TEST
    public
#else
    internal
#endif
        class InsertIntoNewPageAction : ReportAction
    {
        ReportDesigner designer;
        GarteTo.Reporting.Designer.Services.InsertElementsService service;

        public InsertIntoNewPageAction(ReportDesigner designer, GarteTo.Reporting.Designer.Services.InsertElementsService service)
        {         
            this.service = service;
            this.designer = designer;
            this.Name = "InsertIntoNewPage";
        }

        public override bool IsLegalControl(GarteTo.Reporting.DOM.ReportControl rc)
        {
            return true;
        }

        public override void Action_Execute(object sender, System.EventArgs e)
        {
            this.service.InsertElementsIntoNewPage(designer);
        }

        public override void Localize()
        {
        }
    }
}
