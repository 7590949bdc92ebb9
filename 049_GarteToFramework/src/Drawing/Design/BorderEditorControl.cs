/*
 * A Windows Forms user control that edits a four-sided border. A list box picks the line style, a
 * button opens a color dialog and a numeric box sets the width; together these make up the current
 * pen. The four side toggle buttons, or clicks near the edges of a preview panel, apply the
 * current pen to one side or clear it, and the all and clear buttons set every side at once. Each
 * edit changes the private border field and repaints the preview. The preview's Paint handler
 * draws the sides and then sets the toggle buttons from the border.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;


using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;


namespace GarteTo.Framework.Drawing.Design
{
	/// <summary>
	/// Keeps the control out of the designer toolbox; it is only hosted by other editors.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class BorderEditorControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox lineTypeGroupBox;
		private GarteTo.Framework.Windows.Forms.AdvancedLabel colorLabel;
		private System.Windows.Forms.ColorDialog lineColorDialog;
		private System.Windows.Forms.Button colorButton;
		private System.Windows.Forms.NumericUpDown lineWidthNumericUpDown;
		private System.Windows.Forms.ListBox lineStyleListBox;
		private GarteTo.Framework.Windows.Forms.AdvancedLabel widthLabel;
		private System.Windows.Forms.Panel borderPanel;
		private System.Windows.Forms.GroupBox lineGroupBox;
		private System.Windows.Forms.Button clearAllBorderButton;
		private System.Windows.Forms.Button allBorderButton;
		private System.Windows.Forms.CheckBox topBorderButton;
		private System.Windows.Forms.CheckBox bottomBorderButton;
		private System.Windows.Forms.CheckBox leftBorderButton;
		private System.Windows.Forms.CheckBox rightBorderButton;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		private GarteTo.Framework.Localization.LocalizationProvider lp;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Working border that every handler edits in place. It starts non-null, so handlers can
		/// read its lines before any Border is assigned.
		/// </summary>
		private Border border = new Border();
		
		public BorderEditorControl()
		{
            this.InitializeComponent();
			// Index 1 is Solid, so the starting current pen draws a visible line.
			this.lineStyleListBox.SelectedIndex = 1;
		}

        /// <summary>
        /// Loads only the top line's style, color and width into the pen controls; the border field
        /// itself is not changed. A null border leaves the controls as they are.
        /// </summary>
        public void InitBorder(Border border)
        {
            if (border != null)
            {
                this.lineStyleListBox.SelectedIndex = this.GetStyleIndex(border.TopLine.Style);
                this.colorButton.BackColor = border.TopLine.Color;
                // NumericUpDown rejects values outside its Minimum and Maximum, which the designer
                // leaves at their defaults.
                this.lineWidthNumericUpDown.Value = System.Convert.ToDecimal(border.TopLine.Width);
                // Redraws the list items so their previews use the loaded color and width.
                this.lineStyleListBox.Refresh();
            }
        }

		/// <summary>
		/// The components container holds the image lists and the localization provider, so
		/// disposing it releases them.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )  if (components != null) components.Dispose();
			
			base.Dispose( disposing );
		}


		#region Properties

		/// <summary>
		/// The getter returns the live working object, so a caller sees later edits. The setter
		/// does not keep the given object: it builds a new Border from that object's lines.
		/// </summary>
		public Border Border
		{
			get { return this.border; }
			set
			{
				if ( value != null )
				{
					// When the given border reports AllLinesSameStyle, the new border is built
					// from its bottom line alone.
					if ( value.AllLinesSameStyle )
						this.border = new Border( value.BottomLine );
					else
						this.border = new Border( value.TopLine,
							value.BottomLine,
							value.LeftLine,
							value.RightLine );

				}
				else
					this.border = new Border(
						new BorderLine( LineStyle.None, Color.Black, 1 ) );

				// Repaints the control and its children, including the preview panel.
				this.Refresh();
			}
		}
		#endregion
		
		#region Painting
		
		/// <summary>
		/// Draws in panel coordinates. A 20-pixel gray cross is centered 10 pixels in from each
		/// corner. The rectangle is then inset by 10 on every side: a 106x95 panel gives X=10,
		/// Y=10, Width=86, Height=75, so the sides run through the cross centers.
		/// </summary>
		private void PaintLines( PaintEventArgs e )
		{
			Graphics g = e.Graphics;
			Rectangle clientRectangle = new Rectangle( 0, 0, this.borderPanel.Width, this.borderPanel.Height );
			
			using( Pen borderPen = new Pen( Color.Gray, 1 ) )
			{
				g.DrawLine( borderPen, clientRectangle.Left, clientRectangle.Top + 10, clientRectangle.Left + 20, clientRectangle.Top + 10 );
				g.DrawLine( borderPen, clientRectangle.Left + 10, clientRectangle.Top, clientRectangle.Left + 10, clientRectangle.Top + 20 );

				g.DrawLine( borderPen, clientRectangle.Left, clientRectangle.Bottom - 10, clientRectangle.Left + 20, clientRectangle.Bottom - 10 );
				g.DrawLine( borderPen, clientRectangle.Left + 10, clientRectangle.Bottom - 20, clientRectangle.Left + 10, clientRectangle.Bottom );

				g.DrawLine( borderPen, clientRectangle.Right - 20, clientRectangle.Top + 10, clientRectangle.Right, clientRectangle.Top + 10 );
				g.DrawLine( borderPen, clientRectangle.Right - 10, clientRectangle.Top, clientRectangle.Right - 10, clientRectangle.Top + 20 );

				g.DrawLine( borderPen, clientRectangle.Right - 10, clientRectangle.Bottom - 20, clientRectangle.Right - 10, clientRectangle.Bottom );
				g.DrawLine( borderPen, clientRectangle.Right - 20, clientRectangle.Bottom - 10, clientRectangle.Right, clientRectangle.Bottom - 10 );

				clientRectangle.X += 10;
				clientRectangle.Y += 10;
				clientRectangle.Width -= 20;
				clientRectangle.Height -= 20;
			}

			// Every CreatePen call here and in DrawOneLine gets the same Unit, so the panel and
			// the list draw lines alike. A null pen skips that side.
			using( Pen leftPen = border.LeftLine.CreatePen( new Unit( "", "", 1.3333333333333333 ) ) )
				if ( leftPen != null )
					g.DrawLine( leftPen, clientRectangle.Left, clientRectangle.Top, clientRectangle.Left, clientRectangle.Bottom );

			using( Pen topPen = border.TopLine.CreatePen( new Unit( "", "", 1.3333333333333333 ) ) )
				if ( topPen != null )
					g.DrawLine( topPen, clientRectangle.Left, clientRectangle.Top, clientRectangle.Right, clientRectangle.Top );

			using( Pen rightPen = border.RightLine.CreatePen( new Unit( "", "", 1.3333333333333333 ) ) )
				if ( rightPen != null )
					g.DrawLine( rightPen, clientRectangle.Right, clientRectangle.Top, clientRectangle.Right, clientRectangle.Bottom );

			using( Pen bottomPen = border.BottomLine.CreatePen( new Unit( "", "", 1.3333333333333333 ) ) )
				if ( bottomPen != null )
					g.DrawLine( bottomPen, clientRectangle.Left, clientRectangle.Bottom, clientRectangle.Right, clientRectangle.Bottom );

		}

		/// <summary>
		/// Builds a throwaway BorderLine from the color button's BackColor and the numeric width.
		/// Each list item therefore previews exactly the line a side would receive.
		/// </summary>
		private void DrawOneLine( Graphics g, float x, float y, float width, LineStyle lineStyle )
		{
			using( Pen pen = new BorderLine( lineStyle, 
				this.colorButton.BackColor,
				(float)this.lineWidthNumericUpDown.Value ).CreatePen(
				new Unit( "", "", 1.3333333333333333 ) ) )
				if ( pen != null )
				g.DrawLine( pen, x, y, x + width, y );
		}

		#endregion

		#region Methods

		/// <summary>
		/// A button counts as checked when its side's style is anything but None. Because this runs
		/// on every panel paint, it overrides whatever Checked state a click or MouseDown left
		/// behind.
		/// </summary>
		private void RefreshButtonState()
		{
			this.leftBorderButton.Checked = (this.border.LeftLine.Style != LineStyle.None);
			this.topBorderButton.Checked = (this.border.TopLine.Style != LineStyle.None);
			this.rightBorderButton.Checked = (this.border.RightLine.Style != LineStyle.None);
			this.bottomBorderButton.Checked = (this.border.BottomLine.Style != LineStyle.None);
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BorderEditorControl));
            this.borderPanel = new System.Windows.Forms.Panel();
            this.lineTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.colorLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.colorButton = new System.Windows.Forms.Button();
            this.lineStyleListBox = new System.Windows.Forms.ListBox();
            this.widthLabel = new GarteTo.Framework.Windows.Forms.AdvancedLabel();
            this.lineWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.lineColorDialog = new System.Windows.Forms.ColorDialog();
            this.lineGroupBox = new System.Windows.Forms.GroupBox();
            this.rightBorderButton = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.leftBorderButton = new System.Windows.Forms.CheckBox();
            this.bottomBorderButton = new System.Windows.Forms.CheckBox();
            this.topBorderButton = new System.Windows.Forms.CheckBox();
            this.allBorderButton = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.clearAllBorderButton = new System.Windows.Forms.Button();
            this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lineTypeGroupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineWidthNumericUpDown)).BeginInit();
            this.lineGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // borderPanel
            // 
            this.borderPanel.BackColor = System.Drawing.SystemColors.Window;
            this.lp.SetLocalization(this.borderPanel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.borderPanel.Location = new System.Drawing.Point(40, 64);
            this.borderPanel.Name = "borderPanel";
            this.borderPanel.Size = new System.Drawing.Size(106, 95);
            this.borderPanel.TabIndex = 1;
            this.borderPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.borderPanel_MouseDown);
            this.borderPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // lineTypeGroupBox
            // 
            this.lineTypeGroupBox.AutoSize = true;
            this.lineTypeGroupBox.Controls.Add(this.tableLayoutPanel2);
            this.lineTypeGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineTypeGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lp.SetLocalization(this.lineTypeGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                            new GarteTo.Framework.Localization.LocalizationBind("Framework.Drawing.Design.BorderEditorControl", "LineType", "Text", "Line type")}));
            this.lineTypeGroupBox.Location = new System.Drawing.Point(163, 3);
            this.lineTypeGroupBox.Name = "lineTypeGroupBox";
            this.lineTypeGroupBox.Size = new System.Drawing.Size(210, 220);
            this.lineTypeGroupBox.TabIndex = 1;
            this.lineTypeGroupBox.TabStop = false;
            this.lineTypeGroupBox.Text = "Line type";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.colorLabel, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lineStyleListBox, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.widthLabel, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.colorButton, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lineWidthNumericUpDown, 1, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel2, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(204, 201);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // colorLabel
            // 
            this.colorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.colorLabel.AutoSize = true;
            this.colorLabel.ControlMinWidth = 0;
            this.colorLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.colorLabel.LinkControl = this.colorButton;
            this.lp.SetLocalization(this.colorLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                            new GarteTo.Framework.Localization.LocalizationBind("Framework.Drawing.Design.BorderEditorControl", "Color", "Text", "Color")}));
            this.colorLabel.Location = new System.Drawing.Point(3, 153);
            this.colorLabel.Name = "colorLabel";
            this.colorLabel.Size = new System.Drawing.Size(31, 13);
            this.colorLabel.TabIndex = 3;
            this.colorLabel.Text = "Color";
            this.colorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // colorButton
            // 
            this.colorButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.colorButton.BackColor = System.Drawing.Color.Black;
            this.lp.SetLocalization(this.colorButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.colorButton.Location = new System.Drawing.Point(44, 148);
            this.colorButton.Name = "colorButton";
            this.colorButton.Size = new System.Drawing.Size(58, 24);
            this.colorButton.TabIndex = 1;
            this.colorButton.UseVisualStyleBackColor = false;
            this.colorButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // lineStyleListBox
            // 
            this.lineStyleListBox.BackColor = System.Drawing.SystemColors.Window;
            this.tableLayoutPanel2.SetColumnSpan(this.lineStyleListBox, 2);
            this.lineStyleListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineStyleListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lineStyleListBox.IntegralHeight = false;
            this.lineStyleListBox.ItemHeight = 20;
            this.lineStyleListBox.Items.AddRange(new object[] {
            "None",
            "Solid",
            "Dot",
            "Dash",
            "DotDash",
            "DashDashDot"});
            this.lp.SetLocalization(this.lineStyleListBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.lineStyleListBox.Location = new System.Drawing.Point(3, 3);
            this.lineStyleListBox.Name = "lineStyleListBox";
            this.lineStyleListBox.Size = new System.Drawing.Size(198, 139);
            this.lineStyleListBox.TabIndex = 0;
            this.lineStyleListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lineStyleListBox_DrawItem);
            this.lineStyleListBox.SelectedIndexChanged += new System.EventHandler(this.lineStyleListBox_SelectedIndexChanged);
            // 
            // widthLabel
            // 
            this.widthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.widthLabel.AutoSize = true;
            this.widthLabel.ControlMinWidth = 0;
            this.widthLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.widthLabel.LinkControl = this.lineWidthNumericUpDown;
            this.lp.SetLocalization(this.widthLabel, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                            new GarteTo.Framework.Localization.LocalizationBind("Framework.Drawing.Design.BorderEditorControl", "Width", "Text", "Width")}));
            this.widthLabel.Location = new System.Drawing.Point(3, 181);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(35, 13);
            this.widthLabel.TabIndex = 4;
            this.widthLabel.Text = "Width";
            this.widthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lineWidthNumericUpDown
            // 
            this.lineWidthNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lineWidthNumericUpDown.DecimalPlaces = 1;
            this.lineWidthNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.lp.SetLocalization(this.lineWidthNumericUpDown, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.lineWidthNumericUpDown.Location = new System.Drawing.Point(44, 178);
            this.lineWidthNumericUpDown.Name = "lineWidthNumericUpDown";
            this.lineWidthNumericUpDown.Size = new System.Drawing.Size(58, 20);
            this.lineWidthNumericUpDown.TabIndex = 2;
            this.lineWidthNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lineWidthNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.lineWidthNumericUpDown.ValueChanged += new System.EventHandler(this.lineWidthNumericUpDown_ValueChanged);
            // 
            // lineColorDialog
            // 
            this.lineColorDialog.AnyColor = true;
            this.lineColorDialog.FullOpen = true;
            this.lp.SetLocalization(this.lineColorDialog, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            // 
            // lineGroupBox
            // 
            this.lineGroupBox.AutoSize = true;
            this.lineGroupBox.Controls.Add(this.rightBorderButton);
            this.lineGroupBox.Controls.Add(this.leftBorderButton);
            this.lineGroupBox.Controls.Add(this.bottomBorderButton);
            this.lineGroupBox.Controls.Add(this.topBorderButton);
            this.lineGroupBox.Controls.Add(this.allBorderButton);
            this.lineGroupBox.Controls.Add(this.clearAllBorderButton);
            this.lineGroupBox.Controls.Add(this.borderPanel);
            this.lineGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lp.SetLocalization(this.lineGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                            new GarteTo.Framework.Localization.LocalizationBind("Framework.Drawing.Design.BorderEditorControl", "LineDrawing", "Text", "Line drawing")}));
            this.lineGroupBox.Location = new System.Drawing.Point(3, 3);
            this.lineGroupBox.Name = "lineGroupBox";
            this.lineGroupBox.Size = new System.Drawing.Size(154, 220);
            this.lineGroupBox.TabIndex = 0;
            this.lineGroupBox.TabStop = false;
            this.lineGroupBox.Text = "Line drawing";
            // 
            // rightBorderButton
            // 
            this.rightBorderButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.rightBorderButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rightBorderButton.ImageIndex = 2;
            this.rightBorderButton.ImageList = this.imageList1;
            this.lp.SetLocalization(this.rightBorderButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.rightBorderButton.Location = new System.Drawing.Point(119, 165);
            this.rightBorderButton.Name = "rightBorderButton";
            this.rightBorderButton.Size = new System.Drawing.Size(27, 27);
            this.rightBorderButton.TabIndex = 5;
            this.rightBorderButton.Click += new System.EventHandler(this.rightBorderButton_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.lp.SetLocalization(this.imageList1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            // 
            // leftBorderButton
            // 
            this.leftBorderButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.leftBorderButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.leftBorderButton.ImageIndex = 0;
            this.leftBorderButton.ImageList = this.imageList1;
            this.lp.SetLocalization(this.leftBorderButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.leftBorderButton.Location = new System.Drawing.Point(40, 165);
            this.leftBorderButton.Name = "leftBorderButton";
            this.leftBorderButton.Size = new System.Drawing.Size(27, 27);
            this.leftBorderButton.TabIndex = 4;
            this.leftBorderButton.Click += new System.EventHandler(this.leftBorderButton_Click);
            // 
            // bottomBorderButton
            // 
            this.bottomBorderButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.bottomBorderButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bottomBorderButton.ImageIndex = 3;
            this.bottomBorderButton.ImageList = this.imageList1;
            this.lp.SetLocalization(this.bottomBorderButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.bottomBorderButton.Location = new System.Drawing.Point(8, 132);
            this.bottomBorderButton.Name = "bottomBorderButton";
            this.bottomBorderButton.Size = new System.Drawing.Size(27, 27);
            this.bottomBorderButton.TabIndex = 3;
            this.bottomBorderButton.Click += new System.EventHandler(this.bottomBorderButton_Click);
            // 
            // topBorderButton
            // 
            this.topBorderButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.topBorderButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.topBorderButton.ImageIndex = 1;
            this.topBorderButton.ImageList = this.imageList1;
            this.lp.SetLocalization(this.topBorderButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.topBorderButton.Location = new System.Drawing.Point(8, 64);
            this.topBorderButton.Name = "topBorderButton";
            this.topBorderButton.Size = new System.Drawing.Size(27, 27);
            this.topBorderButton.TabIndex = 2;
            this.topBorderButton.Click += new System.EventHandler(this.topBorderButton_Click);
            // 
            // allBorderButton
            // 
            this.allBorderButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.allBorderButton.ImageIndex = 1;
            this.allBorderButton.ImageList = this.imageList2;
            this.lp.SetLocalization(this.allBorderButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.allBorderButton.Location = new System.Drawing.Point(108, 16);
            this.allBorderButton.Name = "allBorderButton";
            this.allBorderButton.Size = new System.Drawing.Size(40, 40);
            this.allBorderButton.TabIndex = 1;
            this.allBorderButton.Click += new System.EventHandler(this.allBorderButton_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.lp.SetLocalization(this.imageList2, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            // 
            // clearAllBorderButton
            // 
            this.clearAllBorderButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.clearAllBorderButton.ImageIndex = 0;
            this.clearAllBorderButton.ImageList = this.imageList2;
            this.lp.SetLocalization(this.clearAllBorderButton, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.clearAllBorderButton.Location = new System.Drawing.Point(40, 16);
            this.clearAllBorderButton.Name = "clearAllBorderButton";
            this.clearAllBorderButton.Size = new System.Drawing.Size(40, 40);
            this.clearAllBorderButton.TabIndex = 0;
            this.clearAllBorderButton.Click += new System.EventHandler(this.clearAllBorderButton_Click);
            // 
            // lp
            // 
            this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lineTypeGroupBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lineGroupBox, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(376, 226);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // BorderEditorControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[0]));
            this.Name = "BorderEditorControl";
            this.Size = new System.Drawing.Size(376, 226);
            this.Enter += new System.EventHandler(this.BorderEditorControl_Enter);
            this.lineTypeGroupBox.ResumeLayout(false);
            this.lineTypeGroupBox.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineWidthNumericUpDown)).EndInit();
            this.lineGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region EventHandlers

		/// <summary>
		/// Item previews depend on the width, so they are redrawn.
		/// </summary>
		private void lineWidthNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			this.lineStyleListBox.Refresh();
		}

		/// <summary>
		/// Owner-draw handler. The background is cleared first because the line is drawn over the
		/// old item contents.
		/// </summary>
		private void lineStyleListBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			Graphics g = e.Graphics;
			
			using( Brush brush = new SolidBrush( lineStyleListBox.BackColor ) )
				g.FillRectangle( brush, e.Bounds );

			
			// Integer division: with the ItemHeight of 20, the line sits at Top+10. Each end keeps
			// a 5-pixel margin, so a 198-wide item gets a 188-pixel line.
			float centerY = e.Bounds.Top + e.Bounds.Height / 2;
			float xLeft = e.Bounds.Left + 5;
			float width = e.Bounds.Width - 10;

			// Only the index is used; the item texts are never drawn. The index order must match
			// GetLineStyle and GetStyleIndex. An index of -1 matches no case.
			switch(e.Index)
			{
				case 0 :
				{
					using( StringFormat stringformat = new StringFormat() )
					{
						stringformat.Alignment = StringAlignment.Center;
						stringformat.LineAlignment = StringAlignment.Center;
						g.DrawString("None", e.Font, Brushes.Black, e.Bounds, stringformat );
					}
					break;
				}
				case 1 :
				{
					DrawOneLine( g, xLeft, centerY, width, LineStyle.Solid );
					break;
				}
				case 2 :
				{
					DrawOneLine( g, xLeft, centerY, width, LineStyle.Dot );
					break;
				}
				case 3 :
				{
					DrawOneLine( g, xLeft, centerY, width, LineStyle.Dash );
					break;
				}
				case 4 :
				{
					DrawOneLine( g, xLeft, centerY, width, LineStyle.DashDot );
					break;
				}
				case 5 :
				{
					DrawOneLine( g, xLeft, centerY, width, LineStyle.DashDotDot );
					break;
				}

			}
			
			// The dotted frame needs both conditions: the item is the selected index and is drawn
			// in the Selected state. It is inset 2 pixels horizontally and 1 vertically.
			if( lineStyleListBox.SelectedIndex == e.Index )
				if((e.State & DrawItemState.Selected)!=0)
					using( Pen pen = new Pen( Brushes.Black, 1 ) )
			{
				Rectangle r = e.Bounds;
				r.X += 2; r.Y += 1; r.Width -= 4; r.Height -= 2;
				pen.DashStyle = DashStyle.Dot;
				g.DrawRectangle( pen, r );
			}
		}

		/// <summary>
		/// Maps the selected index to a style; -1 (nothing selected) or any other index yields
		/// None.
		/// </summary>
		private LineStyle GetLineStyle()
		{
			switch( this.lineStyleListBox.SelectedIndex )
			{
				case 0: return LineStyle.None;
				case 1: return LineStyle.Solid;
				case 2: return LineStyle.Dot;
				case 3: return LineStyle.Dash;
				case 4: return LineStyle.DashDot;
				case 5: return LineStyle.DashDotDot;
				default: return LineStyle.None;
			}
		}

		/// <summary>
		/// Inverse of GetLineStyle; any style not listed falls back to index 0, None.
		/// </summary>
		private int GetStyleIndex(LineStyle lineStyle)
		{
			switch(lineStyle)
			{
				case LineStyle.None: return 0;
				case LineStyle.Solid: return 1;
				case LineStyle.Dot: return 2;
				case LineStyle.Dash: return 3;
				case LineStyle.DashDot: return 4;
				case LineStyle.DashDotDot: return 5;
				default: return 0;
			}
		}

		/// <summary>
		/// Gives a None line when check is true, otherwise a line with the selected style. Both use
		/// the current color and width. The side handlers pass "side already has the selected
		/// style", which makes a toggle: Dash selected on a Dash side gives None, on a Solid side
		/// gives Dash. With None selected, every side ends up None.
		/// </summary>
		private BorderLine SetLineStyle( bool check )
		{
			if( check )
				return new BorderLine( LineStyle.None, this.colorButton.BackColor, (double)this.lineWidthNumericUpDown.Value );
			else
				return new BorderLine( GetLineStyle(), this.colorButton.BackColor, (double)this.lineWidthNumericUpDown.Value );
		}

		/// <summary>
		/// Lines are painted before the buttons are synced, so both reflect the same border state.
		/// </summary>
		private void panel1_Paint(object sender, PaintEventArgs e)
		{			
			PaintLines( e );
			RefreshButtonState();
		}

		/// <summary>
		/// A new color affects only sides set afterwards; existing border lines keep their color.
		/// </summary>
		private void colorButton_Click(object sender, System.EventArgs e)
		{
			if( this.lineColorDialog.ShowDialog( this ) == DialogResult.OK )
			{
				this.colorButton.BackColor = this.lineColorDialog.Color;
				this.lineStyleListBox.Refresh();
			}
		}

		/// <summary>
		/// The CheckBox's own Checked toggle does not matter here; the next panel paint resets it
		/// from the new top line.
		/// </summary>
		private void topBorderButton_Click(object sender, System.EventArgs e)
		{
			this.border.TopLine = SetLineStyle(this.border.TopLine.Style == GetLineStyle() );
			this.borderPanel.Refresh();
		}

		private void bottomBorderButton_Click(object sender, System.EventArgs e)
		{
			this.border.BottomLine = SetLineStyle(this.border.BottomLine.Style == GetLineStyle() );
			this.borderPanel.Refresh();
		}

		private void leftBorderButton_Click(object sender, System.EventArgs e)
		{
			this.border.LeftLine = SetLineStyle(this.border.LeftLine.Style == GetLineStyle() );
			this.borderPanel.Refresh();
		}

		private void rightBorderButton_Click(object sender, System.EventArgs e)
		{
			this.border.RightLine = SetLineStyle(this.border.RightLine.Style == GetLineStyle() );
			this.borderPanel.Refresh();
		}

		/// <summary>
		/// Every side becomes None but keeps the current color and width.
		/// </summary>
		private void clearAllBorderButton_Click(object sender, System.EventArgs e)
		{
			this.border.LeftLine = new BorderLine( LineStyle.None, this.colorButton.BackColor, (double)this.lineWidthNumericUpDown.Value );
			this.border.TopLine = new BorderLine( LineStyle.None, this.colorButton.BackColor, (double)this.lineWidthNumericUpDown.Value );
			this.border.RightLine = new BorderLine( LineStyle.None, this.colorButton.BackColor, (double)this.lineWidthNumericUpDown.Value );
			this.border.BottomLine = new BorderLine( LineStyle.None, this.colorButton.BackColor, (double)this.lineWidthNumericUpDown.Value );
			this.borderPanel.Refresh();
		}

		/// <summary>
		/// Every side gets the selected style; with None selected this matches the clear button.
		/// </summary>
		private void allBorderButton_Click(object sender, System.EventArgs e)
		{
			this.border.LeftLine = new BorderLine( GetLineStyle(), this.colorButton.BackColor, (double)this.lineWidthNumericUpDown.Value );
			this.border.TopLine = new BorderLine( GetLineStyle(), this.colorButton.BackColor, (double)this.lineWidthNumericUpDown.Value );
			this.border.RightLine = new BorderLine( GetLineStyle(), this.colorButton.BackColor, (double)this.lineWidthNumericUpDown.Value );
			this.border.BottomLine = new BorderLine( GetLineStyle(), this.colorButton.BackColor, (double)this.lineWidthNumericUpDown.Value );
			this.borderPanel.Refresh();
		}

		/// <summary>
		/// Restores Solid if the list has lost its selection, so GetLineStyle does not quietly
		/// return None.
		/// </summary>
		private void BorderEditorControl_Enter(object sender, System.EventArgs e)
		{
			if(this.lineStyleListBox.SelectedIndex == -1)
				this.lineStyleListBox.SelectedIndex = 1;
		}

		/// <summary>
		/// Each edge is a 20-pixel band, checked independently, so a corner click toggles two
		/// sides: (5,5) toggles top and left. On a 95-high panel, y of 75 or more hits the bottom
		/// band. The Checked changes here are overwritten by the Paint sync; the called click
		/// handlers make the real change.
		/// </summary>
		private void borderPanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( e.Y <= 20 )
			{
				if(this.topBorderButton.Checked)
				{
					if( this.lineStyleListBox.SelectedIndex == 0 )
						this.topBorderButton.Checked = !this.topBorderButton.Checked;
				}
				else
					this.topBorderButton.Checked = !this.topBorderButton.Checked;


				this.topBorderButton_Click( this, new System.EventArgs() );
			}
			
			if ( e.Y >= this.borderPanel.Height - 20 )
			{
				this.bottomBorderButton.Checked = !this.bottomBorderButton.Checked;
				this.bottomBorderButton_Click( this, new System.EventArgs() );
			}
			
			if ( e.X <= 20 )
			{
				this.leftBorderButton.Checked = !this.leftBorderButton.Checked;
				this.leftBorderButton_Click( this, new System.EventArgs() );
			}
			
			if ( e.X >= this.borderPanel.Width - 20 )
			{
				this.rightBorderButton.Checked = !this.rightBorderButton.Checked;
				this.rightBorderButton_Click( this, new System.EventArgs() );
			}
		}

		private void lineStyleListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// Applies the localization bindings registered in InitializeComponent once the control
		/// loads.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.lp.Localize();
		}

	}
}
