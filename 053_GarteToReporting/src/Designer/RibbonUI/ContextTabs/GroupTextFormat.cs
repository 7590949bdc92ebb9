using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using GarteTo.Framework.Text;
using GarteTo.Framework.Text.Design;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Designer.RibbonUI.Localization;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
    /// <summary>
    /// This class is a group of the corresponding context tab.
    /// </summary>
    internal class GroupTextFormat : GroupBase
    {
        /// <summary>The current format.</summary>
        private TextFormat         _currentFormat = null;

        /// <summary>The combobox.</summary>
        private KryptonRibbonGroupComboBox  _combobox;
        
        /// <summary>The 'Currency' button.</summary>
        private KryptonRibbonGroupClusterButton _btnCurrency;
        
        /// <summary>The 'Percent' button.</summary>
        private KryptonRibbonGroupClusterButton _btnPercent;

        /// <summary>The 'Number' button.</summary>
        private KryptonRibbonGroupClusterButton _btnNumber;
        
        /// <summary>The previous format.</summary>
        private TextFormat         _previousTextFormat = null;
        
        /// <summary>The formats.</summary>
        private List<TextFormatStyle> _formats  = new List<TextFormatStyle>();
        
        /// <summary>The name of the 'TextFormat' property.</summary>
        private string propertyTextFormat = "TextFormat";

        /// <summary>Initializes a new instance of the <see cref="GroupTextFormat"/> class.</summary>
        /// <param name = "designer">  The designer.</param>
        /// <param name = "type">  The type.</param>
        public GroupTextFormat(ReportDesigner designer, Type type) : base(designer, type) { }

        /// <summary>
        /// Fills the formats.
        /// </summary>
        private void FillFormats()
        {
            _formats.Clear(); _combobox.Items.Clear();
            foreach (TextFormatStyle format in Enum.GetValues(typeof(TextFormatStyle)))
            {
                // The combo box items and _formats are added in the same order, so a combo box
                // index is also an index into _formats; clearing one without the other would break
                // that mapping.
                _formats.Add(format);
                LocalizationWrap item = new LocalizationWrap();
                item.TextChanged += owItem_TextChanged;
                // Each item's caption is localized under its enum name, and the enum name is also
                // the fallback text.
                Localizer.Add(item, "Framework.Text.Design.FormatEditorControl", format.ToString(), "Text", format.ToString(), false);
                _combobox.Items.Add(item);
            }
        }

        /// <summary>
        /// Handles the text change of a format item.
        /// </summary>
        /// <param name = "sender">The sender.</param>
        /// <param name = "e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void owItem_TextChanged(object sender, EventArgs e)
        {
            // Assigning the item back to its own slot makes the combo box re-read the item's text,
            // so a changed localized caption shows in the list; the index lookup assumes the
            // sender is still in the list.
            _combobox.Items[_combobox.Items.IndexOf(sender)] = _combobox.Items[_combobox.Items.IndexOf(sender)];
        }

        /// <summary>Creates the report group.</summary>
        /// <returns>
        /// 	<see cref="KryptonRibbonGroup"/>
        /// </returns>
        protected override KryptonRibbonGroup Create()
        {
            _currentFormat = null;  KryptonRibbonGroup item = null;
            // The group is built only when the selected element type has a TextFormat property;
            // otherwise null is returned and no group is shown.
            if (HasProperty(propertyTextFormat))
            {
                item = new KryptonRibbonGroup();
                item.Image = RibbonResources.TextFormat16;
                item.KeyTipGroup = "T"; item.KeyTipDialogLauncher = "TD";
                Localizer.Add(item, "TextFormat", "TextLine1", "Text Format");
                Localizer.Add(item, "TextFormat", "TextLine2", string.Empty);

                item.DialogBoxLauncherClick += ribbonGroup_DialogBoxLauncherClick;

                KryptonRibbonGroupLines lines   = new KryptonRibbonGroupLines();
                item.Items.Add(lines);

                _combobox = new KryptonRibbonGroupComboBox();
                _combobox.KeyTip = "TF";
                _combobox.DropDownStyle = ComboBoxStyle.DropDownList;
                // The handler is hooked up before FillFormats, so filling the list must not change
                // the selection.
                _combobox.SelectedIndexChanged += comboboxItemChanged;
                FillFormats();
                lines.Items.Add(_combobox);

                KryptonRibbonGroupCluster cluster = new KryptonRibbonGroupCluster();
                lines.Items.Add(cluster);
                _btnCurrency = new KryptonRibbonGroupClusterButton();
                _btnCurrency.KeyTip = "TC";
                _btnCurrency.ImageSmall = RibbonResources.FormatCurrency16;
                _btnCurrency.Tag = TextFormatStyle.Currency; Localizer.Add(_btnCurrency, "Framework.Text.Design.FormatEditorControl", "Currency", "ToolTipBody", "Currency", false);
                _btnCurrency.Click += formatButtonClick;
                cluster.Items.Add(_btnCurrency);

                cluster = new KryptonRibbonGroupCluster();
                lines.Items.Add(cluster);
                _btnPercent = new KryptonRibbonGroupClusterButton();
                _btnPercent.KeyTip = "TP";
                _btnPercent.ImageSmall = RibbonResources.FormatPercent16;
                Localizer.Add(_btnPercent, "Framework.Text.Design.FormatEditorControl", "Percentage", "ToolTipBody", "Percentage", false);
                _btnPercent.Tag = TextFormatStyle.Percentage;
                _btnPercent.Click += formatButtonClick;
                cluster.Items.Add(_btnPercent);

                cluster = new KryptonRibbonGroupCluster();
                lines.Items.Add(cluster);
                _btnNumber = new KryptonRibbonGroupClusterButton();
                _btnNumber.KeyTip = "TN";
                _btnNumber.ImageSmall = RibbonResources.FormatNumeral16;
                Localizer.Add(_btnNumber, "Framework.Text.Design.FormatEditorControl", "Number", "ToolTipBody", "Number", false);
                _btnNumber.Tag = TextFormatStyle.Number;
                _btnNumber.Click += formatButtonClick;
                cluster.Items.Add(_btnNumber);
            }
            return item;
        }

        /// <summary>
        /// Handles the click on the group's dialog box launcher.
        /// </summary>
        /// <param name = "sender">The sender.</param>
        /// <param name = "e">The <see cref = "EventArgs" /> instance containing the event data.</param>
        private void ribbonGroup_DialogBoxLauncherClick(object sender, EventArgs e)
        {
            // The dialog edits _currentFormat in place through ref, and the result is saved
            // whether the dialog was confirmed or cancelled.
            _previousTextFormat = _currentFormat;
            EditFormat(ref _currentFormat);
            SaveValue(propertyTextFormat, _currentFormat);
        }

        /// <summary>Updates this instance.</summary>
        public override void Update()
        {
            componentInit = true;
            bool isOnlyOne = false;
            // isOnlyOne is false when the selected elements do not share a single value; the combo
            // box is then cleared and no format is kept.
            object value = GetOnlyPropertyValue(propertyTextFormat, out isOnlyOne);
            if (isOnlyOne)
            {
                _currentFormat = (TextFormat)value;
                int index = 0;
                if (_currentFormat != null)
                {
                    // A style that is not in the list falls back to index 0, the same index a null
                    // (General) format uses.
                    index = _formats.IndexOf(_currentFormat.FormatStyle);
                    if (index == -1) index = 0;
                }
                _combobox.SelectedIndex = index;
            }
            else
            {                
                _currentFormat = null;
                _combobox.SelectedIndex = -1;
            }
            componentInit = false;
        }

        /// <summary>
        /// Handles the click on a format button.
        /// </summary>
        /// <param name = "sender">The sender.</param>
        /// <param name = "e">The <see cref = "EventArgs" /> instance containing the event data.</param>
        private void formatButtonClick(object sender, EventArgs e)
        {
            // Each button's Tag holds its TextFormatStyle. Setting the index raises the selection
            // handler, which is what saves the format; the button does not save it directly.
            _combobox.SelectedIndex = _formats.IndexOf((TextFormatStyle)((KryptonRibbonGroupClusterButton)sender).Tag);
        }

        /// <summary>
        /// Edits the format.
        /// </summary>
        /// <param name = "format">The format.</param>
        private void EditFormat(ref TextFormat format)
        {
            IFormatEditorForm dialog = FrameworkFormFactory.Factory.CreateFormatEditorForm(format);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                format = dialog.TextFormat;
                if (format != null)
                {
                    componentInit = true;
                    // The guard keeps this sync of the combo box from re-entering the selection
                    // handler, which would otherwise reset the format the dialog has just
                    // returned.
                    _combobox.SelectedIndex = _formats.IndexOf(format.FormatStyle);
                    componentInit = false;
                }
            }
            else
            {
                // On cancel the previous format comes back, and it is null when the previous
                // choice was General. Index 0 stands for null here, which assumes General is the
                // first enum value. This assignment is not guarded by componentInit, so it can
                // raise the selection-change handler again.
                format = _previousTextFormat;
                int index = 0;
                if (format != null) index = _formats.IndexOf(format.FormatStyle);
                _combobox.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Handles the change of the selected combobox item.
        /// </summary>
        /// <param name = "sender">The sender.</param>
        /// <param name = "e">The <see cref = "EventArgs" /> instance containing the event data.</param>
        private void comboboxItemChanged(object sender, EventArgs e)
        {
            // While Update or EditFormat sets SelectedIndex, componentInit is true and this
            // handler returns, so those assignments never save a value or open the dialog.
            if (componentInit) return;
            if (_combobox.SelectedIndex >= 0 && _combobox.SelectedIndex < _formats.Count)
            {
                TextFormatStyle formatStyle = _formats[_combobox.SelectedIndex];
                // The value in effect before this change is kept so that cancelling the custom
                // dialog can restore it.
                _previousTextFormat = _currentFormat;
                // General is stored as a null format, not as a TextFormat whose style is General.
                if (formatStyle == TextFormatStyle.General)
                    _currentFormat = null;
                else
                    _currentFormat = new TextFormat { FormatStyle = formatStyle };
                // Choosing Custom opens the editor at once; after a cancel, EditFormat has already
                // put back the previous format, and that format is what gets saved.
                if (formatStyle == TextFormatStyle.Custom) EditFormat(ref _currentFormat);
                SaveValue(propertyTextFormat, _currentFormat);
            }
        }
    }
}
