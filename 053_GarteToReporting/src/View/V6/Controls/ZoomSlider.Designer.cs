namespace GarteTo.Reporting.View.V6.Controls
{
	partial class ZoomSlider
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// TransparentTrackBar Zoom 
		/// </summary>
		private TransparentTrackBar _zoomTrackBar;
		/// <summary>
		/// Кнопка соответствует нажатию кнопки <b>+</b>.
		/// </summary>
		private RoundButton _zoomInButton;
		/// <summary>
		/// Кнопка соответствует нажатию кнопки <b>-</b>. 
		/// </summary>
		private RoundButton _zoomOutButton;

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
			this._zoomOutButton = new GarteTo.Reporting.View.V6.Controls.RoundButton();
			this._zoomInButton = new GarteTo.Reporting.View.V6.Controls.RoundButton();
			this._zoomTrackBar = new GarteTo.Reporting.View.V6.Controls.TransparentTrackBar();
			this.SuspendLayout();
			// 
			// _zoomOutButton
			// 
			this._zoomOutButton.BackColor = System.Drawing.Color.Transparent;
			this._zoomOutButton.Font = new System.Drawing.Font("Segoe UI", 9F);
			this._zoomOutButton.Location = new System.Drawing.Point(0, 0);
			this._zoomOutButton.Name = "_zoomOutButton";
			this._zoomOutButton.Size = new System.Drawing.Size(17, 17);
			this._zoomOutButton.TabIndex = 2;
			this._zoomOutButton.Title = "-";
			this._zoomOutButton.ButtonClick += new System.EventHandler(this.OnZoomOutClick);
			// 
			// _zoomInButton
			// 
			this._zoomInButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._zoomInButton.BackColor = System.Drawing.Color.Transparent;
			this._zoomInButton.Font = new System.Drawing.Font("Segoe UI", 9F);
			this._zoomInButton.Location = new System.Drawing.Point(171, 0);
			this._zoomInButton.Name = "_zoomInButton";
			this._zoomInButton.Size = new System.Drawing.Size(17, 17);
			this._zoomInButton.TabIndex = 1;
			this._zoomInButton.Title = "+";
			this._zoomInButton.ButtonClick += new System.EventHandler(this.OnZoomInClick);
			// 
			// _zoomTrackBar
			// 
			this._zoomTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._zoomTrackBar.BackColor = System.Drawing.Color.Transparent;
			this._zoomTrackBar.Location = new System.Drawing.Point(23, 0);
			this._zoomTrackBar.Max = 100;
			this._zoomTrackBar.Min = 0;
			this._zoomTrackBar.Name = "_zoomTrackBar";
			this._zoomTrackBar.Size = new System.Drawing.Size(142, 17);
			this._zoomTrackBar.TabIndex = 0;
			this._zoomTrackBar.Value = 50;
			this._zoomTrackBar.ValueChanged += new System.EventHandler(this.OnZoomTrackBarValueChanged);
			// 
			// ZoomSlider
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this._zoomOutButton);
			this.Controls.Add(this._zoomInButton);
			this.Controls.Add(this._zoomTrackBar);
			this.Name = "ZoomSlider";
			this.Size = new System.Drawing.Size(188, 17);
			this.Resize += new System.EventHandler(this.ZoomSlider_Resize);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
