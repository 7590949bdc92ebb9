/*
 * Builds the ribbon group for choosing a picture's SizeMode, but only when the designed type has
 * that property. The group holds a drop-down button with one menu item for each PictureSizeMode
 * value. Hovering an item previews that mode through PropertyAccessor, leaving the menu resets the
 * preview, and clicking an item saves the mode. Update reads the current value back and checks the
 * matching item.
 */
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Reporting.Designer.RibbonUI.Controls;
using GarteTo.Reporting.DOM;
using System;
using System.Collections.Generic;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
    internal class GroupPictureSettings : GroupBase
    {
        /// <summary>
        /// Holds the mode last saved by a click or read in Update, and keeps its old value when
        /// Update gets no single shared value.
        /// </summary>
        private PictureSizeMode _sizeMode;
        private string propertySizeMode = "SizeMode";
        private List<KryptonContextMenuItem> _sizeModeList = new List<KryptonContextMenuItem>();

        public GroupPictureSettings(ReportDesigner designer, Type type) : base(designer, type)
        {

        }

        protected override KryptonRibbonGroup Create()
        {
            KryptonRibbonGroup instance = null;
            // When the type has no SizeMode property, no group is built and Create returns null.
            if (HasProperty(propertySizeMode))
            {
                instance = new KryptonRibbonGroup();
                instance.KeyTipGroup = "S";
                instance.Image = RibbonResources.InsertPicture16;
                Localizer.Add(instance, "PictureSettings", "TextLine1", "Settings");
                Localizer.Add(instance, "PictureSettings", "TextLine2", "");
                instance.DialogBoxLauncher = false;


                KryptonRibbonGroupTriple triple = new KryptonRibbonGroupTriple();
                triple.MaximumSize = GroupItemSize.Large;
                instance.Items.Add(triple);

                //
                // buttonSizeMode
                //
                var buttonSizeMode = new KryptonRibbonGroupButton();
                buttonSizeMode.ImageLarge = RibbonResources.SizeMode32;
                buttonSizeMode.ImageSmall = RibbonResources.SizeMode16;
                buttonSizeMode.KeyTip = "SM";
                Localizer.Add(buttonSizeMode, "PictureSettings.SizeMode", "TextLine1", "Size");
                Localizer.Add(buttonSizeMode, "PictureSettings.SizeMode", "TextLine2", "Mode");
                Localizer.Add(buttonSizeMode, "PictureSettings.SizeMode", "ToolTipBody", "Picture Size Mode");

                buttonSizeMode.ButtonType = GroupButtonType.DropDown;
                triple.Items.Add(buttonSizeMode);


                KryptonContextMenuP kryptonContextMenu = new KryptonContextMenuP();
                buttonSizeMode.KryptonContextMenu = kryptonContextMenu;

                KryptonContextMenuItems menuItems = new KryptonContextMenuItems();
                kryptonContextMenu.Items.Add(menuItems);

                KryptonContextMenuItem menuItem;
                // Each menu item's Tag holds the boxed enum value, which the click and tracking
                // handlers cast back to PictureSizeMode.
                foreach (object item in Enum.GetValues(typeof(PictureSizeMode)))
                {
                    menuItem = new KryptonContextMenuItem();
                    menuItems.Items.Add(menuItem);
                    Localizer.Add(menuItem, "PictureSettings.SizeMode." + item.ToString(), "Text", item.ToString());
                    menuItem.Tag = item;
                    menuItem.Click += GroupPictureSettings_Click;
                    _sizeModeList.Add(menuItem);
                }

                kryptonContextMenu.TrackingMenuItem += contextMenu_TrackingMenuItem;
            }

            return instance;
        }

        /// <summary>
        /// Returns its first argument unchanged, and is passed with the "Size" definition during
        /// preview.
        /// </summary>
        static GetNewValueDelegate gx = (o, n, p) => { return o; };
        void contextMenu_TrackingMenuItem(object sender, TrackingMenuItemEventArgs e)
        {
            // A null MenuItem means tracking has left the items, so the preview is reset and the
            // view is redrawn.
            if (e.MenuItem == null)
            {
                ResetPreviewCommand();
                _designer.UpdateView(new DesignerToolArgs { UpdateView = true });
            }
            else
            {
                var value = (PictureSizeMode)e.MenuItem.Tag;

                // Applies the hovered mode as a preview, together with a "Size" definition that
                // uses gx.
                PropertyAccessor.SetPropertyValue(new PropertyDefinition(propertySizeMode, value), new PropertyDefinition("Size", null, gx, false), true);
            }
        }

        private void GroupPictureSettings_Click(object sender, System.EventArgs e)
        {
            _sizeMode = (PictureSizeMode)((KryptonContextMenuItem)sender).Tag;
            SaveValue(propertySizeMode, _sizeMode);
        }

        private void MarkSizeMode(PictureSizeMode mode, bool UncheckAll)
        {
            foreach (KryptonContextMenuItem item in _sizeModeList)
            {
                // An item is checked only when its Tag equals mode and UncheckAll is false, so
                // passing true clears every check.
                item.Checked = ((PictureSizeMode)item.Tag).Equals(mode) && !UncheckAll;
            }
        }

        public override void Update()
        {
            // componentInit is true only while the checks are being synced and is set back to
            // false at the end.
            componentInit = true;
            bool controlIsSame;
            object valueObject;
            valueObject = GetOnlyPropertyValue(propertySizeMode, out controlIsSame);
            // When controlIsSame is false, _sizeMode is left as it was and MarkSizeMode is called
            // with UncheckAll true, so no item ends up checked.
            if (controlIsSame)
            {
                _sizeMode = (PictureSizeMode)valueObject;
            }
            MarkSizeMode(_sizeMode, !controlIsSame);
            componentInit = false;
        }
    }
}
