using System;
namespace GarteTo.Reporting.Designer.Actions
{
#if WIN_TEST
    public
#else
    internal
#endif 
        class TextBoxEditAction : ShowDialogAction
    {
        public TextBoxEditAction(ReportDesigner designer, GarteTo.Reporting.Designer.Services.DialogService dialogService, GarteTo.Reporting.Designer.Services.PropertyAssignerService assignService)
        {
            this.dialogService = dialogService;
            assignerService = assignService;
            this.designer = designer;
            this.Name = "EditTextBox";
            this.allowedTypes = new System.Type[] { typeof(GarteTo.Reporting.DOM.TextBox) };
            newValueMethod = new ReportDesigner.GetNewValueMethod(NewValueMethod);
            oldValueMethod = new ReportDesigner.GetOldValueMethod(OldValueMethod);
            dialogPropertyName = "ResultText";
            controlPropertyName = "Text";
            dialogPropertyType = typeof(string);
            controlPropertyType = typeof(string);
            Localize();
            this.CreateFormDelegate = CreateForm;
        }

        private System.IDisposable CreateForm(object args)
        {
            return Windows.Forms.ReportingFormFactory.Factory.CreateTextEditorForm();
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
            this.Text = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditTextBoxText", "Edit");
            this.ToolTip = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditTextBoxToolTip", "Edit Text");
        }
    }
}
