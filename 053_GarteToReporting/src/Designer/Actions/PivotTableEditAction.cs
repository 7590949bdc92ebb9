namespace GarteTo.Reporting.Designer.Actions
{
#if WIN_TEST
    public
#else
    internal
#endif
        class PivotTableEditAction : ShowDialogAction
    {
        public PivotTableEditAction(ReportDesigner designer, GarteTo.Reporting.Designer.Services.DialogService dialogService, GarteTo.Reporting.Designer.Services.PropertyAssignerService assignService)
        {
            this.allowedTypes = new System.Type[] { typeof(GarteTo.Reporting.DOM.Olap.PivotTable) };
            this.dialogService = dialogService;
            assignerService = assignService;
            this.designer = designer;

            this.Name = "EditPivotTable";
            newValueMethod = new ReportDesigner.GetNewValueMethod(NewValueMethod);
            oldValueMethod = new ReportDesigner.GetOldValueMethod(OldValueMethod);
            dialogPropertyName = "DataCubeSettings";
            controlPropertyName = "Layout";
            dialogPropertyType = typeof(string);
            controlPropertyType = typeof(GarteTo.Reporting.Data.Olap.DataCubeLayout);
            this.Text = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditPivotTableText", "Edit");
            this.ToolTip = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditPivotTableToolTip", "Edit PivotTable");
            this.CreateFormDelegate = CreateForm;
        }

        private object NewValueMethod(object oldValue, object newValue)
        {
            return (Data.Olap.DataCubeLayout) Framework.Serialization.XSerializationManager.Read(new System.IO.StringReader(newValue as string));
        }

        private object OldValueMethod(object OldValue)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            Framework.Serialization.XSerializationManager.Write(OldValue, new System.IO.StringWriter(sb));
            return sb.ToString();
        }

        private System.IDisposable CreateForm(object args)
        {
            GarteTo.Reporting.DOM.Olap.Design.ILayoutEditorForm editorForm = Windows.Forms.ReportingFormFactory.Factory.CreateLayoutEditorForm(designer);
            GarteTo.Reporting.DOM.Olap.PivotTable pivotTable = designer.Selection.Main as GarteTo.Reporting.DOM.Olap.PivotTable;
            editorForm.NestedFields = pivotTable.NestedFields;

            Data.DataNavigator dataNavigator = Data.DataNavigator.CreateNavigator(null);
            if (designer.DataSourceManager != null && !string.IsNullOrEmpty(pivotTable.DataSource))
                dataNavigator = Data.DataNavigator.CreateNavigator(designer.DataSourceManager.GetDataSource(pivotTable.DataSource));
            editorForm.DataNavigator = dataNavigator;
            editorForm.DataSource = pivotTable.DataSource;
            return editorForm;
        }

        public override bool IsLegalControl(GarteTo.Reporting.DOM.ReportControl rc)
        {
            foreach (System.Type type in allowedTypes)
            {
                if (rc.GetType() == type)
                {
                    return true;
                }
            }
            return false;
        }

        public override void Localize()
        {
            this.Text = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditPivotTableText", "Edit");
            this.ToolTip = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditPivotTableToolTip", "Edit PivotTable");
        }               
    }
}
