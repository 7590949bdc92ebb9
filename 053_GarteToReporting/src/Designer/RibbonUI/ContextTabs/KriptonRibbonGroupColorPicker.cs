/*
 * A split ribbon button whose drop-down offers theme, standard and recent color swatches plus a
 * "More Colors" dialog, and whose 16-pixel icon shows the chosen color as a strip along its bottom
 * edge. Picking a swatch or a dialog color sets SelectedColor, which records colors found in
 * neither palette in a newest-first list and redraws the icon, and then ColorChanged is raised.
 * Clicking the main part of the button raises ColorChanged for the current color, and hovering a
 * swatch raises ColorTracking. Each time the menu opens, the recent column is rebuilt from the
 * list and all three columns are synced to SelectedColor with their change handlers detached.
 */
namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ComponentFactory.Krypton.Ribbon;
    using ComponentFactory.Krypton.Toolkit;
    using GarteTo.Reporting.Designer.RibbonUI.Localization;
    using GarteTo.Reporting.Designer;
    using ComponentFactory.Krypton.Navigator;

    #endregion  // Using

    /// <summary>
    /// KryptonRibbonGroupButton with ContextMenu of the color picker.
    /// </summary>
    internal class KriptonRibbonGroupColorPicker : KryptonRibbonGroupButton
    {
        #region Events

        /// <summary>
        /// The ColorChanged event is raised when the selected color has changed.
        /// </summary>
        internal event EventHandler ColorChanged;

        /// <summary>
        /// The ColorTracking event is raised when the color under the mouse has changed temporarily.
        /// </summary>
        internal event ColorChangedEventHandler ColorTracking;

        #endregion  // Events

        #region Fields

        private KryptonContextMenu _contextMenu;
        private KryptonContextMenuHeading _themeColorsHeading;
        private KryptonContextMenuColorColumns _themeColorsColumns;
        private KryptonContextMenuHeading _standardColorsHeading;
        private KryptonContextMenuColorColumns _standardColorsColumns;
        private KryptonContextMenuHeading _recentColorsHeading;
        private KryptonContextMenuColorColumns _recentColorsColumns;
        private KryptonContextMenuSeparator _recentColorsSeparator;
        private KryptonContextMenuItems _moreColorsItems;
        private KryptonContextMenuItem _moreColorsItem;
        /// <summary>
        /// Cap on the recent list; set to 10 in the constructor and enforced by UpdateRecentColors.
        /// </summary>
        private int _maxRecentColors;                       // number of recently colors
        /// <summary>
        /// Newest first; holds only colors absent from both the theme and standard palettes.
        /// </summary>
        private List<Color> _recentColors;                  // recently colors
        private Color _selectedColor;                       // selected color

        private ObjectLocalizer _localizer;
    
        #endregion  // Fields

        #region Properties

        /// <summary>
        /// Gets or sets the selected color.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        public Color SelectedColor
        {
            get { return _selectedColor; }
            set
            {
                // An equal value skips the recent-list update, but the icon is still redrawn
                // below.
                if (!value.Equals(_selectedColor))
                {
                    // Color.Empty is stored as White, so the icon strip always has a color to
                    // paint.
                    if (value.Equals(Color.Empty))
                    {
                        _selectedColor = Color.White;
                    }
                    else
                    {
                        _selectedColor = value;
                    }

                    UpdateRecentColors(_selectedColor);
                }

                UpdateLineColorItemImage();
            }
        }

        #endregion  // Properties

        #region Constructor

        public KriptonRibbonGroupColorPicker(ReportDesigner designer, ObjectLocalizer localizer)
        {
            // As a split button, the main part raises Click and the arrow part opens the attached
            // context menu.
            this.ButtonType = GroupButtonType.Split;
            // This runs before the columns and the recent list exist, so the null checks in
            // UpdateRecentColors skip the recent-list step for this first color.
            this.SelectedColor = Color.Black;

            _maxRecentColors = 10;
            _recentColors = new List<Color>();
            _localizer = localizer;

            _contextMenu = new KryptonContextMenu();
            _themeColorsHeading = new KryptonContextMenuHeading();
            _themeColorsColumns = new KryptonContextMenuColorColumns(ColorScheme.OfficeThemes);
            _standardColorsHeading = new KryptonContextMenuHeading();
            _standardColorsColumns = new KryptonContextMenuColorColumns(ColorScheme.Basic16);
            _recentColorsHeading = new KryptonContextMenuHeading();
            _recentColorsColumns = new KryptonContextMenuColorColumns(ColorScheme.None);
            _recentColorsSeparator = new KryptonContextMenuSeparator();
            _moreColorsItems = new KryptonContextMenuItems();  // To show images on the left
            _moreColorsItem = new KryptonContextMenuItem();
            _moreColorsItem.Image = RibbonResources.MoreColors16;

            // The order of the Add calls sets the order top to bottom: theme, separator, standard,
            // separator, recent, recent separator, then the More Colors entry.
            _contextMenu.Items.Add(_themeColorsHeading);
            _contextMenu.Items.Add(_themeColorsColumns);
            _contextMenu.Items.Add(new KryptonContextMenuSeparator());
            _contextMenu.Items.Add(_standardColorsHeading);
            _contextMenu.Items.Add(_standardColorsColumns);
            _contextMenu.Items.Add(new KryptonContextMenuSeparator());
            _contextMenu.Items.Add(_recentColorsHeading);
            _contextMenu.Items.Add(_recentColorsColumns);
            _contextMenu.Items.Add(_recentColorsSeparator);
            _moreColorsItems.Items.Add(_moreColorsItem);
            _contextMenu.Items.Add(_moreColorsItems);

            _moreColorsItem.Click += new EventHandler(OnMoreColorsClick);
            _themeColorsColumns.SelectedColorChanged += new EventHandler<ColorEventArgs>(OnColumnsSelectedColorChanged);

            _themeColorsColumns.TrackingColor += new EventHandler<ColorEventArgs>(_themeColorsColumns_TrackingColor);
            
            _standardColorsColumns.SelectedColorChanged += new EventHandler<ColorEventArgs>(OnColumnsSelectedColorChanged);
            _standardColorsColumns.TrackingColor += new EventHandler<ColorEventArgs>(_standardColorsColumns_TrackingColor);
            
            _recentColorsColumns.SelectedColorChanged += new EventHandler<ColorEventArgs>(OnColumnsSelectedColorChanged);
            _recentColorsColumns.TrackingColor += new EventHandler<ColorEventArgs>(_recentColorsColumns_TrackingColor);

            // Opening refreshes the recent column and the swatch selection just before the menu is
            // shown.
            _contextMenu.Opening += new System.ComponentModel.CancelEventHandler(OnContextMenuOpening);
            this.KryptonContextMenu = _contextMenu;

            // UpdateLineColorItemImage copies ImageSmall and paints over it, so the base icon must
            // be set before it runs.
            this.ImageSmall = RibbonResources.BorderLineColor16;
            this.ImageLarge = RibbonResources.BorderLineColor16;
            this.Click += KriptonRibbonGroupColorPicker_Click;
            UpdateLineColorItemImage(); // do update images

            // Each call passes the object, a key, the property name "Text" and the default text
            // used for it.
            _localizer.Add(_themeColorsHeading, "ColorBtn.ThemeColors", "Text", "Theme Colors");
            _localizer.Add(_standardColorsHeading, "ColorBtn.StandardColors", "Text", "Standard Colors");
            _localizer.Add(_recentColorsHeading, "ColorBtn.RecentColors", "Text", "Recent Colors");
            _localizer.Add(_moreColorsItem, "ColorBtn.MoreColors", "Text", "More Colors...");
            
        }

        /// <summary>
        /// The three tracking handlers forward the hovered color in a new ColorEventArgs, with this
        /// button as the sender.
        /// </summary>
        void _recentColorsColumns_TrackingColor(object sender, ColorEventArgs e)
        {
            ColorTracking(this, new ColorEventArgs(e.Color));
        }

        void _standardColorsColumns_TrackingColor(object sender, ColorEventArgs e)
        {
            ColorTracking(this, new ColorEventArgs(e.Color));
        }

        void _themeColorsColumns_TrackingColor(object sender, ColorEventArgs e)
        {
            ColorTracking(this, new ColorEventArgs(e.Color));
        }


        /// <summary>
        /// The main part re-applies the current color: it raises ColorChanged without changing
        /// SelectedColor.
        /// </summary>
        void KriptonRibbonGroupColorPicker_Click(object sender, EventArgs e)
        {
            ColorChanged(this, new EventArgs());
        }

        #endregion  // Constructor

        #region Event handlers

        private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UpdateContextMenu();
        }

        /// <summary>
        /// Updates the context menu.
        /// </summary>
        private void UpdateContextMenu()
        {
            UpdateColorsContextMenu();
        }

        private void OnColumnsSelectedColorChanged(object sender, ColorEventArgs e)
        {
            // SelectedColor is set before raising the event, so handlers that read it see the new
            // color.
            SelectedColor = e.Color;

            ColorChanged(this, new EventArgs());
        }

        private void OnMoreColorsClick(object sender, EventArgs e)
        {
            // The dialog opens on the current color with its custom-color section expanded; Cancel
            // leaves the selection unchanged and raises nothing.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            colorDialog.Color = _selectedColor;

            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SelectedColor = colorDialog.Color;
                ColorChanged(this, new EventArgs());
            }
        }

        #endregion  // Event handlers

        #region Internal functions
        /// <summary>
        /// Signature of ColorTracking; the ColorEventArgs carries the color under the mouse.
        /// </summary>
        internal delegate void ColorChangedEventHandler(object Sender, ColorEventArgs e);
        
        /// <summary>
        /// Records a color in the recent list unless either palette already holds it, then redraws
        /// the icon.
        /// </summary>
        private void UpdateRecentColors(Color color)
        {
            if (_themeColorsColumns != null && _standardColorsColumns != null
                && !_themeColorsColumns.ContainsColor(color) && !_standardColorsColumns.ContainsColor(color))
            {
                bool hasColor = false;
                foreach (Color c in _recentColors)
                {
                    // Color.Equals compares the known-color identity as well as ARGB, so a named
                    // color and the same ARGB from FromArgb count as different entries.
                    if (c.Equals(color))
                    {
                        hasColor = true;
                        if (!_recentColorsColumns.SelectedColor.Equals(c))
                        {
                            break;
                        }

                        _recentColorsColumns.SelectedColor = c;
                        break;
                    }
                }

                // A color already in the list keeps its place and is not moved to the front.
                if (!hasColor)
                {
                    // Example: with the cap at 10 and 10 colors listed, inserting at index 0 makes
                    // 11, and RemoveRange(10, 1) drops the oldest.
                    _recentColors.Insert(0, color);
                    if (_recentColors.Count > _maxRecentColors)
                    {
                        _recentColors.RemoveRange(_maxRecentColors, _recentColors.Count - _maxRecentColors);
                    }
                }
            }

            UpdateLineColorItemImage();
        }

        private void UpdateLineColorItemImage()
        {
            // A copy is drawn on rather than ImageSmall itself, and the result replaces both the
            // small and the large image.
            Bitmap c = new Bitmap(ImageSmall);
            using (Graphics g = Graphics.FromImage(c))
            {
                // The 16x4 strip covers rows 12 to 15. White goes down first so a semi-transparent
                // color blends over white instead of over the previous strip.
                g.FillRectangle(new SolidBrush(Color.White), 0, 12, 16, 4);
                g.FillRectangle(new SolidBrush(_selectedColor), 0, 12, 16, 4);
            }

            ImageSmall = c;
            ImageLarge = c;
        }

        private void UpdateColorsContextMenu()
        {
            // Update the heading and columns
            _recentColorsHeading.Visible = _recentColorsColumns.Visible = _recentColorsSeparator.Visible = _recentColors.Count > 0;
            if (_recentColors.Count == 0)
            {
                _recentColorsColumns.SetCustomColors(null);
            }
            else
            {
                // Each recent color gets its own one-element array, so every swatch forms a
                // single-color column and the recent colors lie side by side in one row.
                Color[][] recentColors = new Color[_recentColors.Count][];
                for (int i = 0; i < _recentColors.Count; i++)
                {
                    recentColors[i] = new Color[] { _recentColors[i] };
                }

                _recentColorsColumns.SetCustomColors(recentColors);
            }

            UpdateColumnsSelectedColor();
        }

        /// <summary>
        /// The handlers are detached while the columns are assigned, so that syncing the selection
        /// on menu open does not call OnColumnsSelectedColorChanged and raise ColorChanged.
        /// </summary>
        private void UpdateColumnsSelectedColor()
        {
            _themeColorsColumns.SelectedColorChanged -= new EventHandler<ColorEventArgs>(OnColumnsSelectedColorChanged);
            _standardColorsColumns.SelectedColorChanged -= new EventHandler<ColorEventArgs>(OnColumnsSelectedColorChanged);
            _recentColorsColumns.SelectedColorChanged -= new EventHandler<ColorEventArgs>(OnColumnsSelectedColorChanged);

            // One chained assignment puts the same color into all three columns. The handlers are
            // reattached right after, so later clicks by the user are reported again.
            _themeColorsColumns.SelectedColor = _standardColorsColumns.SelectedColor = _recentColorsColumns.SelectedColor = _selectedColor;
            _themeColorsColumns.SelectedColorChanged += new EventHandler<ColorEventArgs>(OnColumnsSelectedColorChanged);
            _standardColorsColumns.SelectedColorChanged += new EventHandler<ColorEventArgs>(OnColumnsSelectedColorChanged);
            _recentColorsColumns.SelectedColorChanged += new EventHandler<ColorEventArgs>(OnColumnsSelectedColorChanged);
        }

        #endregion  // Internal functions
    }
}
