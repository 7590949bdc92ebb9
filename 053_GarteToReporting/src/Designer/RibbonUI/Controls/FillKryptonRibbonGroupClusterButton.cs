using System;
using System.Drawing;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Designer.RibbonUI.CommonProperties;
using GarteTo.Reporting.Designer.RibbonUI.Localization;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    /// <summary>
    /// The text colour button of the Font group: its menu chooses the colour, which the designer
    /// keeps as the common "TextFill" setting, and the button gives it to the text of the
    /// selected controls. The colour shows as a strip under the button's image.
    /// </summary>
    internal class FillKryptonRibbonGroupClusterButton : KryptonRibbonGroupClusterButton
    {
        private ReportDesigner _designer;
        private CommonFill _commonFill;
        private KryptonContextMenuColorColumns _themeColors = new KryptonContextMenuColorColumns(ColorScheme.OfficeThemes);
        private KryptonContextMenuColorColumns _standardColors = new KryptonContextMenuColorColumns(ColorScheme.Basic16);

        public FillKryptonRibbonGroupClusterButton(ReportDesigner designer, ObjectLocalizer localizer)
        {
            _designer = designer;
            _commonFill = (CommonFill)designer.GetCommonProperty("TextFill");
            ButtonType = GroupButtonType.Split;
            KeyTip = "FF";
            KryptonContextMenuHeading themeHeading = new KryptonContextMenuHeading();
            KryptonContextMenuHeading standardHeading = new KryptonContextMenuHeading();
            KryptonContextMenu menu = new KryptonContextMenu();
            menu.Items.AddRange(new KryptonContextMenuItemBase[] { themeHeading, _themeColors, new KryptonContextMenuSeparator(), standardHeading, _standardColors });
            KryptonContextMenu = menu;
            localizer.Add(themeHeading, "ColorBtn.ThemeColors", "Text", "Theme Colors");
            localizer.Add(standardHeading, "ColorBtn.StandardColors", "Text", "Standard Colors");
            localizer.Add(this, "TextFillButton.ToolTip", "ToolTipBody", "Text colour");
            _themeColors.SelectedColorChanged += new EventHandler<ColorEventArgs>(Colors_SelectedColorChanged);
            _standardColors.SelectedColorChanged += new EventHandler<ColorEventArgs>(Colors_SelectedColorChanged);
            Click += new EventHandler(FillKryptonRibbonGroupClusterButton_Click);
            UpdateImage();
        }

        private void Colors_SelectedColorChanged(object sender, ColorEventArgs e)
        {
            _commonFill.Fill = new SolidFill(e.Color);
            UpdateImage();
            FillKryptonRibbonGroupClusterButton_Click(this, EventArgs.Empty);
        }

        private void FillKryptonRibbonGroupClusterButton_Click(object sender, EventArgs e)
        {
            _designer.SetSelectionPropertyValue("TextFill", typeof(Fill), _commonFill.Fill);
        }

        /// <summary>
        /// Draws the colour as a strip over the bottom four rows of the image.
        /// </summary>
        private void UpdateImage()
        {
            SolidFill fill = _commonFill.Fill as SolidFill;
            Bitmap image = new Bitmap(RibbonResources.FontTextColor16);
            using (Graphics g = Graphics.FromImage(image))
            using (Brush brush = new SolidBrush(fill != null ? fill.Color : Color.Black))
                g.FillRectangle(brush, 0, 12, 16, 4);
            ImageSmall = image;
        }
    }
}
