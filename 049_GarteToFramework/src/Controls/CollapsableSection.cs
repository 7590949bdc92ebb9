/*
 * A self-drawn collapsible panel: a header button above a grid of buttons, none of them child
 * controls. Flow places each button from Width and CellSize and sets TargetHeight. The 20 ms
 * animation timer then moves Height toward that target. Mouse events and the cursor timer hit-test
 * the button areas to track hover. A click in the header reruns Flow, so an unchecked header
 * collapses the section to the header's height.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using System.Windows.Forms.Design;
using GarteTo.Framework.Design;
using System.Drawing.Drawing2D;
#pragma warning disable 1591

namespace GarteTo.Framework.Controls
{
	public class CollapsableSection : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Column count from the last layout that reached the grid step, 0 until then. Flow
		/// compares against it to skip recomputing the height when the count is unchanged.
		/// </summary>
		private int _inLine;
		private CursorSet _customCursor;

		private string _headerText;
		private Image _headerImage;

		/// <summary>
		/// Height at the moment TargetHeight was last set; the animation sizes its fixed step from
		/// the distance between it and the target.
		/// </summary>
		private int _originHeight;
		private int _targetHeight;

		private IContainer components;
		private System.Windows.Forms.Timer _cursorTimer;
		private System.Windows.Forms.Timer _animationTimer;

		#region panels

		public List<QuartzButton> Buttons { get; private set; }
		
		public QuartzButton Header { get; private set; }
		public QuartzButton HoveredButton { get; private set; }

		public int InLine
		{
			get { return _inLine; }
		}

		#endregion

		private Bitmap Background
		{
		  get
		  {
		    return GraphicProcessor.DrawBorders(GraphicProcessor.StdDarkBack, new Rectangle(10,10,(GraphicProcessor.StdHighlight.Width-20),( GraphicProcessor.StdHighlight.Height-20)), Size);
		  }
		}

		public Size CellSize { get; set; }

		private CursorSet CustomCursor
		{
			get 
			{
				if (_customCursor == null)
					_customCursor = CursorSet.Instance;
				return _customCursor;
			}
			set { _customCursor = value; }
		}

		public CollapsableSection()
		{
			// Set before Init because Init calls Flow, which divides Width by CellSize.Width.
			this.CellSize = new Size(75, 80);
			Init();
			this.InitializeComponent();
		}

		public string HeaderText
		{
			get { return this._headerText; }
			set
			{
				this.Header.Text1 = value;
				this._headerText = value;
				InvalidateFlow();
			}
		}

		public Image HeaderImage
		{
			get { return this._headerImage; }
			set
			{
				Header.Image = value;
				_headerImage = value;
			}
		}

		#region init

		private void Init()
		{
			Buttons = new List<QuartzButton>();
			
			Header = new QuartzButton();
			Header.Area = new Rectangle(0, 0, 100, 30);
			Header.Text1 = "GroupName";
			Header.Image = new Bitmap(new Bitmap(Resources.quartz), 16, 16);
			Header.Font = Font;
			Header.Color = Color.Wheat;
			Header._isCheckable = true;
			Header.IsChecked = true;
			Header.IsHorisontal = true;

			Flow(CellSize);
		}

		#endregion

		#region mouse events handler's
		
		private void CollapsableSection_Load(object sender, EventArgs e)
		{
			Flow(CellSize);
		}
		
		private void CollapsableSection_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawRectangle(Pens.Azure, 0, 0, Width - 1, Height - 1);
			
			Header.OnPaint(this, e);
			
			foreach (var button in Buttons)
			{
				// Each button paints in its own coordinates: the transform shifts to its Area, and
				// Restore undoes that so offsets don't pile up across buttons.
				var state = e.Graphics.Save();
				
				e.Graphics.TranslateTransform(button.Area.X, button.Area.Y);
				button.OnPaint(this, e);

				e.Graphics.Restore(state);
			}
		}
		
		private void CollapsableSection_MouseMove(object sender, MouseEventArgs e)
		{
		   // The grab cursor follows HoveredButton from the previous hit test; UpdateCursor below
		   // refreshes it for this position.
		   if(HoveredButton!=null)
		   {
		      if(Cursor==Cursors.Default)
		        Cursor = CursorSet.Instance.Grab;
		   }
		   else if(Cursor==CursorSet.Instance.Grab)
		      Cursor = Cursors.Default;

			var location = e.Location;

			UpdateCursor(location);
			
			// Restarting delays the next poll. Each Tick re-tests hover from the screen cursor
			// position, keeping hover current when no mouse events arrive.
			_cursorTimer.Stop();
			_cursorTimer.Start();
		}
		
		private void UpdateCursor(Point cursorLocation)
		{
			HoveredButton = null;
			
			foreach (var button in Buttons)
			{
				var area = button.Area;
				
				if (area.Contains(cursorLocation))
				{
					button.IsHovered = true;
					HoveredButton = button;
				}
				else
				   button.IsHovered = false;
			}
			
			if (Header.Area.Contains(cursorLocation))
			{
			   Header.IsHovered = true;
			}
			else 
			{
			   Header.IsHovered = false;
			}
			
			Refresh();
		}
		
		private void CollapsableSection_MouseDown(object sender, MouseEventArgs e)
		{
			if (HoveredButton != null)
				HoveredButton.OnMouseDown(this, e);

			UpdateCursor(e.Location);
			
			if (Header.Area.Contains(e.Location))
			{
				Header.OnClick(this, e);
				// A forced reflow after the header click lets a changed IsChecked state collapse
				// or expand the section.
				Flow(CellSize, true);
			}
		}
		
		private void CollapsableSection_MouseUp(object sender, MouseEventArgs e)
		{
			if (HoveredButton != null)
				HoveredButton.OnMouseUp(this, e);

			UpdateCursor(e.Location);
	   }
		#endregion
		
		public int TargetHeight
		{
			get { return _targetHeight; }
			set
			{
				// Recording the current height as the origin makes the animation's constant step
				// proportional to this move's whole distance.
				_originHeight = Height;
				_targetHeight = value;
			      }
		}

		public void InvalidateFlow()
		{
			Flow(CellSize, true);
		}

		private void Flow(Size cellSize, bool forced = false)
		{
			#region header
			
			Header.Area = new Rectangle(0, 0, this.Width, Header.Height);
			Header.Prepare();
			
			// Collapsed: shrink to the header only and leave the button areas as they were.
			if (!Header.IsChecked)
			{
				TargetHeight = Header.Height;
				Refresh();
				return;
			}

			#endregion
			
			var panelInLine = Width / cellSize.Width;
			
			// Narrower than one cell: no button is placed and the target height stays unchanged.
			if (panelInLine < 1)
			{
				return;
			}
			
			if (_inLine != panelInLine || forced)
			{
				_inLine = panelInLine;

				// Rows are the ceiling of Buttons.Count over columns. E.g. Width 362 with 75-wide
				// cells gives 4 columns, and 10 buttons give 2 full rows plus a remainder, so 3
				// rows. With a 30-pixel header the target is 3*80+30+1 = 271.
				int h = Buttons.Count/panelInLine;

				if (Buttons.Count % panelInLine > 0)
					h++;

				TargetHeight = (h)*cellSize.Height + Header.Height + 1;
			}

			for (int i = 0; i < Buttons.Count; i++)
			{
				// Button i goes to column i mod columns and row i div columns, below the header;
				// with 4 columns, button 5 lands at (75, 80 + header height).
				Buttons[i].Area = new Rectangle(
				   new Point( (i % panelInLine) * cellSize.Width, (i / panelInLine) * cellSize.Height + Header.Height),
				   cellSize
				);
				Buttons[i].Prepare();
			}

			Refresh();
		}

		public Size PreviousSize { get; set; }
		
		private void CollapsableSection_SizeChanged(object sender, EventArgs e)
		{
			var oldSize = PreviousSize;

			// Only width changes reflow, since height changes come from the animation and don't
			// alter the column count.
			if (oldSize.Width != Size.Width)
			{
				Flow(CellSize);
			}

			PreviousSize = Size;
		}
		
		private void _cursorTimer_Tick(object sender, EventArgs e)
		{
			var location = PointToClient(Cursor.Position);
			
			UpdateCursor(location);
		}
		
		private void CollapsableSection_MouseClick(object sender, MouseEventArgs e)
		{
			foreach (var button in Buttons)
			{
				// Every button whose area contains the click receives it.
				if (button.Area.Contains(e.Location))
					button.OnClick(this, e);
			}
		}
		
		private void _animationTimer_Tick(object sender, EventArgs e)
		{
			
			if (Height != _targetHeight)
			{
				// Each tick moves a quarter of the remaining gap plus a fixed fortieth of the
				// whole move. E.g. origin 30, target 190, Height 30: 30+160/4 = 70, then 70+160/40
				// = 74.
				Height += (_targetHeight - Height) / 4;	
				Height += (_targetHeight - _originHeight) / 40;

				// Clamp any overshoot past the target in the direction of travel.
				if (_targetHeight > _originHeight && Height > _targetHeight)
					Height = _targetHeight;

				if (_targetHeight < _originHeight && Height < _targetHeight)
					Height = _targetHeight;

				Refresh();
			}
		}
		
		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._cursorTimer = new System.Windows.Forms.Timer(this.components);
			this._animationTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// _cursorTimer
			// 
			this._cursorTimer.Enabled = true;
			this._cursorTimer.Tick += new System.EventHandler(this._cursorTimer_Tick);
			// 
			// _animationTimer
			// 
			this._animationTimer.Enabled = true;
			this._animationTimer.Interval = 20;
			this._animationTimer.Tick += new System.EventHandler(this._animationTimer_Tick);
			// 
			// CollapsableSection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = "CollapsableSection";
			this.Size = new System.Drawing.Size(362, 350);
			this.Load += new System.EventHandler(this.CollapsableSection_Load);
			this.SizeChanged += new System.EventHandler(this.CollapsableSection_SizeChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.CollapsableSection_Paint);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CollapsableSection_MouseClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CollapsableSection_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CollapsableSection_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CollapsableSection_MouseUp);
			this.ResumeLayout(false);

		}
	}
}
