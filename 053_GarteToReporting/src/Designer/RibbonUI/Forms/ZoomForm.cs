/*
 * Runs a modal zoom dialog. The caller sets Zoom before showing it, and after it closes Zoom holds
 * the chosen mode and scale. Each radio button stores its meaning in its Tag: a positive
 * percentage, 0 for the percentage typed in the custom text box, -1 for page width, and -2 for
 * whole page. On Shown the form localizes its texts and checks the button that matches the
 * incoming Zoom. Only then does it hook the CheckedChanged and TextChanged handlers, so the
 * initial selection does not rewrite Zoom. Later button changes and the final FormClosing both go
 * through GetZoom, which turns the checked button's Tag into a new Zoom.
 */
namespace GarteTo.Reporting.Designer.RibbonUI.Forms
{
    using ComponentFactory.Krypton.Toolkit;
    using GarteTo.Framework.Localization;
    using GarteTo.Framework.Utilities;
    using GarteTo.Framework.Windows.Forms;
    using GarteTo.Reporting.View;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ZoomForm : KryptonForm, IZoomForm, IFormBase, IDisposable
    {
        /// <summary>
        /// Backing value for Zoom. It must be non-null before Shown, because
        /// InitializeRadioButtonCheckState reads its Scale and Mode.
        /// </summary>
        private Zoom _zoom;
        /// <summary>
        /// The button whose Tag GetZoom parses. InitializeRadioButtonCheckState sets it for scale
        /// modes but not for page modes, so in a page mode it stays null until the user checks a
        /// button.
        /// </summary>
        private KryptonRadioButton checkedRadioButton;
        /// <summary>
        /// Owns the localization provider and is disposed in Dispose.
        /// </summary>
        private IContainer components = null;
        private LocalizationProvider lp;
        private TableLayoutPanel mainTableLayoutPanel;
        private KryptonLabel zoomLabel;
        private KryptonRadioButton zoom200RadioButton;
        private KryptonRadioButton zoom100RadioButton;
        private KryptonRadioButton zoom75RadioButton;
        private KryptonRadioButton zoom50RadioButton;
        private KryptonRadioButton zoom25RadioButton;
        private KryptonRadioButton zoomPageWidthRadioButton;
        private KryptonRadioButton zoomWholePageRadioButton;
        private TableLayoutPanel zoomCustomTableLayoutPanel;
        private KryptonRadioButton zoomCustomRadioButton;
        private KryptonTextBox zoomCustomTextBox;
        private KryptonLabel percentLabel;
        private TableLayoutPanel buttonsTableLayoutPanel;
        private KryptonButton okButton;
        private KryptonButton cancelButton;

        public ZoomForm()
        {
            this.InitializeComponent();
            // These bindings enable the text box and percent label only while the custom button is
            // checked.
            this.zoomCustomTextBox.DataBindings.Add("Enabled", this.zoomCustomRadioButton, "Checked");
            this.percentLabel.DataBindings.Add("Enabled", this.zoomCustomRadioButton, "Checked");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Tag strings set here are the codes GetZoom parses, and the custom text box is
        /// limited to three characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lp = new LocalizationProvider(this.components);
            this.mainTableLayoutPanel = new TableLayoutPanel();
            this.zoomLabel = new KryptonLabel();
            this.zoom200RadioButton = new KryptonRadioButton();
            this.zoom100RadioButton = new KryptonRadioButton();
            this.zoom75RadioButton = new KryptonRadioButton();
            this.zoom50RadioButton = new KryptonRadioButton();
            this.zoom25RadioButton = new KryptonRadioButton();
            this.zoomPageWidthRadioButton = new KryptonRadioButton();
            this.zoomWholePageRadioButton = new KryptonRadioButton();
            this.zoomCustomTableLayoutPanel = new TableLayoutPanel();
            this.zoomCustomRadioButton = new KryptonRadioButton();
            this.zoomCustomTextBox = new KryptonTextBox();
            this.percentLabel = new KryptonLabel();
            this.buttonsTableLayoutPanel = new TableLayoutPanel();
            this.okButton = new KryptonButton();
            this.cancelButton = new KryptonButton();
            this.mainTableLayoutPanel.SuspendLayout();
            this.zoomCustomTableLayoutPanel.SuspendLayout();
            this.buttonsTableLayoutPanel.SuspendLayout();
            base.SuspendLayout();
            this.lp.SetLocalization(this.lp, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.mainTableLayoutPanel.AutoSize = true;
            this.mainTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.mainTableLayoutPanel.BackColor = Color.Transparent;
            this.mainTableLayoutPanel.ColumnCount = 1;
            this.mainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.mainTableLayoutPanel.Controls.Add(this.zoomLabel, 0, 0);
            this.mainTableLayoutPanel.Controls.Add(this.zoom200RadioButton, 0, 1);
            this.mainTableLayoutPanel.Controls.Add(this.zoom100RadioButton, 0, 2);
            this.mainTableLayoutPanel.Controls.Add(this.zoom75RadioButton, 0, 3);
            this.mainTableLayoutPanel.Controls.Add(this.zoom50RadioButton, 0, 4);
            this.mainTableLayoutPanel.Controls.Add(this.zoom25RadioButton, 0, 5);
            this.mainTableLayoutPanel.Controls.Add(this.zoomPageWidthRadioButton, 0, 6);
            this.mainTableLayoutPanel.Controls.Add(this.zoomWholePageRadioButton, 0, 7);
            this.mainTableLayoutPanel.Controls.Add(this.zoomCustomTableLayoutPanel, 0, 8);
            this.mainTableLayoutPanel.Controls.Add(this.buttonsTableLayoutPanel, 0, 9);
            this.lp.SetLocalization(this.mainTableLayoutPanel, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.mainTableLayoutPanel.Location = new Point(22, 9);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.mainTableLayoutPanel.RowCount = 10;
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainTableLayoutPanel.Size = new Size(0xa8, 0x108);
            this.mainTableLayoutPanel.TabIndex = 1;
            this.lp.SetLocalization(this.zoomLabel, new LocalizationBindCollection(this.lp, new LocalizationBind[] { new LocalizationBind("GarteTo.Reporting.Designer.RibbonUI.Forms.ZoomForm", "ZoomLabel", "Text", "Zoom") }));
            this.zoomLabel.Location = new Point(0, 3);
            this.zoomLabel.Margin = new Padding(0, 3, 0, 3);
            this.zoomLabel.Name = "zoomLabel";
            this.zoomLabel.Size = new Size(0x2b, 20);
            this.zoomLabel.TabIndex = 0;
            this.zoomLabel.Values.Text = "Zoom";
            this.lp.SetLocalization(this.zoom200RadioButton, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.zoom200RadioButton.Location = new Point(12, 0x1d);
            this.zoom200RadioButton.Margin = new Padding(12, 3, 3, 3);
            this.zoom200RadioButton.Name = "zoom200RadioButton";
            this.zoom200RadioButton.Size = new Size(0x35, 20);
            this.zoom200RadioButton.TabIndex = 1;
            this.zoom200RadioButton.Tag = "200";
            this.zoom200RadioButton.Values.Text = "200%";
            this.lp.SetLocalization(this.zoom100RadioButton, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.zoom100RadioButton.Location = new Point(12, 0x37);
            this.zoom100RadioButton.Margin = new Padding(12, 3, 3, 3);
            this.zoom100RadioButton.Name = "zoom100RadioButton";
            this.zoom100RadioButton.Size = new Size(0x35, 20);
            this.zoom100RadioButton.TabIndex = 2;
            this.zoom100RadioButton.Tag = "100";
            this.zoom100RadioButton.Values.Text = "100%";
            this.lp.SetLocalization(this.zoom75RadioButton, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.zoom75RadioButton.Location = new Point(12, 0x51);
            this.zoom75RadioButton.Margin = new Padding(12, 3, 3, 3);
            this.zoom75RadioButton.Name = "zoom75RadioButton";
            this.zoom75RadioButton.Size = new Size(0x2e, 20);
            this.zoom75RadioButton.TabIndex = 3;
            this.zoom75RadioButton.Tag = "75";
            this.zoom75RadioButton.Values.Text = "75%";
            this.lp.SetLocalization(this.zoom50RadioButton, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.zoom50RadioButton.Location = new Point(12, 0x6b);
            this.zoom50RadioButton.Margin = new Padding(12, 3, 3, 3);
            this.zoom50RadioButton.Name = "zoom50RadioButton";
            this.zoom50RadioButton.Size = new Size(0x2e, 20);
            this.zoom50RadioButton.TabIndex = 4;
            this.zoom50RadioButton.Tag = "50";
            this.zoom50RadioButton.Values.Text = "50%";
            this.lp.SetLocalization(this.zoom25RadioButton, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.zoom25RadioButton.Location = new Point(12, 0x85);
            this.zoom25RadioButton.Margin = new Padding(12, 3, 3, 3);
            this.zoom25RadioButton.Name = "zoom25RadioButton";
            this.zoom25RadioButton.Size = new Size(0x2e, 20);
            this.zoom25RadioButton.TabIndex = 5;
            this.zoom25RadioButton.Tag = "25";
            this.zoom25RadioButton.Values.Text = "25%";
            this.lp.SetLocalization(this.zoomPageWidthRadioButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] { new LocalizationBind("GarteTo.Reporting.Designer.RibbonUI.Forms.ZoomForm", "ZoomPageWidth", "Text", "page width") }));
            this.zoomPageWidthRadioButton.Location = new Point(12, 0x9f);
            this.zoomPageWidthRadioButton.Margin = new Padding(12, 3, 3, 3);
            this.zoomPageWidthRadioButton.Name = "zoomPageWidthRadioButton";
            this.zoomPageWidthRadioButton.Size = new Size(0x54, 20);
            this.zoomPageWidthRadioButton.TabIndex = 6;
            this.zoomPageWidthRadioButton.Tag = "-1";
            this.zoomPageWidthRadioButton.Values.Text = "page width";
            this.lp.SetLocalization(this.zoomWholePageRadioButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] { new LocalizationBind("GarteTo.Reporting.Designer.RibbonUI.Forms.ZoomForm", "ZoomWholePage", "Text", "whole page") }));
            this.zoomWholePageRadioButton.Location = new Point(12, 0xb9);
            this.zoomWholePageRadioButton.Margin = new Padding(12, 3, 3, 3);
            this.zoomWholePageRadioButton.Name = "zoomWholePageRadioButton";
            this.zoomWholePageRadioButton.Size = new Size(0x56, 20);
            this.zoomWholePageRadioButton.TabIndex = 7;
            this.zoomWholePageRadioButton.Tag = "-2";
            this.zoomWholePageRadioButton.Values.Text = "whole page";
            this.zoomCustomTableLayoutPanel.AutoSize = true;
            this.zoomCustomTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.zoomCustomTableLayoutPanel.ColumnCount = 3;
            this.zoomCustomTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.zoomCustomTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.zoomCustomTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.zoomCustomTableLayoutPanel.Controls.Add(this.zoomCustomRadioButton, 0, 0);
            this.zoomCustomTableLayoutPanel.Controls.Add(this.zoomCustomTextBox, 1, 0);
            this.zoomCustomTableLayoutPanel.Controls.Add(this.percentLabel, 2, 0);
            this.lp.SetLocalization(this.zoomCustomTableLayoutPanel, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.zoomCustomTableLayoutPanel.Location = new Point(9, 0xd0);
            this.zoomCustomTableLayoutPanel.Margin = new Padding(9, 0, 0, 0);
            this.zoomCustomTableLayoutPanel.Name = "zoomCustomTableLayoutPanel";
            this.zoomCustomTableLayoutPanel.RowCount = 1;
            this.zoomCustomTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.zoomCustomTableLayoutPanel.Size = new Size(0x7e, 0x1a);
            this.zoomCustomTableLayoutPanel.TabIndex = 9;
            this.lp.SetLocalization(this.zoomCustomRadioButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] { new LocalizationBind("GarteTo.Reporting.Designer.RibbonUI.Forms.ZoomForm", "ZommCustom", "Text", "custom") }));
            this.zoomCustomRadioButton.Location = new Point(3, 3);
            this.zoomCustomRadioButton.Name = "zoomCustomRadioButton";
            this.zoomCustomRadioButton.Size = new Size(0x3f, 20);
            this.zoomCustomRadioButton.TabIndex = 9;
            this.zoomCustomRadioButton.Tag = "0";
            this.zoomCustomRadioButton.Values.Text = "custom";
            this.lp.SetLocalization(this.zoomCustomTextBox, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.zoomCustomTextBox.Location = new Point(0x48, 3);
            this.zoomCustomTextBox.MaxLength = 3;
            this.zoomCustomTextBox.MinimumSize = new Size(30, 0);
            this.zoomCustomTextBox.Name = "zoomCustomTextBox";
            this.zoomCustomTextBox.Size = new Size(30, 20);
            this.zoomCustomTextBox.TabIndex = 10;
            this.zoomCustomTextBox.Text = "200";
            this.lp.SetLocalization(this.percentLabel, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.percentLabel.Location = new Point(0x69, 3);
            this.percentLabel.Margin = new Padding(0, 3, 0, 3);
            this.percentLabel.Name = "percentLabel";
            this.percentLabel.Size = new Size(0x15, 20);
            this.percentLabel.TabIndex = 11;
            this.percentLabel.Values.Text = "%";
            this.buttonsTableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonsTableLayoutPanel.AutoSize = true;
            this.buttonsTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonsTableLayoutPanel.ColumnCount = 2;
            this.buttonsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.buttonsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.buttonsTableLayoutPanel.Controls.Add(this.okButton, 0, 0);
            this.buttonsTableLayoutPanel.Controls.Add(this.cancelButton, 1, 0);
            this.lp.SetLocalization(this.buttonsTableLayoutPanel, new LocalizationBindCollection(this.lp, new LocalizationBind[0]));
            this.buttonsTableLayoutPanel.Location = new Point(0, 234);
            this.buttonsTableLayoutPanel.Margin = new Padding(0);
            this.buttonsTableLayoutPanel.Name = "buttonsTableLayoutPanel";
            this.buttonsTableLayoutPanel.RowCount = 1;
            this.buttonsTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.buttonsTableLayoutPanel.Size = new Size(168, 30);
            this.buttonsTableLayoutPanel.TabIndex = 10;
            this.okButton.AutoSize = true;
            this.okButton.DialogResult = DialogResult.OK;
            this.lp.SetLocalization(this.okButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] { new LocalizationBind("Common.Dialogs", "OK", "Text", "OK") }));
            this.okButton.Location = new Point(3, 3);
            this.okButton.Margin = new Padding(3, 3, 6, 3);
            this.okButton.MinimumSize = new Size(75, 0);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 24);
            this.okButton.TabIndex = 0;
            this.okButton.Values.Text = "OK";
            this.cancelButton.AutoSize = true;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.lp.SetLocalization(this.cancelButton, new LocalizationBindCollection(this.lp, new LocalizationBind[] { new LocalizationBind("Common.Dialogs", "Cancel", "Text", "Cancel") }));
            this.cancelButton.Location = new Point(90, 3);
            this.cancelButton.Margin = new Padding(6, 3, 3, 3);
            this.cancelButton.MinimumSize = new Size(75, 0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 24);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Values.Text = "Cancel";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            base.ClientSize = new Size(212, 282);
            base.Controls.Add(this.mainTableLayoutPanel);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = RibbonResources.RSS_icon;
            this.lp.SetLocalization(this, new LocalizationBindCollection(this.lp, new LocalizationBind[] { new LocalizationBind("GarteTo.Reporting.Designer.RibbonUI.Forms.ZoomForm", "Caption", "Text", "Zoom") }));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ZoomForm";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Zoom";
            base.FormClosing += new FormClosingEventHandler(this.ZoomForm_FormClosing);
            base.Load += new EventHandler(this.ZoomForm_Load);
            base.Shown += new EventHandler(this.ZoomForm_Shown);
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.PerformLayout();
            this.zoomCustomTableLayoutPanel.ResumeLayout(false);
            this.zoomCustomTableLayoutPanel.PerformLayout();
            this.buttonsTableLayoutPanel.ResumeLayout(false);
            this.buttonsTableLayoutPanel.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void InitializeRadioButtonCheckState()
        {
            // Worked values: Scale 0.75 gives 75.0, then 75, so the 75% button is checked. Scale
            // 1.5 gives 150, which matches no preset, so the custom button is checked with "150"
            // in the box. The box is filled even in page modes.
            int percent = (int) Math.Round(this.Zoom.Scale * 100.0);
            this.zoomCustomTextBox.Text = percent.ToString();
            switch (this.Zoom.Mode)
            {
                case ZoomMode.Scale:
                    if (percent == 200)
                    {
                        this.zoom200RadioButton.Checked = true;
                        this.checkedRadioButton = this.zoom200RadioButton;
                        break;
                    }
                    if (percent == 100)
                    {
                        this.zoom100RadioButton.Checked = true;
                        this.checkedRadioButton = this.zoom100RadioButton;
                        break;
                    }
                    if (percent == 75)
                    {
                        this.zoom75RadioButton.Checked = true;
                        this.checkedRadioButton = this.zoom75RadioButton;
                        break;
                    }
                    if (percent == 50)
                    {
                        this.zoom50RadioButton.Checked = true;
                        this.checkedRadioButton = this.zoom50RadioButton;
                        break;
                    }
                    if (percent == 25)
                    {
                        this.zoom25RadioButton.Checked = true;
                        this.checkedRadioButton = this.zoom25RadioButton;
                        break;
                    }
                    this.zoomCustomRadioButton.Checked = true;
                    this.checkedRadioButton = this.zoomCustomRadioButton;
                    break;

                // Page modes check their button without setting checkedRadioButton. If the user
                // changes nothing, GetZoom does nothing on close and Zoom keeps the incoming
                // value. A mode other than the three named checks no button.
                default:
                    if (this.Zoom.Mode == ZoomMode.WholePage)
                    {
                        this.zoomWholePageRadioButton.Checked = true;
                    }
                    else if (this.Zoom.Mode == ZoomMode.PageWidth)
                    {
                        this.zoomPageWidthRadioButton.Checked = true;
                    }
                    break;
            }
        }

        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // A switch between buttons raises CheckedChanged on both buttons. Only the newly
            // checked button is acted on.
            if ((sender is KryptonRadioButton) && ((KryptonRadioButton) sender).Checked)
            {
                this.checkedRadioButton = sender as KryptonRadioButton;
                this.GetZoom();
            }
        }

        private void ZoomForm_Load(object sender, EventArgs e)
        {
            FormsHelper.TrySetDesignerIcon(this);
        }

        private void GetZoom()
        {
            // No checked button means Zoom is left exactly as it was.
            if ((this.checkedRadioButton != null) && this.checkedRadioButton.Checked)
            {
                // For example, a Tag of "50" falls through to the default path and yields
                // Zoom(Scale, 0.5).
                int percent = int.Parse(this.checkedRadioButton.Tag.ToString());
                switch (percent)
                {
                    case -2:
                        this.Zoom = new Zoom(ZoomMode.WholePage);
                        // The custom button sits in its own nested panel, apart from the preset
                        // buttons in the main panel. It is therefore cleared by hand whenever a
                        // preset is chosen.
                        this.zoomCustomRadioButton.Checked = false;
                        return;

                    case -1:
                        this.Zoom = new Zoom(ZoomMode.PageWidth);
                        this.zoomCustomRadioButton.Checked = false;
                        return;

                    case 0:
                        // Choosing custom clears every preset button by hand, for the same reason.
                        // Empty text gives scale 0. Other text is parsed directly, so "150" gives
                        // 1.5; the TextChanged handler has already wiped text that does not parse
                        // as an int.
                        this.zoom100RadioButton.Checked = this.zoom200RadioButton.Checked = this.zoom25RadioButton.Checked = this.zoom50RadioButton.Checked = this.zoom75RadioButton.Checked = this.zoomWholePageRadioButton.Checked = this.zoomPageWidthRadioButton.Checked = false;
                        if (string.IsNullOrEmpty(this.zoomCustomTextBox.Text))
                        {
                            percent = 0;
                        }
                        else
                        {
                            percent = int.Parse(this.zoomCustomTextBox.Text);
                        }
                        this.Zoom = new Zoom(ZoomMode.Scale, percent / 100f);
                        return;
                }
                this.Zoom = new Zoom(ZoomMode.Scale, percent / 100f);
                this.zoomCustomRadioButton.Checked = false;
            }
        }

        /// <summary>
        /// This runs on every close, so a value typed into the custom box reaches Zoom even if no
        /// button changed afterward.
        /// </summary>
        private void ZoomForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.GetZoom();
        }

        private void ZoomForm_Shown(object sender, EventArgs e)
        {
            // Texts are localized and the initial state is set before any handler is attached.
            // Without that order, checking the initial button would call GetZoom and overwrite
            // Zoom.
            this.lp.Localize();
            this.InitializeRadioButtonCheckState();
            this.zoom200RadioButton.CheckedChanged += new EventHandler(this.OnRadioButtonCheckedChanged);
            this.zoom100RadioButton.CheckedChanged += new EventHandler(this.OnRadioButtonCheckedChanged);
            this.zoom75RadioButton.CheckedChanged += new EventHandler(this.OnRadioButtonCheckedChanged);
            this.zoom50RadioButton.CheckedChanged += new EventHandler(this.OnRadioButtonCheckedChanged);
            this.zoom25RadioButton.CheckedChanged += new EventHandler(this.OnRadioButtonCheckedChanged);
            this.zoomCustomRadioButton.CheckedChanged += new EventHandler(this.OnRadioButtonCheckedChanged);
            this.zoomWholePageRadioButton.CheckedChanged += new EventHandler(this.OnRadioButtonCheckedChanged);
            this.zoomPageWidthRadioButton.CheckedChanged += new EventHandler(this.OnRadioButtonCheckedChanged);
            this.zoomCustomTextBox.TextChanged += new EventHandler(this.zoomCustomTextBox_TextChanged);
        }

        private void zoomCustomTextBox_TextChanged(object sender, EventArgs e)
        {
            // The text is normalized as it is typed: "075" becomes "75", and any text that is not
            // an int is replaced by an empty string, which GetZoom reads as 0.
            if (!string.IsNullOrEmpty(this.zoomCustomTextBox.Text))
            {
                int percent;
                if (int.TryParse(this.zoomCustomTextBox.Text, out percent))
                {
                    this.zoomCustomTextBox.Text = percent.ToString();
                }
                else
                {
                    this.zoomCustomTextBox.Text = "";
                }
            }
        }

        public Zoom Zoom
        {
            get
            {
                return this._zoom;
            }
            set
            {
                this._zoom = value;
            }
        }
    }
}
