/*
 * A self-painted, scrollable list of check boxes drawn in fixed 15-pixel rows from a CheckItems
 * collection, where indexing by an item reads or sets its checked state. The scroll bar's value,
 * exposed as Shift, is the index of the first visible item. UpdateView recomputes the page size,
 * the bar's visibility and its range whenever items, size or Shift change. Selection moves by
 * mouse clicks, navigation keys and first-letter search, and a left click or Space also toggles
 * the selected item's check. Every paint picks a Painter: a themed one when the application is
 * themed, otherwise one that draws classic lines.
 */
namespace GarteTo.Olap.Windows.Forms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using System.Windows.Forms;

	using GarteTo.Framework;

	internal class FastCheckListBox : UserControl
	{
		/// <summary>
		/// Row height in pixels; row positions, hit testing, page size and wheel steps are all
		/// derived from it.
		/// </summary>
		const int ItemHeight = 15;

		Container components = null;
		CheckItems items = new CheckItems();
		VScrollBar vScrollBar1;

		/// <summary>
		/// -1 means nothing is selected; the setter keeps it within -1 to items.Count - 1.
		/// </summary>
		int selectedIndex = -1;
		/// <summary>
		/// Stores the button of the last press, because Click and DoubleClick do not report which
		/// button was used.
		/// </summary>
		MouseButtons mouseButton;

		public FastCheckListBox()
		{
			// Double-buffered user painting with a redraw on resize keeps repaints free of
			// flicker; all drawing is done in OnPaint.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);			

			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.vScrollBar1 = new VScrollBar();
			this.SuspendLayout();
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Right);
			this.vScrollBar1.Location = new System.Drawing.Point(181, 2);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(17, 196);
			this.vScrollBar1.TabIndex = 1;
			this.vScrollBar1.Visible = false;
			this.vScrollBar1.KeyDown += new KeyEventHandler(vScrollBar1_KeyDown);
			this.vScrollBar1.Scroll += new ScrollEventHandler(vScrollBar1_Scroll);
			// 
			// SimpleListBox
			// 
			this.Controls.Add(this.vScrollBar1);
			this.Name = "SimpleListBox";
			this.Size = new System.Drawing.Size(200, 200);
			this.ResumeLayout(false);
		}

		public CheckItems Items
		{
			get
			{
				return items;
			}
			set
			{
				// Null is rejected; a different collection rebuilds the scroll range and repaints,
				// while assigning the same instance does nothing.
				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");
				if (items != value)
				{
					items = value;
					UpdateView();
				}
			}
		}

		/// <summary>
		/// Height is trimmed to whole rows plus a 4-pixel border, e.g. height 200 gives (196 / 15)
		/// * 15 + 4 = 199.
		/// </summary>
		Size BoxSize
		{
			get
			{
				Size s = Size;
				return new Size(s.Width, (Size.Height - 4) / ItemHeight * ItemHeight + 4);
			}
		}

		public int Shift
		{
			get
			{
				return vScrollBar1.Value;
			}
			set
			{
				// Setting the value runs UpdateView, which clamps it so the last page stays full.
				if (vScrollBar1.Value != value)
				{
					vScrollBar1.Value = value;
					UpdateView();
				}
			}
		}

		public int SelectedIndex
		{
			get
			{
				return selectedIndex;
			}
			set
			{
				// Indexes are checked against the current items, so a new collection with fewer
				// items is not a problem until the next assignment.
				if (value < -1 || value >= items.Count)
					throw ExceptionBuilder.ArgumentInvalid("value");
				if (selectedIndex != value)
				{
					selectedIndex = value;
					// Scrolls the new selection into view. An item above the top becomes the top
					// row, and one at or past the bottom becomes the last row. For example, with
					// 13 rows, Shift 0 and selection 20, Shift becomes 20 - 13 + 1 = 8.
					if (selectedIndex >= 0)
					{
						if (selectedIndex < Shift)
						{
							Shift = selectedIndex;
						}
						else if (selectedIndex >= Shift + vScrollBar1.LargeChange)
						{
							Shift = selectedIndex - vScrollBar1.LargeChange + 1;
						}
					}
					Invalidate();
				}
			}
		}

		public void UpdateView()
		{
			// LargeChange is the number of whole rows visible, and the bar is shown only when the
			// items do not fit.
			vScrollBar1.LargeChange = BoxSize.Height / ItemHeight;
			vScrollBar1.Visible = vScrollBar1.LargeChange < items.Count;
			if (items.Count > 0)
			{
				// Maximum = Count - 1 together with LargeChange = page size lets the bar's value
				// range from 0 to Count - page size.
				vScrollBar1.Maximum = items.Count - 1;
			}
			else 
			{
				vScrollBar1.Maximum = 0;
			}
			// Pulls the top back so the last page stays full, e.g. with 30 items, 13 rows and
			// value 25 it becomes 17; a list that fits resets to Minimum.
			if (vScrollBar1.Value > items.Count - vScrollBar1.LargeChange)
			{
				vScrollBar1.Value = Math.Max(vScrollBar1.Minimum, items.Count - vScrollBar1.LargeChange);
			}
			Invalidate();
		}

		int GetItemIndex(int y)
		{
			// Maps a client y coordinate to an item by whole rows counted from Shift; -1 is
			// returned below the last item.
			int index = Shift + y / ItemHeight;
			if (index >= items.Count)
				return -1;
			return index;
		}

		/// <summary>
		/// Case-insensitive match on the first character of each item's text, scanning indexes st
		/// up to count - 1; returns -1 if nothing matches.
		/// </summary>
		int Find(char c, int st, int count)
		{
			c = Char.ToLower(c);
			for (int i = st; i < count; i++)
			{
				string s = Items.GetByIndex(i).ToString();
				if (s.Length > 0 && Char.ToLower(s[0]) == c)
				{
					return i;
				}
			}
			return -1;
		}
        
		Painter CreatePainter()
		{
			if (Theme.IsApplicationThemed)
			{
				return new XPPainter();
			}
			return new ControlPainter();
		}

		void DrawItem(Painter painter, Graphics g, int shift, string text, bool check)
		{
			// Here shift is the visible row number, not the scroll offset. The 10x10 check box
			// sits at x = 4 and the text starts 13 pixels further right.
			int left = 4;
			int top = shift * ItemHeight + 2;
			painter.DrawCheck(g, new Rectangle(left, top + 2, 10, 10), check, Enabled);
			left += 13;
			bool selected = shift + Shift == SelectedIndex;
			// When nothing is selected, the focus rectangle goes on the first visible row so that
			// focus still shows.
			bool focused = Focused && (selected || (SelectedIndex < 0 && shift == 0));
			painter.DrawItem(g, new Rectangle(left, top, Size.Width - left - 3, ItemHeight), text, Font, selected, Enabled, focused);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			Painter painter = CreatePainter();
			painter.DrawView(e.Graphics, new Rectangle(0, 0, Size.Width - 1, BoxSize.Height - 1));

			if (items.Count > 0)
			{
				// Draws the page's row count or the number of items left from Shift, whichever is
				// smaller.
				int count = BoxSize.Height / ItemHeight;
				count = Math.Min(count, items.Count - Shift);
				for (int i = 0; i < count; ++i)
				{
					object item = items.GetByIndex(i + Shift);
					DrawItem(painter, e.Graphics, i, item.ToString(), Items[item]);
				}
			}
			else if (Focused)
			{
				// An empty list with focus draws one blank focused row so that focus is visible.
				painter.DrawItem(e.Graphics, new Rectangle(2, 2, Size.Width - 2 - 3, ItemHeight), "", Font, false, true, true);
			}
		}

		void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			Invalidate();
		}

		void vScrollBar1_KeyDown(object sender, KeyEventArgs e)
		{
			// Forwards the bar's key presses so keyboard navigation keeps working when the scroll
			// bar has focus.
			OnKeyDown (e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// Keeps the bar's height equal to the whole-row box minus the border.
			vScrollBar1.Size = new Size(vScrollBar1.Size.Width, BoxSize.Height - 4);
			UpdateView();
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			mouseButton = e.Button;
		}

		void SelectOnMouseClick()
		{
			if (mouseButton == MouseButtons.Left)
			{
				// Reads the cursor at click time, since Click carries no coordinates; selects the
				// row, toggles its check and refreshes. Both OnClick and OnDoubleClick call this.
				int index = GetItemIndex(PointToClient(Cursor.Position).Y);
				if (index >= 0)
				{
					SelectedIndex = index;
					object key = Items.GetByIndex(index);
					Items[key] = !Items[key];
				}
				UpdateView();
			}
		}
		
		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
			SelectOnMouseClick();
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick (e);
			SelectOnMouseClick();
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (items.Count > 0)
			{
				// The search wraps around. It first looks after the selection to the end, then
				// from the start up to the selection. For example, with item 5 selected and no
				// match in 6 onward, it searches 0 to 4.
				int index = Find(e.KeyChar, SelectedIndex + 1, items.Count);
				if (index < 0)
					index = Find(e.KeyChar, 0, SelectedIndex);
				if (index > -1)
				{
					SelectedIndex = index;
					e.Handled = true;
				}
			}
		}

		protected override bool IsInputChar(char charCode)
		{
			// Returning true sends every character to OnKeyPress instead of letting the form treat
			// it as a mnemonic.
			return true;
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Handled keys end here with a refresh so the form does not move focus; with an empty
			// list, every key goes to the base handling.
			bool processed = items.Count > 0;
			if (items.Count > 0)
			{
				switch (keyData)
				{
					case Keys.Left:
					case Keys.Up:
						// From no selection, Math.Max(0, -2) selects item 0.
						SelectedIndex = Math.Max(0, SelectedIndex - 1);
						break;
					case Keys.Right:
					case Keys.Down:
						SelectedIndex = Math.Min(SelectedIndex + 1, items.Count - 1);
						break;
					case Keys.PageUp:
						// Moves by one page less one row, e.g. with 13 rows a selection of 20
						// becomes 8.
						SelectedIndex = Math.Max(0, SelectedIndex - vScrollBar1.LargeChange + 1);
						break;
					case Keys.PageDown:
						// With no selection, paging starts from item 0 and lands on LargeChange -
						// 1.
						if (SelectedIndex < 0)
							SelectedIndex = 0;
						SelectedIndex = Math.Min(items.Count - 1, SelectedIndex + vScrollBar1.LargeChange - 1);
						break;
					case Keys.Home:
						SelectedIndex = 0;
						break;
					case Keys.End:
						SelectedIndex = items.Count - 1;
						break;
					case Keys.Space:
						// Space with no selection first selects item 0, then toggles it.
						if (SelectedIndex < 0)
							SelectedIndex = 0;
						object key = Items.GetByIndex(SelectedIndex);
						Items[key] = !Items[key];
						break;
					default:
						processed = false;
						break;
				}
			}
			if (processed)
			{
				UpdateView();
				return processed;
			}
			return base.ProcessDialogKey (keyData);
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter (e);
			Invalidate();
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave (e);
			Invalidate();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			UpdateView();
		}
		
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel (e);
			if (items.Count > 0)
			{
				// A standard 120-unit notch gives 120 / 15 = 8 by integer division, and 8 / 3.0
				// rounds to 3 rows. The result is clamped so the last page stays full.
				int value = vScrollBar1.Value - (int)Math.Round(e.Delta / ItemHeight / 3.00, 0);
				vScrollBar1.Value = Math.Max(vScrollBar1.Minimum, Math.Min(vScrollBar1.Maximum - vScrollBar1.LargeChange + 1, value));
				Invalidate();
			}
		}
		
		/// <summary>
		/// Drawing strategy: subclasses supply the frame and check box, and all share the item
		/// drawing.
		/// </summary>
		abstract class Painter
		{
			protected Painter()
			{
			}

			public abstract void DrawView(Graphics g, Rectangle bounds);

			public abstract void DrawCheck(Graphics g, Rectangle bounds, bool check, bool enable);

			public virtual void DrawItem(Graphics g, Rectangle bounds, string text, Font font, bool selected, bool enable, bool focused)
			{
				if (selected)
				{
					g.FillRectangle(SystemBrushes.Highlight, bounds);
				}
				if (focused)
				{
					using (Pen p1 = new Pen(SystemColors.HighlightText, 1))
					{
						p1.DashStyle = DashStyle.Dot;
						g.DrawRectangle(p1, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);
					}
					using (Pen p = new Pen(SystemColors.Highlight, 1))
					{
						p.DashStyle = DashStyle.Dot;
						p.DashOffset = 1;
						g.DrawRectangle(p, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);
					}
				}
				Color textColor = selected ? 
					SystemColors.HighlightText : 
					(enable ? SystemColors.WindowText : SystemColors.GrayText);
				{
					StringFormat s = new StringFormat();
					// Centers the text vertically in the row.
					s.LineAlignment = StringAlignment.Center;
					using (Brush b = new SolidBrush(textColor))
					{
						g.DrawString(text, font, b, bounds, s);
					}
				}
			}
		}
		
		class ControlPainter : Painter
		{
			/// <summary>
			/// Sunken classic frame: two dark lines on the top and left edges, and two light lines
			/// on the bottom and right edges.
			/// </summary>
			public override void DrawView(Graphics g, Rectangle bounds)
			{
				g.FillRectangle(SystemBrushes.Window, bounds);

				g.DrawLine(SystemPens.ControlDark, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
				g.DrawLine(SystemPens.ControlDark, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);

				g.DrawLine(SystemPens.ControlDarkDark, bounds.Left + 1, bounds.Top + 1, bounds.Right - 2, bounds.Top + 1);
				g.DrawLine(SystemPens.ControlDarkDark, bounds.Left + 1, bounds.Top + 1, bounds.Left + 1, bounds.Bottom - 2);

				g.DrawLine(SystemPens.Control, bounds.Left + 1, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
				g.DrawLine(SystemPens.Control, bounds.Right - 1, bounds.Bottom - 1, bounds.Right - 1, bounds.Top + 1);

				g.DrawLine(SystemPens.ControlLightLight, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
				g.DrawLine(SystemPens.ControlLightLight, bounds.Right, bounds.Bottom, bounds.Right, bounds.Top);
			}

			public override void DrawCheck(Graphics g, Rectangle bounds, bool check, bool enable)
			{
				g.DrawRectangle(SystemPens.ControlDark, bounds);
				if (check)
				{
					int top = bounds.Top + 5;
					int left = bounds.Left + 2;
					// The check mark is three descending 3-pixel strokes followed by four
					// ascending ones.
					for (int i = 0; i < 3; i++)
					{
						g.DrawLine(SystemPens.ControlText, left + i, top + i, left + i, top + 2 + i);
					}
					for (int i = 3; i < 7; i++)
					{
						g.DrawLine(SystemPens.ControlText, left + i, top + 4 - i, left + i, top + 4 + 2 - i);
					}
				}
			}
		}

		class XPPainter : Painter
		{
			/// <summary>
			/// A hidden TextBox is created once for the type only to provide a window handle for
			/// opening theme data.
			/// </summary>
			static readonly IntPtr handle;
			static readonly TextBox _textBox;

			static XPPainter()
			{
				_textBox = new TextBox();
				handle = _textBox.Handle;
			}

			public override void DrawView(Graphics g, Rectangle bounds)
			{
				DrawThemedElement(g, "LISTVIEW", bounds, 0, 0);
			}

			public override void DrawCheck(Graphics g, Rectangle bounds, bool check, bool enable)
			{
				int stateId = check ? 
					(enable ? 5 : 8) : 
					(enable ? 0 : 4);
				DrawThemedElement(g, "BUTTON", bounds, 3, stateId);
			}
			
			void DrawThemedElement(Graphics graphics, string className, Rectangle bounds, int partId, int stateId)
			{
				// The unbounded rectangle and the bounds rectangle are passed to
				// DrawThemeBackground together; the element is drawn only if the theme class
				// opened.
				Theme.RECT rectangle = new Theme.RECT(new Rectangle(0, 0, Int32.MaxValue, Int32.MaxValue));
				IntPtr theme = Theme.OpenThemeData(handle, className);                
				// The device context borrowed from Graphics must be released before GDI+ draws
				// again. The finally block ensures the release and the theme close even if drawing
				// throws.
				IntPtr hdc = graphics.GetHdc();
				try 
				{
					if (theme != IntPtr.Zero)
					{
						Theme.RECT clipRectangle = new Theme.RECT(bounds);
						Theme.DrawThemeBackground(theme, hdc, partId, stateId, ref clipRectangle, ref rectangle);
					}
				} 
				finally 
				{
					graphics.ReleaseHdc(hdc);
					Theme.CloseThemeData(theme);    
				}
			}
		}

	}
}
