using System;
using System.Collections.Generic;
using System.Drawing;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Designer.RibbonUI.CommonProperties;
using GarteTo.Reporting.Designer.RibbonUI.Localization;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    /// <summary>
    /// The border button of the ribbon: its menu chooses the side (bottom, top, left, right, all
    /// or none), the line's colour, width and style, which the designer keeps as the common
    /// "Border" setting, or opens the border dialog; the button draws that line on the chosen
    /// side of the selected controls.
    /// </summary>
    internal class BorderKryptonRibbonGroupButton : KryptonRibbonGroupButton
    {
        /// <summary>
        /// The menu lists the sides in this order, with All and None last.
        /// </summary>
        private static readonly BorderLocation[] _locations = new BorderLocation[]
        {
            BorderLocation.Bottom, BorderLocation.Top, BorderLocation.Left, BorderLocation.Right, BorderLocation.All, BorderLocation.None
        };
        /// <summary>
        /// Widths in pixels; each one gets the key "BorderButton.Width" plus the number and a label
        /// such as "1 px".
        /// </summary>
        private static readonly double[] _widths = new double[] { 1, 2, 3, 4 };

        private ReportDesigner _designer;
        private CommonBorder _commonBorder;
        /// <summary>
        /// Each menu item maps to its value. The value's type (BorderLocation, double or LineStyle)
        /// decides what Choice_Click changes and which items UpdateMenu checks.
        /// </summary>
        private Dictionary<KryptonContextMenuItem, object> _choices = new Dictionary<KryptonContextMenuItem, object>();
        private KryptonContextMenuColorColumns _colors = new KryptonContextMenuColorColumns(ColorScheme.Basic16);

        public BorderKryptonRibbonGroupButton(ReportDesigner designer, KryptonContextMenu menu, ObjectLocalizer localizer)
        {
            _designer = designer;
            _commonBorder = (CommonBorder)designer.GetCommonProperty("Border");
            ButtonType = GroupButtonType.Split;
            KeyTip = "B";
            ImageLarge = RibbonResources.Border32;
            localizer.Add(this, "BorderButton", "TextLine1", "Border");
            localizer.Add(this, "BorderButton.ToolTip", "ToolTipBody", "Draw a border line on the selected controls");

            KryptonContextMenuItems locations = new KryptonContextMenuItems();
            foreach (BorderLocation location in _locations)
                locations.Items.Add(AddChoice(localizer, "BorderButton." + location, location.ToString(), location));
            KryptonContextMenuItems widths = new KryptonContextMenuItems();
            foreach (double width in _widths)
                widths.Items.Add(AddChoice(localizer, "BorderButton.Width" + width, width + " px", width));
            KryptonContextMenuItems styles = new KryptonContextMenuItems();
            foreach (LineStyle style in Enum.GetValues(typeof(LineStyle)))
                if (style != LineStyle.None)
                    styles.Items.Add(AddChoice(localizer, "BorderButton." + style, style.ToString(), style));
            KryptonContextMenuItem moreBorders = new KryptonContextMenuItem();
            localizer.Add(moreBorders, "BorderButton.MoreBorders", "Text", "More Borders...");
            moreBorders.Click += delegate { _designer.ActionByItem["BorderDialog"].ExecuteAction(); };

            KryptonContextMenuHeading colorHeading = new KryptonContextMenuHeading();
            KryptonContextMenuHeading widthHeading = new KryptonContextMenuHeading();
            KryptonContextMenuHeading styleHeading = new KryptonContextMenuHeading();
            localizer.Add(colorHeading, "BorderButton.LineColor", "Text", "Line Color");
            localizer.Add(widthHeading, "BorderButton.LineWidth", "Text", "Line Width");
            localizer.Add(styleHeading, "BorderButton.LineStyle", "Text", "Line Style");
            menu.Items.AddRange(new KryptonContextMenuItemBase[]
            {
                locations, new KryptonContextMenuSeparator(), colorHeading, _colors, widthHeading, widths,
                styleHeading, styles, new KryptonContextMenuSeparator(), new KryptonContextMenuItems(new KryptonContextMenuItemBase[] { moreBorders })
            });
            // The checks and the colour are read from the common border each time the menu opens,
            // so changes made elsewhere show up.
            menu.Opening += delegate { UpdateMenu(); };
            KryptonContextMenu = menu;
            // A new colour is only kept for the next line; the selected controls are not redrawn.
            _colors.SelectedColorChanged += delegate(object sender, ColorEventArgs e) { _commonBorder.Color = e.Color; };
            Click += new EventHandler(BorderKryptonRibbonGroupButton_Click);
            UpdateImage();
        }

        private KryptonContextMenuItem AddChoice(ObjectLocalizer localizer, string key, string text, object value)
        {
            KryptonContextMenuItem item = new KryptonContextMenuItem();
            localizer.Add(item, key, "Text", text);
            _choices[item] = value;
            item.Click += new EventHandler(Choice_Click);
            return item;
        }

        /// <summary>
        /// A side draws the line there at once; a width or a style is kept for the next line.
        /// </summary>
        private void Choice_Click(object sender, EventArgs e)
        {
            // Every sender is an item made by AddChoice, so the lookup and the cast hold.
            object value = _choices[(KryptonContextMenuItem)sender];
            if (value is BorderLocation)
            {
                _commonBorder.BorderLocation = (BorderLocation)value;
                UpdateImage();
                // Choosing a side also draws the line on it at once, as a click on the button
                // would.
                BorderKryptonRibbonGroupButton_Click(this, EventArgs.Empty);
            }
            else if (value is double)
                _commonBorder.LineWidth = (double)value;
            else
                _commonBorder.LineStyle = (LineStyle)value;
        }

        private void UpdateMenu()
        {
            _colors.SelectedColor = _commonBorder.Color;
            foreach (KeyValuePair<KryptonContextMenuItem, object> pair in _choices)
                pair.Key.Checked = pair.Value.Equals(_commonBorder.BorderLocation) || pair.Value.Equals(_commonBorder.LineWidth) || pair.Value.Equals(_commonBorder.LineStyle);
        }

        private void UpdateImage()
        {
            switch (_commonBorder.BorderLocation)
            {
                case BorderLocation.Top: ImageSmall = RibbonResources.BorderTop16; break;
                case BorderLocation.Left: ImageSmall = RibbonResources.BorderLeft16; break;
                case BorderLocation.Right: ImageSmall = RibbonResources.BorderRight16; break;
                case BorderLocation.All: ImageSmall = RibbonResources.BorderAll16; break;
                case BorderLocation.None: ImageSmall = RibbonResources.BorderNone16; break;
                // Bottom, and any value not listed, shows the bottom image.
                default: ImageSmall = RibbonResources.BorderBottom16; break;
            }
        }

        /// <summary>
        /// Draws the common line on the chosen side of the selected controls' borders; "none"
        /// takes every line away.
        /// </summary>
        private void BorderKryptonRibbonGroupButton_Click(object sender, EventArgs e)
        {
            // The line and the side are read once, so every selected control gets the same line.
            BorderLine line = new BorderLine(_commonBorder.LineStyle, _commonBorder.Color, _commonBorder.LineWidth);
            BorderLocation location = _commonBorder.BorderLocation;
            _designer.SetSelectionPropertyValue("Border", typeof(Border), delegate(object oldValue, object newValue)
            {
                // None replaces the whole border with a new empty one, dropping every line.
                if (location == BorderLocation.None)
                    return new Border();
                // The old border is cloned, so it is not changed in place; a control without a
                // border starts from a new one.
                Border border = oldValue != null ? (Border)((Border)oldValue).Clone() : new Border();
                switch (location)
                {
                    case BorderLocation.Top: border.TopLine = line; break;
                    case BorderLocation.Left: border.LeftLine = line; break;
                    case BorderLocation.Right: border.RightLine = line; break;
                    case BorderLocation.All: border.All = line; break;
                    // Bottom, and any value not listed, sets the bottom line.
                    default: border.BottomLine = line; break;
                }
                return border;
            }, null);
        }
    }
}
