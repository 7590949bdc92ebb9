namespace GarteTo.Reporting.Designer.Actions
{
#if WIN_TEST
    public
#else
    internal
#endif
        class InstrumentEditAction : ShowDialogAction
    {
        public InstrumentEditAction(ReportDesigner designer, GarteTo.Reporting.Designer.Services.DialogService dialogService, GarteTo.Reporting.Designer.Services.PropertyAssignerService assignService)
        {
            this.dialogService = dialogService;
            assignerService = assignService;
            this.designer = designer;
            this.Name = "EditInstrument";
            allowedTypes = new System.Type[] {typeof(GarteTo.Reporting.DOM.Widget)};
            newValueMethod = new ReportDesigner.GetNewValueMethod(NewValueMethod);
            oldValueMethod = new ReportDesigner.GetOldValueMethod(OldValueMethod);
            dialogPropertyName = "Instrument";
            controlPropertyName = "Instrument";
            dialogPropertyType = typeof(GarteTo.Instrumentation.Model.Instrument);
            controlPropertyType = typeof(GarteTo.Instrumentation.Model.Instrument);
            this.Text = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditInstrumentText", "Edit");
            this.ToolTip = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditInstrumentToolTip", "Edit Instrument");
            this.CreateFormDelegate = delegate(object arg)
                                {
                                    return GarteTo.Instrumentation.Model.Instrument.CreateInstrumentRibbonDesignerForm();                                    
                                };
        }
        
        private object OldValueMethod(object oldValue)
        {
            GarteTo.Instrumentation.Model.Instrument insrument = null;
            if (oldValue != null)
                insrument = (GarteTo.Instrumentation.Model.Instrument)Framework.Serialization.XSerializationManager.Clone(oldValue);
            return insrument;
        }
        
        private object NewValueMethod(object oldValue, object newValue)
        {
            return newValue;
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
            this.Text = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditInstrumentText", "Edit");
            this.ToolTip = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "EditInstrumentToolTip", "Edit Instrument");
        }                
    }
}
