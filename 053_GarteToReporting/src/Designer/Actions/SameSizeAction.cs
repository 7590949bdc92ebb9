using System;

namespace GarteTo.Reporting.Designer.Actions
{
#if WIN_TEST
    public
#else
    internal
#endif
        class SameSizeAction : ReportAction
    {
        Designer.Services.ArrangeService.ResizeMode mode;
        ReportDesigner designer;
        GarteTo.Reporting.Designer.Services.ArrangeService service;

        Type[] AllowedTypes = new Type[]
        {
            typeof(DOM.TextBox),
            typeof(DOM.AdvancedText),
            typeof(DOM.Picture),
            typeof(DOM.Shape),
            typeof(DOM.ZipCode), 
            typeof(DOM.BarCode),
            typeof(DOM.RichText),            
            typeof(DOM.WinFormsControl),
            typeof(DOM.ChartControl),
            typeof(DOM.Widget)
        };

        public SameSizeAction(GarteTo.Reporting.Designer.Services.ArrangeService service, ReportDesigner designer,
                              Designer.Services.ArrangeService.ResizeMode mode)
        {
            this.mode = mode;
            this.IsGroupAction = true;
            this.designer = designer;
            this.service = service;
            switch (mode)
            { 
                case Designer.Services.ArrangeService.ResizeMode.SameHeight:
                    this.Name = "SameHeight";
                    break;
                case Designer.Services.ArrangeService.ResizeMode.SameWidth:
                    this.Name = "SameWidth";
                    break;
                case Designer.Services.ArrangeService.ResizeMode.SameSize:
                    this.Name = "SameSize";
                    break;
            }
            this.ShowTextInToolBar = false;
            this.Shortcut = System.Windows.Forms.Shortcut.None;
            this.IsTypeSpecific = false;
            this.designer = designer;
            this.service = service;
            Localize();
        }
        
        public override bool IsLegalControl(GarteTo.Reporting.DOM.ReportControl rc)
        {
            foreach (System.Type type in AllowedTypes)
            {
                if (rc.GetType() == type)
                {
                    return true;
                }
            }
            return false;
        }

        public override void Action_Execute(object sender, System.EventArgs e)
        {
            service.ApplySelectionSameResize(mode, designer);
        }

        public override void Localize()
        {
            switch (mode)
            {
                case Designer.Services.ArrangeService.ResizeMode.SameHeight:
                    this.Text = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SameHeightText", "&Same Height as {0}");
                    this.ToolTip = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SameHeightToolTip", "Make same height as the height of the main selection");
                    break;
                case Designer.Services.ArrangeService.ResizeMode.SameWidth:
                    this.Text = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SameWidthText", "&Same Width as {0}");
                    this.ToolTip = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SameWidthToolTip", "Make same width as the width of the main selection");
                    break;
                case Designer.Services.ArrangeService.ResizeMode.SameSize:
                    this.Text = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SameSizeText", "&Same Size as {0}");
                    this.ToolTip = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SameSizeToolTip", "Make same size as the size of the main selection");
                    break;
            }
        }
    }
}
