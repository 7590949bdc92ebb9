/*
 * A WinForms user control for choosing how to align things: a horizontal alignment, a vertical
 * alignment, and the bounds to align within, each picked from a group of Krypton radio buttons.
 * HAlign and VAlign translate between the checked button and an AlignAction value, while
 * AlignBoundKind can only be read. Every button's CheckedChanged event goes to one handler that
 * raises AlignChanged, except while a setter is updating buttons. Captions are bound to
 * localization keys in InitializeComponent and applied when the control loads.
 */
namespace GarteTo.Reporting.Designer
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ComponentFactory.Krypton.Toolkit;
    using GarteTo.Framework.Localization;

    internal class ModernAlignControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private KryptonGroupBox hAlignGroupBox;
        private FlowLayoutPanel flowLayoutPanel1;
        private KryptonRadioButton hAlignNoneRadioButton;
        private KryptonRadioButton hAlignLeftRadioButton;
        private KryptonRadioButton hAlignCenterRadioButton;
        private KryptonRadioButton hAlignRightRadioButton;
        private KryptonRadioButton hAlignJustifyRadioButton;
        private KryptonGroupBox vAlignGroupBox;
        private TableLayoutPanel tableLayoutPanel2;
        private KryptonRadioButton vAlignNoneRadioButton;
        private KryptonRadioButton vAlignTopRadioButton;
        private KryptonRadioButton vAlignCenterRadioButton;
        private KryptonRadioButton vAlignBottomRadioButton;
        private KryptonRadioButton vAlignJustifyRadioButton;
        private KryptonGroupBox withinGroupBox;
        private TableLayoutPanel tableLayoutPanel3;
        private KryptonRadioButton pageRadioButton;
        private KryptonRadioButton selectionRadioButton;
        private KryptonRadioButton bandRadioButton;
        private LocalizationProvider lp;

        public ModernAlignControl()
        {
            InitializeComponent();
        }

        public AlignAction HAlign
        {
            get
            {
                // Buttons are tested in order, and the first checked one wins. If no button in the
                // group is checked, the getter falls through to None.
                if (hAlignLeftRadioButton.Checked)
                    return AlignAction.Near;
                else if (hAlignCenterRadioButton.Checked)
                    return AlignAction.Center;
                else if (hAlignRightRadioButton.Checked)
                    return AlignAction.Far;
                else if (hAlignJustifyRadioButton.Checked)
                    return AlignAction.Justify;
                else
                    return AlignAction.None;
            }
            set
            {
                // The flag mutes AlignChanged while each button's Checked is rewritten, so code
                // setting the value gets no event back. If the value matches none of the five
                // cases, every button ends unchecked and the getter then reads None.
                doFireChangeEvent = false;
                hAlignLeftRadioButton.Checked = value == AlignAction.Near;
                hAlignCenterRadioButton.Checked = value == AlignAction.Center;
                hAlignRightRadioButton.Checked = value == AlignAction.Far;
                hAlignJustifyRadioButton.Checked = value == AlignAction.Justify;
                hAlignNoneRadioButton.Checked = value == AlignAction.None;
                doFireChangeEvent = true;
            }
        }

        public AlignAction VAlign
        {
            get
            {
                if (vAlignTopRadioButton.Checked)
                    return AlignAction.Near;
                else if (vAlignCenterRadioButton.Checked)
                    return AlignAction.Center;
                else if (vAlignBottomRadioButton.Checked)
                    return AlignAction.Far;
                else if (vAlignJustifyRadioButton.Checked)
                    return AlignAction.Justify;
                else
                    return AlignAction.None;
            }
            set
            {
                doFireChangeEvent = false;
                vAlignTopRadioButton.Checked = value == AlignAction.Near;
                vAlignCenterRadioButton.Checked = value == AlignAction.Center;
                vAlignBottomRadioButton.Checked = value == AlignAction.Far;
                vAlignJustifyRadioButton.Checked = value == AlignAction.Justify;
                vAlignNoneRadioButton.Checked = value == AlignAction.None;
                doFireChangeEvent = true;
            }
        }

        public AlignBoundKind AlignBoundKind
        {
            get
            {
                // Band is the fallback, including when no button is checked. There is no setter,
                // so the Selection default from InitializeComponent stays until the user changes
                // it.
                if (pageRadioButton.Checked)
                    return AlignBoundKind.Page;
                else if (selectionRadioButton.Checked)
                    return AlignBoundKind.Selection;
                else
                    return AlignBoundKind.Band;
            }
        }

        public event EventHandler AlignChanged;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This applies the texts bound in InitializeComponent, so it must run after that
            // method has registered the binds.
            lp.Localize();
		}
		
		/// <summary>
		/// Shared by the HAlign and VAlign setters and the CheckedChanged handler. It is true
		/// except during a setter.
		/// </summary>
		private bool doFireChangeEvent = true;

        private void AlignComponent_CheckedChanged(object sender, EventArgs e)
        {
            // Moving the check raises CheckedChanged on both the old button and the new one.
            // Testing Checked lets only the newly checked button raise AlignChanged, so one click
            // fires once.
            if (AlignChanged != null && doFireChangeEvent &&
                (sender as ComponentFactory.Krypton.Toolkit.KryptonRadioButton).Checked)
                AlignChanged(this, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Used for layout containers and the control itself, which have no text to localize.
        /// </summary>
        private LocalizationBindCollection NoBinds()
        {
            return new LocalizationBindCollection(lp, new LocalizationBind[0]);
        }

        /// <summary>
        /// Binds the control's Text property under the "Reporting.Designer.AlignControl" section.
        /// The same key is passed as both the lookup key and the last argument, so "Left" yields a
        /// bind keyed "Left".
        /// </summary>
        private LocalizationBindCollection TextBind(string key)
        {
            return new LocalizationBindCollection(lp, new LocalizationBind[] {
                new LocalizationBind("Reporting.Designer.AlignControl", key, "Text", key) });
        }

        /// <summary>
        /// Sets the starting choices to None for both alignment groups and Selection for the
        /// bounds. The lp provider is created on the components container, so Dispose releases it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.hAlignGroupBox = new KryptonGroupBox();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.hAlignNoneRadioButton = new KryptonRadioButton();
            this.hAlignLeftRadioButton = new KryptonRadioButton();
            this.hAlignCenterRadioButton = new KryptonRadioButton();
            this.hAlignRightRadioButton = new KryptonRadioButton();
            this.hAlignJustifyRadioButton = new KryptonRadioButton();
            this.vAlignGroupBox = new KryptonGroupBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.vAlignNoneRadioButton = new KryptonRadioButton();
            this.vAlignTopRadioButton = new KryptonRadioButton();
            this.vAlignCenterRadioButton = new KryptonRadioButton();
            this.vAlignBottomRadioButton = new KryptonRadioButton();
            this.vAlignJustifyRadioButton = new KryptonRadioButton();
            this.withinGroupBox = new KryptonGroupBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.pageRadioButton = new KryptonRadioButton();
            this.selectionRadioButton = new KryptonRadioButton();
            this.bandRadioButton = new KryptonRadioButton();
            this.lp = new LocalizationProvider(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.hAlignGroupBox.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.vAlignGroupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.withinGroupBox.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.hAlignGroupBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.vAlignGroupBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.withinGroupBox, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel1, NoBinds());
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(324, 188);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // hAlignGroupBox
            // 
            this.hAlignGroupBox.AutoSize = true;
            this.hAlignGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.hAlignGroupBox, 2);
            this.hAlignGroupBox.Panel.Controls.Add(this.flowLayoutPanel1);
            this.hAlignGroupBox.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.hAlignGroupBox, TextBind("Horizontal"));
            this.hAlignGroupBox.Location = new Point(3, 3);
            this.hAlignGroupBox.Name = "hAlignGroupBox";
            this.hAlignGroupBox.Size = new Size(318, 42);
            this.hAlignGroupBox.TabIndex = 0;
            this.hAlignGroupBox.TabStop = false;
            this.hAlignGroupBox.Text = "Horizontal";
            this.hAlignGroupBox.GroupBackStyle = (PaletteBackStyle)13;
            this.hAlignGroupBox.CaptionStyle = LabelStyle.NormalControl;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.hAlignNoneRadioButton);
            this.flowLayoutPanel1.Controls.Add(this.hAlignLeftRadioButton);
            this.flowLayoutPanel1.Controls.Add(this.hAlignCenterRadioButton);
            this.flowLayoutPanel1.Controls.Add(this.hAlignRightRadioButton);
            this.flowLayoutPanel1.Controls.Add(this.hAlignJustifyRadioButton);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.flowLayoutPanel1, NoBinds());
            this.flowLayoutPanel1.Location = new Point(3, 16);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(312, 23);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // hAlignNoneRadioButton
            // 
            this.hAlignNoneRadioButton.AutoSize = true;
            this.hAlignNoneRadioButton.Checked = true;
            this.lp.SetLocalization(this.hAlignNoneRadioButton, TextBind("None"));
            this.hAlignNoneRadioButton.Location = new Point(3, 3);
            this.hAlignNoneRadioButton.Margin = new Padding(3, 3, 10, 3);
            this.hAlignNoneRadioButton.Name = "hAlignNoneRadioButton";
            this.hAlignNoneRadioButton.Size = new Size(51, 17);
            this.hAlignNoneRadioButton.TabIndex = 0;
            this.hAlignNoneRadioButton.TabStop = true;
            this.hAlignNoneRadioButton.Text = "None";
            this.hAlignNoneRadioButton.CheckedChanged += new EventHandler(this.AlignComponent_CheckedChanged);
            // 
            // hAlignLeftRadioButton
            // 
            this.hAlignLeftRadioButton.AutoSize = true;
            this.lp.SetLocalization(this.hAlignLeftRadioButton, TextBind("Left"));
            this.hAlignLeftRadioButton.Location = new Point(67, 3);
            this.hAlignLeftRadioButton.Margin = new Padding(3, 3, 10, 3);
            this.hAlignLeftRadioButton.Name = "hAlignLeftRadioButton";
            this.hAlignLeftRadioButton.Size = new Size(43, 17);
            this.hAlignLeftRadioButton.TabIndex = 1;
            this.hAlignLeftRadioButton.Text = "Left";
            this.hAlignLeftRadioButton.CheckedChanged += new EventHandler(this.AlignComponent_CheckedChanged);
            // 
            // hAlignCenterRadioButton
            // 
            this.hAlignCenterRadioButton.AutoSize = true;
            this.lp.SetLocalization(this.hAlignCenterRadioButton, TextBind("Center"));
            this.hAlignCenterRadioButton.Location = new Point(123, 3);
            this.hAlignCenterRadioButton.Margin = new Padding(3, 3, 10, 3);
            this.hAlignCenterRadioButton.Name = "hAlignCenterRadioButton";
            this.hAlignCenterRadioButton.Size = new Size(56, 17);
            this.hAlignCenterRadioButton.TabIndex = 2;
            this.hAlignCenterRadioButton.Text = "Center";
            this.hAlignCenterRadioButton.CheckedChanged += new EventHandler(this.AlignComponent_CheckedChanged);
            // 
            // hAlignRightRadioButton
            // 
            this.hAlignRightRadioButton.AutoSize = true;
            this.lp.SetLocalization(this.hAlignRightRadioButton, TextBind("Right"));
            this.hAlignRightRadioButton.Location = new Point(192, 3);
            this.hAlignRightRadioButton.Margin = new Padding(3, 3, 10, 3);
            this.hAlignRightRadioButton.Name = "hAlignRightRadioButton";
            this.hAlignRightRadioButton.Size = new Size(50, 17);
            this.hAlignRightRadioButton.TabIndex = 3;
            this.hAlignRightRadioButton.Text = "Right";
            this.hAlignRightRadioButton.CheckedChanged += new EventHandler(this.AlignComponent_CheckedChanged);
            // 
            // hAlignJustifyRadioButton
            // 
            this.hAlignJustifyRadioButton.AutoSize = true;
            this.lp.SetLocalization(this.hAlignJustifyRadioButton, TextBind("Justify"));
            this.hAlignJustifyRadioButton.Location = new Point(255, 3);
            this.hAlignJustifyRadioButton.Name = "hAlignJustifyRadioButton";
            this.hAlignJustifyRadioButton.Size = new Size(54, 17);
            this.hAlignJustifyRadioButton.TabIndex = 4;
            this.hAlignJustifyRadioButton.Text = "Justify";
            this.hAlignJustifyRadioButton.CheckedChanged += new EventHandler(this.AlignComponent_CheckedChanged);
            // 
            // vAlignGroupBox
            // 
            this.vAlignGroupBox.AutoSize = true;
            this.vAlignGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.vAlignGroupBox.Panel.Controls.Add(this.tableLayoutPanel2);
            this.vAlignGroupBox.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.vAlignGroupBox, TextBind("Vertical"));
            this.vAlignGroupBox.Location = new Point(3, 51);
            this.vAlignGroupBox.Name = "vAlignGroupBox";
            this.vAlignGroupBox.Size = new Size(77, 134);
            this.vAlignGroupBox.TabIndex = 1;
            this.vAlignGroupBox.TabStop = false;
            this.vAlignGroupBox.Text = "Vertical";
            this.vAlignGroupBox.GroupBackStyle = (PaletteBackStyle)13;
            this.vAlignGroupBox.CaptionStyle = LabelStyle.NormalControl;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.vAlignNoneRadioButton, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.vAlignTopRadioButton, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.vAlignCenterRadioButton, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.vAlignBottomRadioButton, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.vAlignJustifyRadioButton, 0, 4);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel2, NoBinds());
            this.tableLayoutPanel2.Location = new Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(71, 115);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // vAlignNoneRadioButton
            // 
            this.vAlignNoneRadioButton.AutoSize = true;
            this.vAlignNoneRadioButton.Checked = true;
            this.vAlignNoneRadioButton.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.vAlignNoneRadioButton, TextBind("None"));
            this.vAlignNoneRadioButton.Location = new Point(3, 3);
            this.vAlignNoneRadioButton.Margin = new Padding(3, 3, 10, 3);
            this.vAlignNoneRadioButton.Name = "vAlignNoneRadioButton";
            this.vAlignNoneRadioButton.Size = new Size(58, 17);
            this.vAlignNoneRadioButton.TabIndex = 0;
            this.vAlignNoneRadioButton.TabStop = true;
            this.vAlignNoneRadioButton.Text = "None";
            this.vAlignNoneRadioButton.CheckedChanged += new EventHandler(this.AlignComponent_CheckedChanged);
            // 
            // vAlignTopRadioButton
            // 
            this.vAlignTopRadioButton.AutoSize = true;
            this.vAlignTopRadioButton.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.vAlignTopRadioButton, TextBind("Top"));
            this.vAlignTopRadioButton.Location = new Point(3, 26);
            this.vAlignTopRadioButton.Margin = new Padding(3, 3, 10, 3);
            this.vAlignTopRadioButton.Name = "vAlignTopRadioButton";
            this.vAlignTopRadioButton.Size = new Size(58, 17);
            this.vAlignTopRadioButton.TabIndex = 1;
            this.vAlignTopRadioButton.Text = "Top";
            this.vAlignTopRadioButton.CheckedChanged += new EventHandler(this.AlignComponent_CheckedChanged);
            // 
            // vAlignCenterRadioButton
            // 
            this.vAlignCenterRadioButton.AutoSize = true;
            this.vAlignCenterRadioButton.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.vAlignCenterRadioButton, TextBind("Center"));
            this.vAlignCenterRadioButton.Location = new Point(3, 49);
            this.vAlignCenterRadioButton.Margin = new Padding(3, 3, 10, 3);
            this.vAlignCenterRadioButton.Name = "vAlignCenterRadioButton";
            this.vAlignCenterRadioButton.Size = new Size(58, 17);
            this.vAlignCenterRadioButton.TabIndex = 2;
            this.vAlignCenterRadioButton.Text = "Center";
            this.vAlignCenterRadioButton.CheckedChanged += new EventHandler(this.AlignComponent_CheckedChanged);
            // 
            // vAlignBottomRadioButton
            // 
            this.vAlignBottomRadioButton.AutoSize = true;
            this.vAlignBottomRadioButton.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.vAlignBottomRadioButton, TextBind("Bottom"));
            this.vAlignBottomRadioButton.Location = new Point(3, 72);
            this.vAlignBottomRadioButton.Margin = new Padding(3, 3, 10, 3);
            this.vAlignBottomRadioButton.Name = "vAlignBottomRadioButton";
            this.vAlignBottomRadioButton.Size = new Size(58, 17);
            this.vAlignBottomRadioButton.TabIndex = 3;
            this.vAlignBottomRadioButton.Text = "Bottom";
            this.vAlignBottomRadioButton.CheckedChanged += new EventHandler(this.AlignComponent_CheckedChanged);
            // 
            // vAlignJustifyRadioButton
            // 
            this.vAlignJustifyRadioButton.AutoSize = true;
            this.vAlignJustifyRadioButton.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.vAlignJustifyRadioButton, TextBind("Justify"));
            this.vAlignJustifyRadioButton.Location = new Point(3, 95);
            this.vAlignJustifyRadioButton.Margin = new Padding(3, 3, 10, 3);
            this.vAlignJustifyRadioButton.Name = "vAlignJustifyRadioButton";
            this.vAlignJustifyRadioButton.Size = new Size(58, 17);
            this.vAlignJustifyRadioButton.TabIndex = 4;
            this.vAlignJustifyRadioButton.Text = "Justify";
            this.vAlignJustifyRadioButton.CheckedChanged += new EventHandler(this.AlignComponent_CheckedChanged);
            // 
            // withinGroupBox
            // 
            this.withinGroupBox.AutoSize = true;
            this.withinGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.withinGroupBox.Panel.Controls.Add(this.tableLayoutPanel3);
            this.withinGroupBox.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.withinGroupBox, TextBind("Within"));
            this.withinGroupBox.Location = new Point(86, 51);
            this.withinGroupBox.Name = "withinGroupBox";
            this.withinGroupBox.Size = new Size(235, 134);
            this.withinGroupBox.TabIndex = 2;
            this.withinGroupBox.TabStop = false;
            this.withinGroupBox.Text = "Within";
            this.withinGroupBox.GroupBackStyle = (PaletteBackStyle)13;
            this.withinGroupBox.CaptionStyle = LabelStyle.NormalControl;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.pageRadioButton, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.selectionRadioButton, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.bandRadioButton, 0, 2);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel3, NoBinds());
            this.tableLayoutPanel3.Location = new Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new Size(229, 115);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // pageRadioButton
            // 
            this.pageRadioButton.AutoSize = true;
            this.pageRadioButton.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.pageRadioButton, TextBind("Page"));
            this.pageRadioButton.Location = new Point(3, 3);
            this.pageRadioButton.Name = "pageRadioButton";
            this.pageRadioButton.Size = new Size(223, 17);
            this.pageRadioButton.TabIndex = 0;
            this.pageRadioButton.Text = "Page";
            this.pageRadioButton.CheckedChanged += new EventHandler(this.AlignComponent_CheckedChanged);
            // 
            // selectionRadioButton
            // 
            this.selectionRadioButton.AutoSize = true;
            this.selectionRadioButton.Checked = true;
            this.selectionRadioButton.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.selectionRadioButton, TextBind("Selection"));
            this.selectionRadioButton.Location = new Point(3, 26);
            this.selectionRadioButton.Name = "selectionRadioButton";
            this.selectionRadioButton.Size = new Size(223, 17);
            this.selectionRadioButton.TabIndex = 1;
            this.selectionRadioButton.TabStop = true;
            this.selectionRadioButton.Text = "Selection";
            this.selectionRadioButton.CheckedChanged += new EventHandler(this.AlignComponent_CheckedChanged);
            // 
            // bandRadioButton
            // 
            this.bandRadioButton.AutoSize = true;
            this.bandRadioButton.Dock = DockStyle.Fill;
            this.lp.SetLocalization(this.bandRadioButton, TextBind("Band"));
            this.bandRadioButton.Location = new Point(3, 49);
            this.bandRadioButton.Name = "bandRadioButton";
            this.bandRadioButton.Size = new Size(223, 17);
            this.bandRadioButton.TabIndex = 2;
            this.bandRadioButton.Text = "Band";
            this.bandRadioButton.CheckedChanged += new EventHandler(this.AlignComponent_CheckedChanged);
            // 
            // lp
            // 
            this.lp.SetLocalization(this.lp, NoBinds());
            // 
            // ModernAlignControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.lp.SetLocalization(this, NoBinds());
            this.Name = "AlignControl";
            this.Size = new Size(324, 188);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.hAlignGroupBox.ResumeLayout(false);
            this.hAlignGroupBox.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.vAlignGroupBox.ResumeLayout(false);
            this.vAlignGroupBox.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.withinGroupBox.ResumeLayout(false);
            this.withinGroupBox.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
