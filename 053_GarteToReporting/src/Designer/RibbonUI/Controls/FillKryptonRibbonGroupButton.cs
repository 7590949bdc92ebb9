using System;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Designer.RibbonUI.CommonProperties;
using GarteTo.Reporting.Designer.RibbonUI.ContextTabs;
using GarteTo.Reporting.Designer.RibbonUI.Localization;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    /// <summary>
    /// The fill button of the ribbon: its colour picker chooses the fill colour, which the
    /// designer keeps as the common "Fill" setting, and the button fills the selected controls
    /// with it.
    /// </summary>
    internal class FillKryptonRibbonGroupButton : KriptonRibbonGroupColorPicker
    {
        private ReportDesigner _designer;
        private CommonFill _commonFill;

        public FillKryptonRibbonGroupButton(ReportDesigner designer, ObjectLocalizer localizer)
            : base(designer, localizer)
        {
            _designer = designer;
            _commonFill = (CommonFill)designer.GetCommonProperty("Fill");
            ImageSmall = RibbonResources.Fill16;
            ImageLarge = RibbonResources.Fill32;
            SolidFill fill = _commonFill.Fill as SolidFill;
            SelectedColor = fill != null ? fill.Color : Color.White;
            KeyTip = "FL";
            localizer.Add(this, "FillButton", "TextLine1", "Fill");
            localizer.Add(this, "FillButton.ToolTip", "ToolTipBody", "Fill the selected controls");
            ColorChanged += new EventHandler(FillKryptonRibbonGroupButton_ColorChanged);
            ColorTracking += new ColorChangedEventHandler(FillKryptonRibbonGroupButton_ColorTracking);
        }

        private void FillKryptonRibbonGroupButton_ColorChanged(object sender, EventArgs e)
        {
            _commonFill.Fill = new SolidFill(SelectedColor);
            _designer.SetSelectionPropertyValue("Fill", typeof(Fill), _commonFill.Fill);
        }

        /// <summary>
        /// The colour under the pointer is named in the status bar.
        /// </summary>
        private void FillKryptonRibbonGroupButton_ColorTracking(object sender, ColorEventArgs e)
        {
            _designer.SetStatusText(ColorTranslator.ToHtml(e.Color));
        }
    }
}
