using System.ComponentModel;
namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    partial class ZoomSliderBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZoomSliderBase));
            this._zoomButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this._zoomOutButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this._zoomTrackBar = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this._zoomInButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this._focusedControl = new System.Windows.Forms.Label();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _zoomButton
            // 
            this._zoomButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this._zoomButton.Location = new System.Drawing.Point(0, 0);
            this._zoomButton.Margin = new System.Windows.Forms.Padding(0);
            this._zoomButton.MaximumSize = new System.Drawing.Size(40, 20);
            this._zoomButton.MinimumSize = new System.Drawing.Size(40, 20);
            this._zoomButton.Name = "_zoomButton";
            this._zoomButton.Size = new System.Drawing.Size(40, 20);
            this._zoomButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-9, -8, -9, -9);
            this._zoomButton.TabIndex = 0;
            this._zoomButton.TabStop = false;
            this._zoomButton.Values.Text = "";
            this._zoomButton.Click += new System.EventHandler(this.OnZoomButtonClick);
            // 
            // _zoomOutButton
            // 
            this._zoomOutButton.Location = new System.Drawing.Point(42, 2);
            this._zoomOutButton.MaximumSize = new System.Drawing.Size(16, 16);
            this._zoomOutButton.MinimumSize = new System.Drawing.Size(16, 16);
            this._zoomOutButton.Name = "_zoomOutButton";
            this._zoomOutButton.Size = new System.Drawing.Size(16, 16);
            this._zoomOutButton.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this._zoomOutButton.StateCommon.Border.Rounding = 10;
            this._zoomOutButton.StateCommon.Border.Width = 1;
            this._zoomOutButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-6, -5, -6, -6);
            this._zoomOutButton.TabIndex = 1;
            this._zoomOutButton.TabStop = false;
            this._zoomOutButton.Values.Image = ((System.Drawing.Image)(resources.GetObject("_zoomOutButton.Values.Image")));
            this._zoomOutButton.Values.Text = "";
            this._zoomOutButton.Click += new System.EventHandler(this.OnZoomOutClick);
            // 
            // _zoomTrackBar
            // 
            this._zoomTrackBar.DrawBackground = false;
            this._zoomTrackBar.LargeChange = 0;
            this._zoomTrackBar.Location = new System.Drawing.Point(0, 1);
            this._zoomTrackBar.Maximum = 180;
            this._zoomTrackBar.MaximumSize = new System.Drawing.Size(102, 20);
            this._zoomTrackBar.Minimum = -180;
            this._zoomTrackBar.MinimumSize = new System.Drawing.Size(102, 20);
            this._zoomTrackBar.Name = "_zoomTrackBar";
            this._zoomTrackBar.Size = new System.Drawing.Size(102, 20);
            this._zoomTrackBar.SmallChange = 0;
            this._zoomTrackBar.StateCommon.Tick.Color1 = System.Drawing.Color.Transparent;
            this._zoomTrackBar.TabIndex = 2;
            this._zoomTrackBar.TabStop = false;
            this._zoomTrackBar.TickFrequency = 2;
            this._zoomTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this._zoomTrackBar.TrackBarSize = ComponentFactory.Krypton.Toolkit.PaletteTrackBarSize.Small;
            this._zoomTrackBar.ValueChanged += new System.EventHandler(this.OnZoomTrackBarValueChanged);
            // 
            // _zoomInButton
            // 
            this._zoomInButton.Location = new System.Drawing.Point(160, 2);
            this._zoomInButton.MaximumSize = new System.Drawing.Size(16, 16);
            this._zoomInButton.MinimumSize = new System.Drawing.Size(16, 16);
            this._zoomInButton.Name = "_zoomInButton";
            this._zoomInButton.Size = new System.Drawing.Size(16, 16);
            this._zoomInButton.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this._zoomInButton.StateCommon.Border.Rounding = 8;
            this._zoomInButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-6, -5, -6, -6);
            this._zoomInButton.TabIndex = 3;
            this._zoomInButton.TabStop = false;
            this._zoomInButton.Values.Image = ((System.Drawing.Image)(resources.GetObject("_zoomInButton.Values.Image")));
            this._zoomInButton.Values.Text = "";
            this._zoomInButton.Click += new System.EventHandler(this.OnZoomInClick);
            // 
            // _focusedControl
            // 
            this._focusedControl.AutoSize = true;
            this._focusedControl.Location = new System.Drawing.Point(0, 0);
            this._focusedControl.Name = "_focusedControl";
            this._focusedControl.Size = new System.Drawing.Size(0, 13);
            this._focusedControl.TabIndex = 4;
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this._zoomTrackBar);
            this.kryptonPanel1.Location = new System.Drawing.Point(58, 3);
            this.kryptonPanel1.MaximumSize = new System.Drawing.Size(102, 16);
            this.kryptonPanel1.MinimumSize = new System.Drawing.Size(102, 16);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(102, 16);
            this.kryptonPanel1.StateCommon.Color1 = System.Drawing.Color.Transparent;
            this.kryptonPanel1.TabIndex = 5;
            // 
            // ZoomSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.kryptonPanel1);
            this.Controls.Add(this._focusedControl);
            this.Controls.Add(this._zoomInButton);
            this.Controls.Add(this._zoomOutButton);
            this.Controls.Add(this._zoomButton);
            this.Name = "ZoomSlider";
            this.Size = new System.Drawing.Size(180, 20);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonButton _zoomButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton _zoomOutButton;
        private ComponentFactory.Krypton.Toolkit.KryptonTrackBar _zoomTrackBar;
        private ComponentFactory.Krypton.Toolkit.KryptonButton _zoomInButton;
        private System.Windows.Forms.Label _focusedControl;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
    }
}
