/*
 * A WinForms user control offers three radio-button groups: horizontal alignment, vertical
 * alignment, and the bound an alignment works within (page, selection or band). HAlign and VAlign
 * translate between the checked button of their group and an AlignAction value, while
 * AlignBoundKind only reads its group. Every radio button reports to one CheckedChanged handler,
 * which raises AlignChanged once per new selection unless the HAlign or VAlign setters are the
 * cause. Captions are registered as localization binds during construction and applied when the
 * control loads.
 */
using GarteTo.Framework.Localization;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarteTo.Reporting.Designer
{
    internal class AlignControl : UserControl
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox hAlignGroupBox;
        private FlowLayoutPanel flowLayoutPanel1;
        private RadioButton hAlignNoneRadioButton;
        private RadioButton hAlignLeftRadioButton;
        private RadioButton hAlignCenterRadioButton;
        private RadioButton hAlignRightRadioButton;
        private RadioButton hAlignJustifyRadioButton;
        private GroupBox vAlignGroupBox;
        private TableLayoutPanel tableLayoutPanel2;
        private RadioButton vAlignNoneRadioButton;
        private RadioButton vAlignTopRadioButton;
        private RadioButton vAlignCenterRadioButton;
        private RadioButton vAlignBottomRadioButton;
        private RadioButton vAlignJustifyRadioButton;
        private GroupBox withinGroupBox;
        private TableLayoutPanel tableLayoutPanel3;
        private RadioButton pageRadioButton;
        private RadioButton selectionRadioButton;
        private RadioButton bandRadioButton;
        private LocalizationProvider lp;

        /// <summary>
        /// Set to false for the whole of the HAlign and VAlign setters so their programmatic check
        /// changes raise no AlignChanged, then back to true at their end.
        /// </summary>
        bool doFireChangeEvent = true;

        #region eventAlignChanged

        /// <summary>
        /// Backing delegate for AlignChanged; it is null while nobody subscribes, which the handler
        /// tests before invoking.
        /// </summary>
        event EventHandler alignChanged;

        /// <summary>
        /// Occurs when the align changed
        /// </summary>
        public event EventHandler AlignChanged
        {
            add { alignChanged += value; }
            remove { alignChanged -= value; }
        }

        #endregion

        /// <summary>
        /// Initialize instance of class <see cref="AlignControl"/>
        /// </summary>
        public AlignControl()
        {
            InitializeComponent();
        }

        #region propertyHAlign

        /// <summary>
        /// Gets or sets value, which indicates selected HorizontalAlign
        /// </summary>
        public AlignAction HAlign
        {
            // Tests Left, Center, Right and Justify in that order; None is the fallback, so any
            // state where none of those four is checked yields AlignAction.None.
            get
            {
                if (hAlignLeftRadioButton.Checked)
                {
                    return AlignAction.Near;
                }
                else if (hAlignCenterRadioButton.Checked)
                {
                    return AlignAction.Center;
                }
                else if (hAlignRightRadioButton.Checked)
                {
                    return AlignAction.Far;
                }
                else if (hAlignJustifyRadioButton.Checked)
                {
                    return AlignAction.Justify;
                }

                return AlignAction.None;
            }
            set
            {
                // Each assignment below toggles a radio button and would otherwise reach
                // AlignComponent_CheckedChanged. For example, value Center sets only the Center
                // button true and the other four false.
                doFireChangeEvent = false;
                hAlignLeftRadioButton.Checked = value == AlignAction.Near;

                hAlignCenterRadioButton.Checked = value == AlignAction.Center;

                hAlignRightRadioButton.Checked = value == AlignAction.Far;

                hAlignJustifyRadioButton.Checked = value == AlignAction.Justify;

                hAlignNoneRadioButton.Checked = value == AlignAction.None;

                doFireChangeEvent = true;
            }
        }

        #endregion

        #region propertyVAlign

        /// <summary>
        /// Gets or sets value, which indicates selected VAlign
        /// </summary>
        public AlignAction VAlign
        {
            // Same mapping as HAlign with Top as Near and Bottom as Far.
            get
            {
                if (vAlignTopRadioButton.Checked)
                {
                    return AlignAction.Near;
                }
                else if (vAlignCenterRadioButton.Checked)
                {
                    return AlignAction.Center;
                }
                else if (vAlignBottomRadioButton.Checked)
                {
                    return AlignAction.Far;
                }
                else if (vAlignJustifyRadioButton.Checked)
                {
                    return AlignAction.Justify;
                }

                return AlignAction.None;
            }
            set
            {
                // Suppression mirrors the HAlign setter; the flag is shared, so both setters rely
                // on it being true again afterwards.
                doFireChangeEvent = false;

                vAlignTopRadioButton.Checked = value == AlignAction.Near;

                vAlignCenterRadioButton.Checked = value == AlignAction.Center;

                vAlignBottomRadioButton.Checked = value == AlignAction.Far;

                vAlignJustifyRadioButton.Checked = value == AlignAction.Justify;

                vAlignNoneRadioButton.Checked = value == AlignAction.None;

                doFireChangeEvent = true;
            }
        }

        #endregion

        #region propertyAlignBoundKind

        /// <summary>
        /// Gets value, which indicates selected AlignBoundKind
        /// </summary>
        public AlignBoundKind AlignBoundKind
        {
            // Page is tested first, then Selection; every other state, Band checked or nothing
            // checked, gives Band. Selection starts checked in InitializeComponent.
            get { return pageRadioButton.Checked ? AlignBoundKind.Page : selectionRadioButton.Checked ? AlignBoundKind.Selection : AlignBoundKind.Band; }
        }

        #endregion

        /// <summary>
        /// Append localization
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after base.OnLoad, so Load subscribers still see the default captions set in
            // InitializeComponent.
            lp.Localize();
        }

        /// <summary>
        /// Within a group, WinForms raises CheckedChanged for the button being unchecked and for
        /// the one being checked; the Checked test keeps a single AlignChanged per selection.
        /// Changes in the Within group fire it too.
        /// </summary>
        void AlignComponent_CheckedChanged(object sender, EventArgs e)
        {
            if (alignChanged != null && doFireChangeEvent && ((RadioButton)sender).Checked)
            {
                alignChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout panels call this with no binds, producing an empty collection for them.
        /// </summary>
        static LocalizationBindCollection CreateBinds(LocalizationProvider provider, params LocalizationBind[] binds)
        {
            return new LocalizationBindCollection(provider, binds);
        }

        /// <summary>
        /// All binds target the Text property under one fixed scope; every call here passes the
        /// same string as key and text.
        /// </summary>
        static LocalizationBind TextBind(string key, string text)
        {
            return new LocalizationBind("Reporting.Designer.AlignControl", key, "Text", text);
        }

        /// <summary>
        /// Layout is suspended on each container while children are added and resumed at the end.
        /// Default checks (None, None, Selection) are set before their handlers are attached, so
        /// construction raises no AlignChanged.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel1 = new TableLayoutPanel();
            hAlignGroupBox = new GroupBox();
            flowLayoutPanel1 = new FlowLayoutPanel();
            hAlignNoneRadioButton = new RadioButton();
            hAlignLeftRadioButton = new RadioButton();
            hAlignCenterRadioButton = new RadioButton();
            hAlignRightRadioButton = new RadioButton();
            hAlignJustifyRadioButton = new RadioButton();
            vAlignGroupBox = new GroupBox();
            tableLayoutPanel2 = new TableLayoutPanel();
            vAlignNoneRadioButton = new RadioButton();
            vAlignTopRadioButton = new RadioButton();
            vAlignCenterRadioButton = new RadioButton();
            vAlignBottomRadioButton = new RadioButton();
            vAlignJustifyRadioButton = new RadioButton();
            withinGroupBox = new GroupBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            pageRadioButton = new RadioButton();
            selectionRadioButton = new RadioButton();
            bandRadioButton = new RadioButton();
            lp = new LocalizationProvider(components);
            tableLayoutPanel1.SuspendLayout();
            hAlignGroupBox.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            vAlignGroupBox.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            withinGroupBox.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(hAlignGroupBox, 0, 0);
            tableLayoutPanel1.Controls.Add(vAlignGroupBox, 0, 1);
            tableLayoutPanel1.Controls.Add(withinGroupBox, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            lp.SetLocalization(tableLayoutPanel1, CreateBinds(lp));
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(324, 188);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // hAlignGroupBox
            // 
            hAlignGroupBox.AutoSize = true;
            hAlignGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.SetColumnSpan(hAlignGroupBox, 2);
            hAlignGroupBox.Controls.Add(flowLayoutPanel1);
            hAlignGroupBox.Dock = DockStyle.Fill;
            lp.SetLocalization(hAlignGroupBox, CreateBinds(lp, TextBind("Horizontal", "Horizontal")));
            hAlignGroupBox.Location = new Point(3, 3);
            hAlignGroupBox.Name = "hAlignGroupBox";
            hAlignGroupBox.Size = new Size(318, 42);
            hAlignGroupBox.TabIndex = 0;
            hAlignGroupBox.TabStop = false;
            hAlignGroupBox.Text = "Horizontal";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flowLayoutPanel1.Controls.Add(hAlignNoneRadioButton);
            flowLayoutPanel1.Controls.Add(hAlignLeftRadioButton);
            flowLayoutPanel1.Controls.Add(hAlignCenterRadioButton);
            flowLayoutPanel1.Controls.Add(hAlignRightRadioButton);
            flowLayoutPanel1.Controls.Add(hAlignJustifyRadioButton);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            lp.SetLocalization(flowLayoutPanel1, CreateBinds(lp));
            flowLayoutPanel1.Location = new Point(3, 16);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(312, 23);
            flowLayoutPanel1.TabIndex = 0;
            // 
            // hAlignNoneRadioButton
            // 
            hAlignNoneRadioButton.AutoSize = true;
            hAlignNoneRadioButton.Checked = true;
            lp.SetLocalization(hAlignNoneRadioButton, CreateBinds(lp, TextBind("None", "None")));
            hAlignNoneRadioButton.Location = new Point(3, 3);
            hAlignNoneRadioButton.Margin = new Padding(3, 3, 10, 3);
            hAlignNoneRadioButton.Name = "hAlignNoneRadioButton";
            hAlignNoneRadioButton.Size = new Size(51, 17);
            hAlignNoneRadioButton.TabIndex = 0;
            hAlignNoneRadioButton.TabStop = true;
            hAlignNoneRadioButton.Text = "None";
            hAlignNoneRadioButton.UseVisualStyleBackColor = true;
            hAlignNoneRadioButton.CheckedChanged += AlignComponent_CheckedChanged;
            // 
            // hAlignLeftRadioButton
            // 
            hAlignLeftRadioButton.AutoSize = true;
            lp.SetLocalization(hAlignLeftRadioButton, CreateBinds(lp, TextBind("Left", "Left")));
            hAlignLeftRadioButton.Location = new Point(67, 3);
            hAlignLeftRadioButton.Margin = new Padding(3, 3, 10, 3);
            hAlignLeftRadioButton.Name = "hAlignLeftRadioButton";
            hAlignLeftRadioButton.Size = new Size(43, 17);
            hAlignLeftRadioButton.TabIndex = 1;
            hAlignLeftRadioButton.Text = "Left";
            hAlignLeftRadioButton.UseVisualStyleBackColor = true;
            hAlignLeftRadioButton.CheckedChanged += AlignComponent_CheckedChanged;
            // 
            // hAlignCenterRadioButton
            // 
            hAlignCenterRadioButton.AutoSize = true;
            lp.SetLocalization(hAlignCenterRadioButton, CreateBinds(lp, TextBind("Center", "Center")));
            hAlignCenterRadioButton.Location = new Point(123, 3);
            hAlignCenterRadioButton.Margin = new Padding(3, 3, 10, 3);
            hAlignCenterRadioButton.Name = "hAlignCenterRadioButton";
            hAlignCenterRadioButton.Size = new Size(56, 17);
            hAlignCenterRadioButton.TabIndex = 2;
            hAlignCenterRadioButton.Text = "Center";
            hAlignCenterRadioButton.UseVisualStyleBackColor = true;
            hAlignCenterRadioButton.CheckedChanged += AlignComponent_CheckedChanged;
            // 
            // hAlignRightRadioButton
            // 
            hAlignRightRadioButton.AutoSize = true;
            lp.SetLocalization(hAlignRightRadioButton, CreateBinds(lp, TextBind("Right", "Right")));
            hAlignRightRadioButton.Location = new Point(192, 3);
            hAlignRightRadioButton.Margin = new Padding(3, 3, 10, 3);
            hAlignRightRadioButton.Name = "hAlignRightRadioButton";
            hAlignRightRadioButton.Size = new Size(50, 17);
            hAlignRightRadioButton.TabIndex = 3;
            hAlignRightRadioButton.Text = "Right";
            hAlignRightRadioButton.UseVisualStyleBackColor = true;
            hAlignRightRadioButton.CheckedChanged += AlignComponent_CheckedChanged;
            // 
            // hAlignJustifyRadioButton
            // 
            hAlignJustifyRadioButton.AutoSize = true;
            lp.SetLocalization(hAlignJustifyRadioButton, CreateBinds(lp, TextBind("Justify", "Justify")));
            hAlignJustifyRadioButton.Location = new Point(255, 3);
            hAlignJustifyRadioButton.Name = "hAlignJustifyRadioButton";
            hAlignJustifyRadioButton.Size = new Size(54, 17);
            hAlignJustifyRadioButton.TabIndex = 4;
            hAlignJustifyRadioButton.Text = "Justify";
            hAlignJustifyRadioButton.UseVisualStyleBackColor = true;
            hAlignJustifyRadioButton.CheckedChanged += AlignComponent_CheckedChanged;
            // 
            // vAlignGroupBox
            // 
            vAlignGroupBox.AutoSize = true;
            vAlignGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            vAlignGroupBox.Controls.Add(tableLayoutPanel2);
            vAlignGroupBox.Dock = DockStyle.Fill;
            lp.SetLocalization(vAlignGroupBox, CreateBinds(lp, TextBind("Vertical", "Vertical")));
            vAlignGroupBox.Location = new Point(3, 51);
            vAlignGroupBox.Name = "vAlignGroupBox";
            vAlignGroupBox.Size = new Size(77, 134);
            vAlignGroupBox.TabIndex = 1;
            vAlignGroupBox.TabStop = false;
            vAlignGroupBox.Text = "Vertical";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel2.Controls.Add(vAlignNoneRadioButton, 0, 0);
            tableLayoutPanel2.Controls.Add(vAlignTopRadioButton, 0, 1);
            tableLayoutPanel2.Controls.Add(vAlignCenterRadioButton, 0, 2);
            tableLayoutPanel2.Controls.Add(vAlignBottomRadioButton, 0, 3);
            tableLayoutPanel2.Controls.Add(vAlignJustifyRadioButton, 0, 4);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            lp.SetLocalization(tableLayoutPanel2, CreateBinds(lp));
            tableLayoutPanel2.Location = new Point(3, 16);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 6;
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel2.Size = new Size(71, 115);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // vAlignNoneRadioButton
            // 
            vAlignNoneRadioButton.AutoSize = true;
            vAlignNoneRadioButton.Checked = true;
            vAlignNoneRadioButton.Dock = DockStyle.Fill;
            lp.SetLocalization(vAlignNoneRadioButton, CreateBinds(lp, TextBind("None", "None")));
            vAlignNoneRadioButton.Location = new Point(3, 3);
            vAlignNoneRadioButton.Margin = new Padding(3, 3, 10, 3);
            vAlignNoneRadioButton.Name = "vAlignNoneRadioButton";
            vAlignNoneRadioButton.Size = new Size(58, 17);
            vAlignNoneRadioButton.TabIndex = 0;
            vAlignNoneRadioButton.TabStop = true;
            vAlignNoneRadioButton.Text = "None";
            vAlignNoneRadioButton.UseVisualStyleBackColor = true;
            vAlignNoneRadioButton.CheckedChanged += AlignComponent_CheckedChanged;
            // 
            // vAlignTopRadioButton
            // 
            vAlignTopRadioButton.AutoSize = true;
            vAlignTopRadioButton.Dock = DockStyle.Fill;
            lp.SetLocalization(vAlignTopRadioButton, CreateBinds(lp, TextBind("Top", "Top")));
            vAlignTopRadioButton.Location = new Point(3, 26);
            vAlignTopRadioButton.Margin = new Padding(3, 3, 10, 3);
            vAlignTopRadioButton.Name = "vAlignTopRadioButton";
            vAlignTopRadioButton.Size = new Size(58, 17);
            vAlignTopRadioButton.TabIndex = 1;
            vAlignTopRadioButton.Text = "Top";
            vAlignTopRadioButton.UseVisualStyleBackColor = true;
            vAlignTopRadioButton.CheckedChanged += AlignComponent_CheckedChanged;
            // 
            // vAlignCenterRadioButton
            // 
            vAlignCenterRadioButton.AutoSize = true;
            vAlignCenterRadioButton.Dock = DockStyle.Fill;
            lp.SetLocalization(vAlignCenterRadioButton, CreateBinds(lp, TextBind("Center", "Center")));
            vAlignCenterRadioButton.Location = new Point(3, 49);
            vAlignCenterRadioButton.Margin = new Padding(3, 3, 10, 3);
            vAlignCenterRadioButton.Name = "vAlignCenterRadioButton";
            vAlignCenterRadioButton.Size = new Size(58, 17);
            vAlignCenterRadioButton.TabIndex = 2;
            vAlignCenterRadioButton.Text = "Center";
            vAlignCenterRadioButton.UseVisualStyleBackColor = true;
            vAlignCenterRadioButton.CheckedChanged += AlignComponent_CheckedChanged;
            // 
            // vAlignBottomRadioButton
            // 
            vAlignBottomRadioButton.AutoSize = true;
            vAlignBottomRadioButton.Dock = DockStyle.Fill;
            lp.SetLocalization(vAlignBottomRadioButton, CreateBinds(lp, TextBind("Bottom", "Bottom")));
            vAlignBottomRadioButton.Location = new Point(3, 72);
            vAlignBottomRadioButton.Margin = new Padding(3, 3, 10, 3);
            vAlignBottomRadioButton.Name = "vAlignBottomRadioButton";
            vAlignBottomRadioButton.Size = new Size(58, 17);
            vAlignBottomRadioButton.TabIndex = 3;
            vAlignBottomRadioButton.Text = "Bottom";
            vAlignBottomRadioButton.UseVisualStyleBackColor = true;
            vAlignBottomRadioButton.CheckedChanged += AlignComponent_CheckedChanged;
            // 
            // vAlignJustifyRadioButton
            // 
            vAlignJustifyRadioButton.AutoSize = true;
            vAlignJustifyRadioButton.Dock = DockStyle.Fill;
            lp.SetLocalization(vAlignJustifyRadioButton, CreateBinds(lp, TextBind("Justify", "Justify")));
            vAlignJustifyRadioButton.Location = new Point(3, 95);
            vAlignJustifyRadioButton.Margin = new Padding(3, 3, 10, 3);
            vAlignJustifyRadioButton.Name = "vAlignJustifyRadioButton";
            vAlignJustifyRadioButton.Size = new Size(58, 17);
            vAlignJustifyRadioButton.TabIndex = 4;
            vAlignJustifyRadioButton.Text = "Justify";
            vAlignJustifyRadioButton.UseVisualStyleBackColor = true;
            vAlignJustifyRadioButton.CheckedChanged += AlignComponent_CheckedChanged;
            // 
            // withinGroupBox
            // 
            withinGroupBox.AutoSize = true;
            withinGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            withinGroupBox.Controls.Add(tableLayoutPanel3);
            withinGroupBox.Dock = DockStyle.Fill;
            lp.SetLocalization(withinGroupBox, CreateBinds(lp, TextBind("Within", "Within")));
            withinGroupBox.Location = new Point(86, 51);
            withinGroupBox.Name = "withinGroupBox";
            withinGroupBox.Size = new Size(235, 134);
            withinGroupBox.TabIndex = 2;
            withinGroupBox.TabStop = false;
            withinGroupBox.Text = "Within";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel3.Controls.Add(pageRadioButton, 0, 0);
            tableLayoutPanel3.Controls.Add(selectionRadioButton, 0, 1);
            tableLayoutPanel3.Controls.Add(bandRadioButton, 0, 2);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            lp.SetLocalization(tableLayoutPanel3, CreateBinds(lp));
            tableLayoutPanel3.Location = new Point(3, 16);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 4;
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel3.Size = new Size(229, 115);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // pageRadioButton
            // 
            pageRadioButton.AutoSize = true;
            pageRadioButton.Dock = DockStyle.Fill;
            lp.SetLocalization(pageRadioButton, CreateBinds(lp, TextBind("Page", "Page")));
            pageRadioButton.Location = new Point(3, 3);
            pageRadioButton.Name = "pageRadioButton";
            pageRadioButton.Size = new Size(223, 17);
            pageRadioButton.TabIndex = 0;
            pageRadioButton.Text = "Page";
            pageRadioButton.UseVisualStyleBackColor = true;
            pageRadioButton.CheckedChanged += AlignComponent_CheckedChanged;
            // 
            // selectionRadioButton
            // 
            selectionRadioButton.AutoSize = true;
            selectionRadioButton.Checked = true;
            selectionRadioButton.Dock = DockStyle.Fill;
            lp.SetLocalization(selectionRadioButton, CreateBinds(lp, TextBind("Selection", "Selection")));
            selectionRadioButton.Location = new Point(3, 26);
            selectionRadioButton.Name = "selectionRadioButton";
            selectionRadioButton.Size = new Size(223, 17);
            selectionRadioButton.TabIndex = 1;
            selectionRadioButton.TabStop = true;
            selectionRadioButton.Text = "Selection";
            selectionRadioButton.UseVisualStyleBackColor = true;
            selectionRadioButton.CheckedChanged += AlignComponent_CheckedChanged;
            // 
            // bandRadioButton
            // 
            bandRadioButton.AutoSize = true;
            bandRadioButton.Dock = DockStyle.Fill;
            lp.SetLocalization(bandRadioButton, CreateBinds(lp, TextBind("Band", "Band")));
            bandRadioButton.Location = new Point(3, 49);
            bandRadioButton.Name = "bandRadioButton";
            bandRadioButton.Size = new Size(223, 17);
            bandRadioButton.TabIndex = 2;
            bandRadioButton.Text = "Band";
            bandRadioButton.UseVisualStyleBackColor = true;
            bandRadioButton.CheckedChanged += AlignComponent_CheckedChanged;
            // 
            // lp
            // 
            lp.SetLocalization(lp, CreateBinds(lp));
            // 
            // AlignControl
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(tableLayoutPanel1);
            lp.SetLocalization(this, CreateBinds(lp));
            Name = "AlignControl";
            Size = new Size(324, 188);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            hAlignGroupBox.ResumeLayout(false);
            hAlignGroupBox.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            vAlignGroupBox.ResumeLayout(false);
            vAlignGroupBox.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            withinGroupBox.ResumeLayout(false);
            withinGroupBox.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
