using System;
namespace GarteTo.Reporting.Designer.Actions
{
#if WIN_TEST
    public
#else
    internal
#endif 
        class AdvancedTextEditAction : ShowDialogAction
    {
        public AdvancedTextEditAction(ReportDesigner designer, GarteTo.Reporting.Designer.Services.DialogService dialogService, GarteTo.Reporting.Designer.Services.PropertyAssignerService assignService)
        {
            this.dialogService = dialogService;
            assignerService = assignService;
            this.designer = designer;
            this.Name = "EditAdvancedText";
            this.allowedTypes = new System.Type[] { typeof(GarteTo.Reporting.DOM.AdvancedText) };
            newValueMethod = new ReportDesigner.GetNewValueMethod(NewValueMethod);
            oldValueMethod = new ReportDesigner.GetOldValueMethod(OldValueMethod);
            dialogPropertyName = "FormattedText";
            controlPropertyName = "Text";
            dialogPropertyType = typeof(string);
            controlPropertyType = typeof(string);
            Localize();
            this.CreateFormDelegate = CreateForm;
        }

        private System.IDisposable CreateForm(object args)
        {
            return Windows.Forms.ReportingFormFactory.Factory.CreateFormattedTextEditorForm();
        }
        
        private object OldValueMethod(object oldValue)
        {
            return oldValue;
        }

        private object NewValueMethod(object oldValue, object newValue)
        {
            return newValue;
        }

        public override void Localize()
        {
            this.Text = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditAdvancedTextText", "Edit");
            this.ToolTip = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditAdvancedTextToolTip", "Edit Text");
        }
    }
}
