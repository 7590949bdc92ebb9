/*
 * Lets the user switch on and edit four headline bands (page header, report header, report footer
 * and page footer) while showing a preview of where they fall on a page. Each band is an
 * EditHeadlineSettings object created with the control; Load puts all four into the checked list.
 * Checking an item sets its IsUsed flag, and selecting an item shows its HeadlineSettings in the
 * property grid. Both actions invalidate the preview panel, whose Paint handler measures the used
 * bands, stacks them around a hatched content box and draws each band with its own style. The four
 * properties let a caller read a band's settings only while it is used; supplying a non-null value
 * marks that band used.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using GarteTo.Olap.Windows.Forms;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Localization;
using GarteTo.Olap.Export;
using GarteTo.Olap.Windows;

#endregion

namespace GarteTo.Olap.Windows.Forms
{
    /// <summary>
    /// Designer-built user control with a preview panel on the left, the band list at top right and
    /// the property grid below it.
    /// </summary>
    internal class HeadlineEditorControl : UserControl
    {
        #region Constructors

        public HeadlineEditorControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Represents the heading of the report
        /// </summary>
        internal HeadlineSettings Header
        {
            get
            {
                // An unchecked band reads as null even though its edited settings are still held,
                // so turning a band off discards nothing.
                if (header.IsUsed)
                    return header.EditHeadline;
                else
                    return null;
            }
            set
            {
                // A null value is ignored, so this setter can turn a band on but never off;
                // Footer, PageHeader and PageFooter follow the same rules.
                if (value != null)
                {
                    header.EditHeadline = value;
                    header.IsUsed = true;
                    // Before Load the list is still empty and this loop does nothing;
                    // HeadlineEditorControl_Load syncs the check marks again once the items are
                    // added.
                    UpdateCheckListboxChecked();
                }
            }
        }

        /// <summary>
        /// Represents the report footer
        /// </summary>
        internal HeadlineSettings Footer
        {
            get
            {
                if (footer.IsUsed)
                    return footer.EditHeadline;
                else
                    return null;
            }
            set
            {
                if (value != null)
                {
                    footer.EditHeadline = value;
                    footer.IsUsed = true;
                    UpdateCheckListboxChecked();          
                }
            }
        }

        /// <summary>
        /// Represents the header of page
        /// </summary>
        internal HeadlineSettings PageHeader
        {
            get
            {
                if (pageHeader.IsUsed)
                    return pageHeader.EditHeadline;
                else
                    return null;
            }
            set
            {
                if (value != null)
                {
                    pageHeader.EditHeadline = value;
                    pageHeader.IsUsed = true;
                    UpdateCheckListboxChecked();
                }                
            }
        }

        /// <summary>
        /// Represents the footer of page
        /// </summary>
        internal HeadlineSettings PageFooter
        {
            get
            {
                if (pageFooter.IsUsed)
                    return pageFooter.EditHeadline;
                else
                    return null;
            }
            set
            {
                if (value != null)
                {
                    pageFooter.EditHeadline = value;
                    pageFooter.IsUsed = true;
                    UpdateCheckListboxChecked();
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Converts the pixel rectangle to internal units, because GraphicStream works in those
        /// units, then fills it with a black-on-white forward-diagonal hatch.
        /// </summary>
        private void DrawBorder(GraphicStream stream, Rectangle rect)
        {
            Vector barBoundsInPixel = (Vector)rect.Size;
            Vector barBoundsInInternalUnit = barBoundsInPixel.ConvertUnits(Unit.Pixel, Unit.InternalUnit);

            Vector barLocationInPixel = (Vector)rect.Location;
            Vector barLocationInternalUnit = barLocationInPixel.ConvertUnits(Unit.Pixel, Unit.InternalUnit);

            VectorRectangle barBoundsInternalUnit =
                new VectorRectangle(barLocationInternalUnit, barBoundsInInternalUnit);

            HatchFill barFill = new HatchFill(Color.Black, Color.White, System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal);
            stream.FillRectangle(barFill, barBoundsInternalUnit);
        }

        private void examplePanel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            
            // The checkerboard goes first so that bands and the content box are painted over it.
            DrawBack(examplePanel1.Bounds, graphics);
            // Starts at 1 so the content box, which receives the leftover height minus one, stays
            // inside the panel.
            int curHeight = 1;
            int headlineWidth = examplePanel1.Bounds.Width - 1;
            foreach (EditHeadlineSettings ehs in checkedListBox1.Items)
            {
                if (ehs.IsUsed)
                {
                    // Every used band is measured at the full width minus one pixel before any
                    // band is drawn, since the content box height depends on their sum.
                    ehs.EditHeadline.CalculateTextHeight(headlineWidth);
                    curHeight += ehs.EditHeadline.Height;
                }
            }
            localizablePropertyGrid1.Refresh();
            int y = 0;
            // Page header and page footer span the full width, while header, footer and content
            // use three quarters of it; the vertical order is fixed here and does not follow the
            // list order.
            if (pageHeader.IsUsed)
            {
                Rectangle recPh = new Rectangle(new Point(0, y), new Size(examplePanel1.Width - 1, pageHeader.EditHeadline.Height));
                PaintHeadline(graphics, pageHeader, recPh);
                y += pageHeader.EditHeadline.Height;
            }
            if (header.IsUsed)
            {
                Rectangle recHeader = new Rectangle(new Point(0, y), new Size(examplePanel1.Width * 3 / 4, header.EditHeadline.Height));
                PaintHeadline(graphics, header, recHeader);
                y += header.EditHeadline.Height;
            }


            // Example: panel height 428 with a page header of 20 and a header of 30 gives
            // curHeight 51 and i 377. The content box then starts at y 50, is 376 high, and its
            // label sits at y 50 + 188 = 238.
            int i = examplePanel1.Bounds.Height - curHeight;
            Rectangle contentRect = new Rectangle(new Point(0, y), new Size(examplePanel1.Bounds.Width * 3 / 4, i - 1));
            int contentTextPositon = y + i / 2;
            graphics.DrawRectangle(Pens.Black, contentRect);
            y += contentRect.Height;


            if (footer.IsUsed)
            {
                Rectangle recFooter = new Rectangle(new Point(0, y), new Size(examplePanel1.Width * 3 / 4, footer.EditHeadline.Height));
                PaintHeadline(graphics, footer, recFooter);
                y += footer.EditHeadline.Height;
            }
            if (pageFooter.IsUsed)
            {
                Rectangle recPf = new Rectangle(new Point(0, y), new Size(examplePanel1.Width - 1, pageFooter.EditHeadline.Height));
                PaintHeadline(graphics, pageFooter, recPf);
                y += pageFooter.EditHeadline.Height;
            }
            // Wraps the same Graphics so the hatch and the label can be drawn in internal units.
            GDIPlusStream stream = new GDIPlusStream(e.Graphics);

            DrawBorder(stream, contentRect);
            // The label is drawn only when the box is taller than 12 pixels, centred horizontally
            // on the box.
            if (contentRect.Height > 12)
                stream.DrawText(Language.CurrentLanguage.GetString("Reporting.Controls", "Content", "Content"),
                                new Font(Font.FontFamily, 12),
                                Color.Red,
                                new Vector(contentRect.Width / 2, contentTextPositon).ConvertUnits(Unit.Pixel, Unit.InternalUnit), 5);
        }

        private void PaintHeadline(Graphics g, EditHeadlineSettings headline, Rectangle rec)
        {
            HeadlineSettings hp = headline.EditHeadline;
            DrawTextCell(g, rec, hp.Text, hp.Style);
            g.DrawRectangle(Pens.Black, rec);
        }

        /// <summary>
        /// Draws a gray and white checkerboard ten tiles high. Example: for a 495 by 428 panel,
        /// rectSize is 42 and 11 columns are stepped 42 apart, each tile 49 by 42, so later tiles
        /// overlap earlier ones. Nothing is drawn when the height is under 10.
        /// </summary>
        private void DrawBack(Rectangle rec, Graphics g)
        {
            int rectSize = rec.Height / 10;
            if (rectSize <= 0)
                return;
            int countRects = rec.Width / rectSize;
            SolidBrush brush1 = new SolidBrush(Color.FromArgb(204, 204, 204));
            SolidBrush brush2 = new SolidBrush(Color.White);
            SolidBrush brush = null;
            for (int i = 0; i < countRects; i++)
            {
                int x = rectSize * i;
                for (int j = 0; j < 10; j++)
                {
                    int y = rectSize * j;
                    Rectangle r = new Rectangle(rec.X + x, rec.Y + y, rec.Width / 10, rec.Height / 10);
                    if ((i + j) % 2 == 1) brush = brush1;
                    else brush = brush2;

                    g.FillRectangle(brush, r);
                }
            }
        }

        /// <summary>
        /// Printing the rectangle cell
        /// </summary>
        /// <param name="graphics">Draw surface</param>
        /// <param name="bounds">Cell edges</param>
        /// <param name="text">Text in cell</param>
        /// <param name="style">Style of the cell</param>
        private void DrawTextCell(Graphics graphics, Rectangle bounds, string text, CellStyle style)
        {
            // The background is filled before the text so the text stays visible; the brush is
            // disposed after the fill.
            using (Brush backBrush = GetBackBrush(bounds, style))
                graphics.FillRectangle(backBrush, bounds);                           
            DrawText(graphics, bounds, text, style);
        }

        private Brush GetBackBrush(RectangleF bounds, CellStyle style)
        {
            Brush backBrush;
            // A solid brush is used for no gradient or for a rectangle under one pixel, because
            // LinearGradientBrush rejects an empty rectangle. Any gradient other than Horizontal
            // is drawn vertically.
            if ((style.Gradient == Gradient.None) || (bounds.Height < 1) || (bounds.Width < 1))                        
                backBrush = new SolidBrush(style.BackColor);                        
            else
            {
                System.Drawing.Drawing2D.LinearGradientMode mode = style.Gradient == Gradient.Horizontal ? System.Drawing.Drawing2D.LinearGradientMode.Horizontal : System.Drawing.Drawing2D.LinearGradientMode.Vertical;                           
                backBrush = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, style.BackColor, style.GradientBackColor, mode);
            }
            return backBrush;
        }

        private void DrawText(Graphics graphics, RectangleF bounds, string text, CellStyle style)
        {
            StringFormat format = new StringFormat();
            format.Alignment = GetHStringAligmen(style.ContentAlignment);
            format.LineAlignment = GetVStringAligmen(style.ContentAlignment);
            // NoWrap keeps the headline on a single line within the cell bounds.
            format.FormatFlags = StringFormatFlags.NoWrap;
            using (Brush foreBrush = new SolidBrush(style.ForeColor))            
                graphics.DrawString(text, style.Font, foreBrush, bounds, format);            
        }

        /// <summary>
        /// Right-hand alignments map to Far and left-hand ones to Near; the centre column and any
        /// other value map to Center.
        /// </summary>
        private StringAlignment GetHStringAligmen(ContentAlignment aligment)
        {
            if (aligment == ContentAlignment.TopRight ||
                aligment == ContentAlignment.MiddleRight ||
                aligment == ContentAlignment.BottomRight)
                return StringAlignment.Far;
            if (aligment == ContentAlignment.TopLeft ||
                aligment == ContentAlignment.MiddleLeft ||
                aligment == ContentAlignment.BottomLeft)
                return StringAlignment.Near;
            return StringAlignment.Center;
        }

        /// <summary>
        /// Bottom alignments map to Far and top ones to Near; the middle row maps to Center.
        /// </summary>
        private StringAlignment GetVStringAligmen(ContentAlignment aligment)
        {
            if (aligment == ContentAlignment.BottomCenter ||
                aligment == ContentAlignment.BottomLeft ||
                aligment == ContentAlignment.BottomRight)
                return StringAlignment.Far;
            if (aligment == ContentAlignment.TopCenter ||
                aligment == ContentAlignment.TopLeft ||
                aligment == ContentAlignment.TopRight)
                return StringAlignment.Near;
            return StringAlignment.Center;
        }

        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid edits the same HeadlineSettings instance that Paint reads, so the repaint
            // shows the edits.
            localizablePropertyGrid1.SelectedObject = ((EditHeadlineSettings)checkedListBox1.SelectedItem).EditHeadline;
            examplePanel1.Invalidate();
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so the new state is the opposite of
        /// CurrentValue. SetItemChecked in UpdateCheckListboxChecked also raises this event and
        /// writes back the value IsUsed already holds.
        /// </summary>
        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ((EditHeadlineSettings)(checkedListBox1.Items[e.Index])).IsUsed = !(e.CurrentValue == CheckState.Checked);
            examplePanel1.Invalidate();
        }

        private void headerLinePropertyGrid_PropertyValueChanged(object s,PropertyValueChangedEventArgs e)
        {
            examplePanel1.Invalidate();
        }

        private void HeadlineEditorControl_Load(object sender, EventArgs e)
        {
            // The insertion order is the order shown in the list; the preview lays bands out by
            // fixed code instead.
            checkedListBox1.Items.Add(pageHeader);
            checkedListBox1.Items.Add(header);
            checkedListBox1.Items.Add(footer);
            checkedListBox1.Items.Add(pageFooter);

            UpdateCheckListboxChecked();

        }

        /// <summary>
        /// base.OnLoad raises Load, so the list is filled before localization is applied.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            localizationProvider1.Localize();
        }

        private void UpdateCheckListboxChecked()
        {
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                // Items must all be EditHeadlineSettings, since each one is cast to read its flag.
                checkedListBox1.SetItemChecked(i, ((EditHeadlineSettings)(checkedListBox1.Items[i])).IsUsed);
            }
        }

        #region Private Fields

        /// <summary>
        /// Pairs a display name with an on/off flag and its own HeadlineSettings; ToString supplies
        /// the text the checked list shows.
        /// </summary>
        private class EditHeadlineSettings
        {
            #region Available properties

            private string name;
            private bool isUsed;
            private HeadlineSettings editHeadline = new HeadlineSettings();

            #endregion

            #region Properties

            public EditHeadlineSettings(string name)
            {
                this.name = name;
                // A new band's headline text starts as its localized name.
                EditHeadline.Text = name;
            }

            public bool IsUsed
            {
                get { return isUsed; }
                set { isUsed = value; }
            }

            public HeadlineSettings EditHeadline
            {
                get { return editHeadline; }
                set { editHeadline = value; }
            }

            #endregion

            public override string ToString()
            {
                return name;
            }
           
        }

        /// <summary>
        /// The display names are looked up in the current language once, when the control is
        /// constructed.
        /// </summary>
        private EditHeadlineSettings header = new EditHeadlineSettings(Language.CurrentLanguage.GetString("Reporting.Controls", "Header", "Header"));
        private EditHeadlineSettings footer = new EditHeadlineSettings(Language.CurrentLanguage.GetString("Reporting.Controls", "Footer", "Footer"));
        private EditHeadlineSettings pageHeader = new EditHeadlineSettings(Language.CurrentLanguage.GetString("Reporting.Controls", "PageHeader", "PageHeader"));
        private EditHeadlineSettings pageFooter = new EditHeadlineSettings(Language.CurrentLanguage.GetString("Reporting.Controls", "PageFooter", "PageFooter"));

        #endregion

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox HeadlineSettingsGroupBox;
        private ExamplePanel examplePanel1;
        private CheckedListBox checkedListBox1;
        private LocalizationProvider localizationProvider1;
        private LocalizablePropertyGrid localizablePropertyGrid1;

        protected override void Dispose(bool disposing)
        {
            // Only components is disposed here; the child controls are released by the base
            // Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two columns of about 75 and 25 percent. The preview spans both rows on the
        /// left, and the right column holds the band list above the property grid. It also wires
        /// the Paint, list and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.HeadlineSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.examplePanel1 = new GarteTo.Framework.Drawing.Design.ExamplePanel();
            this.localizationProvider1 = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
            this.localizablePropertyGrid1 = new GarteTo.Framework.Windows.Forms.LocalizablePropertyGrid();
            this.tableLayoutPanel1.SuspendLayout();
            this.HeadlineSettingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 74.59138F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.40862F));
            this.tableLayoutPanel1.Controls.Add(this.HeadlineSettingsGroupBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.examplePanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.localizablePropertyGrid1, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24.22045F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75.77956F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(673, 434);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // HeadlineSettingsGroupBox
            // 
            this.HeadlineSettingsGroupBox.AutoSize = true;
            this.HeadlineSettingsGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.HeadlineSettingsGroupBox.Controls.Add(this.checkedListBox1);
            this.HeadlineSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.HeadlineSettingsGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Olap.Windows.Forms.HeadlineEditorControl", "Headline", "Text", "Headline")}));
            this.HeadlineSettingsGroupBox.Location = new System.Drawing.Point(504, 3);
            this.HeadlineSettingsGroupBox.Name = "HeadlineSettingsGroupBox";
            this.HeadlineSettingsGroupBox.Size = new System.Drawing.Size(166, 99);
            this.HeadlineSettingsGroupBox.TabIndex = 2;
            this.HeadlineSettingsGroupBox.TabStop = false;
            this.HeadlineSettingsGroupBox.Text = "Headline";
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox1.FormattingEnabled = true;
            this.localizationProvider1.SetLocalization(this.checkedListBox1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.checkedListBox1.Location = new System.Drawing.Point(3, 16);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(160, 79);
            this.checkedListBox1.TabIndex = 0;
            this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            // 
            // examplePanel1
            // 
            this.examplePanel1.AutoSize = true;
            this.examplePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.examplePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.examplePanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.examplePanel1.Location = new System.Drawing.Point(3, 3);
            this.examplePanel1.Name = "examplePanel1";
            this.tableLayoutPanel1.SetRowSpan(this.examplePanel1, 2);
            this.examplePanel1.Size = new System.Drawing.Size(495, 428);
            this.examplePanel1.TabIndex = 3;
            this.examplePanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.examplePanel1_Paint);
            // 
            // localizationProvider1
            // 
            this.localizationProvider1.SetLocalization(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            // 
            // localizablePropertyGrid1
            // 
            this.localizablePropertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localizationProvider1.SetLocalization(this.localizablePropertyGrid1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.localizablePropertyGrid1.Location = new System.Drawing.Point(504, 108);
            this.localizablePropertyGrid1.Name = "localizablePropertyGrid1";
            this.localizablePropertyGrid1.Size = new System.Drawing.Size(166, 323);
            this.localizablePropertyGrid1.TabIndex = 4;
            // 
            // HeadlineEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.localizationProvider1.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.localizationProvider1, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.Name = "HeadlineEditorControl";
            this.Size = new System.Drawing.Size(673, 434);
            this.Load += new System.EventHandler(this.HeadlineEditorControl_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.HeadlineSettingsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
