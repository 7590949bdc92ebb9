namespace GarteTo.Reporting.Designer.Actions
{
#if WIN_TEST
    public
#else
    internal
#endif
        class ReportControlEditAction : ReportAction
    {
        ReportDesigner designer;

        public ReportControlEditAction(ReportDesigner designer)
        {
            this.designer = designer;
            this.Name = "ReportControlEdit";
        }

        public override bool IsLegalControl(GarteTo.Reporting.DOM.ReportControl rc)
        {
            if (designer.ActionByItem["EditTextBox"].Enabled)
            {
                return true;
            }
            if (designer.ActionByItem["EditAdvancedText"].Enabled)
            {
                return true;
            }
            if (designer.ActionByItem["EditPicture"].Enabled)
            {
                return true;
            }
            if (designer.ActionByItem["EditBarcode"].Enabled)
            {
                return true;
            }
            if (designer.ActionByItem["EditRichText"].Enabled)
            {
                return true;
            }
            if (designer.ActionByItem["EditChart"].Enabled)
            {
                return true;
            }
            if (designer.ActionByItem["EditPivotTable"].Enabled)
            {
                return true;
            }
            if (designer.ActionByItem["EditInstrument"].Enabled)
            {
                return true;
            }

            return false;
        }

        public override void Action_Execute(object sender, System.EventArgs e)
        {
            if (designer.ActionByItem["EditTextBox"].Enabled)
            {
                designer.ActionByItem["EditTextBox"].ExecuteAction();
                return;
            }
            if (designer.ActionByItem["EditAdvancedText"].Enabled)
            {
                designer.ActionByItem["EditAdvancedText"].ExecuteAction();
                return;
            }
            if (designer.ActionByItem["EditPicture"].Enabled)
            {
                designer.ActionByItem["EditPicture"].ExecuteAction();
                return;
            }
            if (designer.ActionByItem["EditBarcode"].Enabled)
            {
                designer.ActionByItem["EditBarcode"].ExecuteAction();
                return;
            }
            if (designer.ActionByItem["EditRichText"].Enabled)
            {
                designer.ActionByItem["EditRichText"].ExecuteAction();
                return;
            }
            if (designer.ActionByItem["EditChart"].Enabled)
            {
                designer.ActionByItem["EditChart"].ExecuteAction();
                return;
            }
            if (designer.ActionByItem["EditPivotTable"].Enabled)
            {
                designer.ActionByItem["EditPivotTable"].ExecuteAction();
                return;
            }
            if (designer.ActionByItem["EditInstrument"].Enabled)
            {
                designer.ActionByItem["EditInstrument"].ExecuteAction();
                return;
            }
        }

        public override void Localize()
        {
            this.Text = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditText", "Edit");
            this.ToolTip = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditToolTip", "Edit");
        }

    }
}
