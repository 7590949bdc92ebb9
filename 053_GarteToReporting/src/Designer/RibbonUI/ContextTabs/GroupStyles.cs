/*
 * Builds the ribbon Styles group for designer objects whose type exposes a browsable StyleName
 * property, and keeps it in step with the document's style sheet and the current selection. Create
 * assembles a gallery with one preview bitmap per style and an edit button, plus an appearance
 * button for pivot tables. Update rebuilds the previews and selects the style named by the
 * selection. Clicking a gallery image writes that style's name to StyleName; hovering writes it
 * with an extra flag, and leaving the images resets it. The componentInit flag is raised while the
 * gallery is refilled, so the resulting index events are not written back, and both dialogs record
 * undo commands before assigning their results.
 */
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Designer.RibbonUI.ActionBinds;
using GarteTo.Reporting.Designer.RibbonUI.Localization;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.DOM.Olap;
using GarteTo.Reporting.DOM.Olap.Design;
using GarteTo.Reporting.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{

    /// <summary>
    /// Gallery image indices map directly to positions in the document's StyleSheet.Styles, because
    /// UpdateImageList adds one image per style in sheet order.
    /// </summary>
    class GroupStyles : GroupBase
    {
        private KryptonRibbonGroupGallery _stylesGallery;
        private KryptonRibbonGroupButton _pivotStylesEditButton;

        /// <summary>
        /// Descriptor for the StyleName property found in Create; its Name is the key passed to
        /// SetPropertyValue, and when it is null no group is built at all.
        /// </summary>
        private PropertyDescriptor _stylePropertyDescriptor;

        /// <summary>
        /// Holds the localized caption for the placeholder preview drawn when the style sheet has
        /// no styles; when its text changes, the previews are redrawn.
        /// </summary>
        private LocalizationWrap _lwNoStyles;

        /// <summary>
        /// Shared context menu items appended under the gallery's drop-down; their behaviour comes
        /// from the designer actions bound to them in CreateStyleGallery.
        /// </summary>
        KryptonContextMenuItem _saveStyle = new KryptonContextMenuItem();
        KryptonContextMenuItem _selectSameStyleStyle = new KryptonContextMenuItem();
        KryptonContextMenuItem _useStyleOnlyStyle = new KryptonContextMenuItem();

        /// <summary>
        /// ReportDesigner ;
        /// </summary>
        /// <param name="designer">designer</param>
        /// <param name="type">Type</param>
        public GroupStyles(ReportDesigner designer, Type type)
            : base(designer, type)
        {
        }

        /// <summary>
        /// Returns null, so no Styles group appears, when the type has no browsable StyleName
        /// property.
        /// </summary>
        protected override KryptonRibbonGroup Create()
        {
            KryptonRibbonGroup group = null;

        
            // Only properties marked Browsable(true) are considered, so a StyleName hidden from
            // the property grid also suppresses the group.
            Attribute[] _propertyFilter = new Attribute[] { new BrowsableAttribute(true) };
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(_type, _propertyFilter);
            // Find is called with ignoreCase false, so the property must be spelled exactly
            // StyleName.
            _stylePropertyDescriptor = props.Find("StyleName", false);

            if (_stylePropertyDescriptor != null)
            {
                group = new KryptonRibbonGroup();
                group.KeyTipGroup = "X";
                group.KeyTipDialogLauncher = "XD";
                Localizer.Add(group, "Styles", "TextLine1", "Styles");
                Localizer.Add(group, "Styles", "TextLine2", "");
                group.Image = RibbonResources.StyleGallery16;
                group.AllowCollapsed = true;
                // The dialog launcher and the Edit Styles button share one handler that opens the
                // document style editor.
                group.DialogBoxLauncher = true;
                group.DialogBoxLauncherClick += new EventHandler(group_DialogBoxLauncherClick);
                CreateStyleGallery(group);

                // Pivot tables get an additional appearance button, placed after the gallery and
                // the edit button.
                if (_type == typeof(PivotTable))
                {
                    CreateSpecialStyleButton(group);
                }
            }

            return group;
        }

        private void CreateSpecialStyleButton(KryptonRibbonGroup group)
        {
            KryptonRibbonGroupTriple triple = new KryptonRibbonGroupTriple();
            group.Items.Add(triple);
            // Both the minimum and maximum size are set to Medium, so the button keeps the medium
            // layout.
            triple.MaximumSize = triple.MinimumSize = GroupItemSize.Medium;

            _pivotStylesEditButton = new KryptonRibbonGroupButton();
            _pivotStylesEditButton.KeyTip = "XE";
            triple.Items.Add(_pivotStylesEditButton);
            Localizer.Add(_pivotStylesEditButton, "Styles.EditPivotStyles", "TextLine1", "Appearance");
            Localizer.Add(_pivotStylesEditButton, "Styles.EditPivotStyles", "TextLine2", "Settings");
            Localizer.Add(_pivotStylesEditButton, "Styles.EditPivotStyles", "ToolTipBody", "Edit pivot table's appearance settings");
            _pivotStylesEditButton.ImageLarge = RibbonResources.StyleEditor32;
            _pivotStylesEditButton.ImageSmall = RibbonResources.StyleEditor16;
            _pivotStylesEditButton.Click += new EventHandler(button_Click);
        }

        /// <summary>
        /// Opens the pivot appearance dialog for the selected pivot table, seeded with the document
        /// style sheet and the table's own styles.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            using (IPivotAppearanceForm dlg = ReportingFormFactory.Factory.CreatePivotAppearanceForm())
            {
                PivotTable pt = _designer.Selection.SelectedObject as PivotTable;

                dlg.StyleSheet = _designer.Document.StyleSheet;
                dlg.Styles = pt.Styles;
                // Styles created in the dialog get the table name plus an underscore as a prefix;
                // a table named Sales, for example, gives names starting with Sales_.
                dlg.StyleNamePrefix = string.Format("{0}_", pt.Name);

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Both changes go into one composite command so they are undone together; the
                    // command is built before the assignments below so it captures the current
                    // values as the old ones.
                    _designer.AddCompositeCommand(new List<GarteTo.Framework.Model.CommandsModel.Command>
                    {
                        new GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand(_designer.Document, "StyleSheet", dlg.StyleSheet, _designer.Document.StyleSheet),
                        new GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand(pt, "Styles", dlg.Styles, pt.Styles)
                    });

                    _designer.Document.StyleSheet = dlg.StyleSheet;
                    pt.Styles = dlg.Styles;

                    // Called without arguments, unlike ShowDocumentStyles, which passes
                    // DesignerToolArgs with DocumentChanged set.
                    _designer.UpdateView();
                }
            }
        }

        
        private void CreateStyleGallery(KryptonRibbonGroup group)
        {
            _stylesGallery = new KryptonRibbonGroupGallery();
            _stylesGallery.KeyTip = "XG";
            Localizer.Add(_stylesGallery, "Styles.StylesGallery", "ToolTipBody", "");
            group.Items.Add(_stylesGallery);
            _stylesGallery.ImageLarge = RibbonResources.StyleGallery32;
            // The gallery shows 3 previews at medium ribbon size and 5 at large size.
            _stylesGallery.MediumItemCount = 3;
            _stylesGallery.LargeItemCount = 5;
            // Clicks commit a style, hovering previews one, and the drop-down is extended with the
            // shared menu items.
            _stylesGallery.SelectedIndexChanged += new EventHandler(_stylesGallery_SelectedIndexChanged);
            _stylesGallery.TrackingImage += new EventHandler<ImageSelectEventArgs>(_stylesGallery_TrackingImage);
            _stylesGallery.GalleryDropMenu += new EventHandler<GalleryDropMenuEventArgs>(_stylesGallery_GalleryDropMenu);


            KryptonRibbonGroupTriple triple = new KryptonRibbonGroupTriple();
            group.Items.Add(triple);
            triple.MaximumSize = triple.MinimumSize = GroupItemSize.Medium;

            KryptonRibbonGroupButton editStylesButton = new KryptonRibbonGroupButton();
            editStylesButton.KeyTip = "XE";
            triple.Items.Add(editStylesButton);
            Localizer.Add(editStylesButton, "Styles.EditStyles", "TextLine1", "Edit");
            Localizer.Add(editStylesButton, "Styles.EditStyles", "TextLine2", "Styles");
            Localizer.Add(editStylesButton, "Styles.EditStyles", "ToolTipBody", "Edit document styles");
            editStylesButton.ImageLarge = RibbonResources.StyleEditor32;
            editStylesButton.ImageSmall = RibbonResources.StyleEditor16;
            editStylesButton.Click += new EventHandler(group_DialogBoxLauncherClick);

            //Context menu
            GarteTo.Reporting.Windows.Forms.Action action = _designer.Actions["SelectControlsWithSameStyle"];
            // Each context menu item is bound only if the designer defines the matching action; an
            // item whose action is missing is left unbound.
            if (action != null)
            {
                action.Bind(new KryptonContextMenuItemActionBind(_selectSameStyleStyle));
            }
            action = _designer.Actions["SaveSelectionStyle"];
            if (action != null)
            {
                action.Bind(new KryptonContextMenuItemActionBind(_saveStyle));
            }
            action = _designer.ActionByItem["ResetStyleToDefaults"];
            if (action != null)
            {
                action.Bind(new KryptonContextMenuItemActionBind(_useStyleOnlyStyle));
            }

            // The wrap receives the localized No Style text; because the placeholder is drawn into
            // a bitmap, a text change must rebuild the image list.
            _lwNoStyles = new LocalizationWrap();
            _lwNoStyles.TextChanged += new EventHandler(LocalizationNoChangeTextChanged);

            _localizer.Add(_lwNoStyles, "NoStyle", "Text", "No Style");
        }

        /// <summary>
        /// Skips the redraw until a document exists, because UpdateImageList reads the document's
        /// style sheet.
        /// </summary>
        void LocalizationNoChangeTextChanged(object sender, EventArgs e)
        {
            if (_designer != null && _designer.Document != null)
            {
                UpdateImageList();
            }
        }

        /// <summary>
        /// Runs each time the gallery drop-down opens, appending a separator and the three shared
        /// items to the menu supplied in the event arguments.
        /// </summary>
        void _stylesGallery_GalleryDropMenu(object sender, GalleryDropMenuEventArgs e)
        {
             e.KryptonContextMenu.Items.Add(new  KryptonContextMenuSeparator());
             e.KryptonContextMenu.Items.Add(new KryptonContextMenuItems(new KryptonContextMenuItemBase[] { _saveStyle}));
             e.KryptonContextMenu.Items.Add(new KryptonContextMenuItems(new KryptonContextMenuItemBase[] { _selectSameStyleStyle}));
             e.KryptonContextMenu.Items.Add(new KryptonContextMenuItems(new KryptonContextMenuItemBase[] { _useStyleOnlyStyle}));
        }

        private void group_DialogBoxLauncherClick(object sender, EventArgs e)
        {
            ShowDocumentStyles();
        }

        /// <summary>
        /// Commits a clicked style by using the selected index directly as an index into
        /// StyleSheet.Styles. Nothing is written while componentInit is set, so selection changes
        /// made by Update do not loop back into the model.
        /// </summary>
        private void _stylesGallery_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!componentInit && _designer != null && _designer.Document != null && _designer.Document.StyleSheet.Styles.Count > 0)
            {
                SetPropertyValue(_stylePropertyDescriptor.Name, _designer.Document.StyleSheet.Styles[_stylesGallery.SelectedIndex].Name);
                return;
            }
            // With no styles, the only image is the placeholder, so a user's selection of it is
            // cleared to -1 instead of assigning a style.
            if (!componentInit)
            {
                _stylesGallery.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Rebuilds the gallery images from the current style sheet, with one image per style in
        /// sheet order, or a single placeholder when the sheet is empty.
        /// </summary>
        private void UpdateImageList()
        {
            // The previous componentInit value is restored at the end rather than cleared, so a
            // call from Update leaves the flag raised for the rest of Update.
            bool oldInit = componentInit;
            componentInit = true;

            ImageList list = new ImageList();
            list.ColorDepth = ColorDepth.Depth32Bit;
            // 64 by 48 matches the bitmap size that CreateStyleImage produces.
            list.ImageSize = new Size(64, 48);
            list.Images.Clear();

            foreach (Style style in _designer.Document.StyleSheet.Styles)
            {
                list.Images.Add(CreateStyleImage(style));
            }
            if (list.Images.Count == 0)
            {
                list.Images.Add(CreateStyleImage(null));
            }
           
            if (_stylesGallery != null)
            {
                _stylesGallery.ImageList = null;
                _stylesGallery.ImageList = list;
            }
            componentInit = oldInit;
        }

        /// <summary>
        /// Refreshes the group from the designer: it rebuilds the previews, selects the gallery
        /// entry for the selection's StyleName and enables the pivot button.
        /// </summary>
        public override void Update()
        {
            // The flag stays raised for the whole update, so SelectedIndex assignments below are
            // ignored by the gallery handlers; it is cleared at the end regardless of its earlier
            // value.
            componentInit = true;

            if (_designer != null && _designer.Document != null)
            {
                if (_stylesGallery != null)
                {
                    UpdateImageList();

                    object value;
                    // A style is selected only when TryGetSimplePropertyValue succeeds with a
                    // non-empty string; any other outcome leaves the gallery with no selection.
                    if (TryGetSimplePropertyValue(_stylePropertyDescriptor, out value) && value is string && !string.IsNullOrEmpty((string)value))
                    {
                        string name = (string)value;
                        // The name is resolved to a Style through the indexer and then to that
                        // style's position, which is also its image index.
                        int index = _designer.Document.StyleSheet.Styles.IndexOf(_designer.Document.StyleSheet.Styles[name]);
                        _stylesGallery.SelectedIndex = index;
                    }
                    else
                    {
                        _stylesGallery.SelectedIndex = -1;
                    }
                }
                if (_pivotStylesEditButton != null)
                {
                    // The appearance dialog works on one pivot table, so the button is enabled
                    // only when exactly one object is selected.
                    _pivotStylesEditButton.Enabled = (_designer.Selection.Selection.Count == 1);
                }
            }

            componentInit = false;
        }

        private void _stylesGallery_TrackingImage(object sender, ImageSelectEventArgs e)
        {
            // Index -1 means the pointer is no longer over an image, so ResetPreviewCommand is
            // called and the view is redrawn.
            if (e.ImageIndex == -1)
            {
                ResetPreviewCommand();
                _designer.UpdateView(new DesignerToolArgs() { UpdateView = true });
                return;
            }
            // Hovering writes the hovered style's name just as a click does, but passes true as
            // the extra SetPropertyValue argument.
            if (!componentInit && _designer != null && _designer.Document != null && _designer.Document.StyleSheet.Styles.Count > 0)
            {
                SetPropertyValue(
                    _stylePropertyDescriptor.Name,
                    _designer.Document.StyleSheet.Styles[e.ImageIndex].Name,
                    true);
                return;
            }
            // Reached while componentInit is set, when there is no document or when the sheet is
            // empty; in each case the gallery selection is cleared.
            _stylesGallery.SelectedIndex = -1;
        }

        /// <summary>
        /// Создание предварительного просмотра стиля.
        /// </summary>
        /// <param name="style">Стиль.</param>
        /// <returns>Изображение предварительного просмотра стиля.</returns>
        private Bitmap CreateStyleImage(Style style)
        {
            // The preview uses a sample area inset 3 pixels at the top (x 3 to 61, y 3 to 29) and
            // a 16-pixel name strip along the bottom (y 32 to 48).
            Bitmap bmp = new Bitmap(64, 48);

            Rectangle rcBmp = new Rectangle(0, 0, bmp.Width, bmp.Height);

            RectangleF rcText = new RectangleF(3, 3, 58f, 26f);

            RectangleF rcName = new RectangleF(0, 32, 64, 16);

            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                g.FillRectangle(System.Drawing.Brushes.White, rcBmp);

                // A null style draws only the localized placeholder caption in the name strip, on
                // a white background.
                if (style == null)
                {
                    g.DrawString(_lwNoStyles.Text,
                        new System.Drawing.Font("Tahoma", 8),
                        System.Drawing.Brushes.Black, rcName,
                        new StringFormat(){
                            Alignment = StringAlignment.Center,
                            FormatFlags = StringFormatFlags.LineLimit,
                            Trimming = StringTrimming.EllipsisCharacter
                        });
                }
                else
                {
                    // Fill, text fill, font and border are each optional; a style without a fill
                    // keeps the white background, and one without a text fill draws its sample in
                    // black.
                    if (!Fill.IsNullOrEmpty(style.Fill))
                    {
                        Brush brush = style.Fill.CreateBrush(rcText);
                        g.FillRectangle(brush, rcText);
                    }

                    Brush textFillBrush = System.Drawing.Brushes.Black;
                    if (!Fill.IsNullOrEmpty(style.TextFill))
                    {
                        textFillBrush = style.TextFill.CreateBrush(rcText);
                    }

                    // The sample letters are drawn only when the style defines a font. They are
                    // left-aligned, vertically centred and not wrapped, so long text is clipped at
                    // the sample area's edge.
                    if (style.Font != null)
                    {
                        g.DrawString("AaBbCcDdEeFfGgHhIi",
                            style.Font.GetFont(),
                            textFillBrush, rcText,
                            new StringFormat()
                            {
                                Alignment = StringAlignment.Near,
                                LineAlignment = StringAlignment.Center,
                                FormatFlags = StringFormatFlags.NoWrap,
                                Trimming = StringTrimming.None
                            });
                    }

                    // The style name is centred in the strip and trimmed with an ellipsis when it
                    // is too long.
                    g.DrawString(style.Name,
                        new System.Drawing.Font("Tahoma", 8),
                        System.Drawing.Brushes.Black, rcName,
                        new StringFormat()
                        {
                            Alignment = StringAlignment.Center,
                            FormatFlags = StringFormatFlags.LineLimit,
                            Trimming = StringTrimming.EllipsisCharacter
                        });
                    
                    // The border is drawn last, over the fill and the sample text, using
                    // Unit.Pixel as the unit.
                    if (style.Border != null)
                    {
                        style.Border.DrawBorder(g, rcText, Unit.Pixel);
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// Opens the document style sheet editor. On OK, the change is recorded as an undoable
        /// command before the new sheet is assigned, then the view is updated as a document change.
        /// </summary>
        private void ShowDocumentStyles()
        {
            if (_designer != null && _designer.Document != null)
            {
                using (IStyleSheetEditorForm dlg = ReportingFormFactory.Factory.CreateStyleSheetEditorForm(_designer.Document.StyleSheet, _designer))
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        _designer.AddCommand(new GarteTo.Framework.Model.CommandsModel.ChangePropertyCommand(
                            _designer.Document, "StyleSheet", 
                            dlg.StyleSheet, _designer.Document.StyleSheet));

                        _designer.Document.StyleSheet = dlg.StyleSheet;

                        DesignerToolArgs a = new DesignerToolArgs();
                        a.DocumentChanged = true;
                        _designer.UpdateView(a);
                    }
                }
            }
        }

        /// <summary>
        /// Unhooks the three gallery handlers, disposes the gallery's inner Gallery and the ribbon
        /// item, then calls the base Dispose.
        /// </summary>
        public override void Dispose()
        {
            if (_stylesGallery != null)
            {
                _stylesGallery.SelectedIndexChanged -= new EventHandler(_stylesGallery_SelectedIndexChanged);
                _stylesGallery.TrackingImage -= new EventHandler<ImageSelectEventArgs>(_stylesGallery_TrackingImage);
                _stylesGallery.GalleryDropMenu -= new EventHandler<GalleryDropMenuEventArgs>(_stylesGallery_GalleryDropMenu);

                _stylesGallery.Gallery.Dispose();
                _stylesGallery.Dispose();
            }
            base.Dispose();
        }
    }
}
