/*
 * Draws one tab per caption side by side, the current one white and the others grey, and turns
 * mouse presses into page changes. A press over a tab makes it current; letting go over a
 * different tab after a left press raises an order change from the pressed tab to that one, which
 * then becomes current. The pressed tab is kept from mouse down to mouse up.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// The page tabs under the design area: one tab per page of the template, the current one
	/// raised. A click makes a page current; dragging a tab onto another moves the page there.
	/// </summary>
	[ToolboxItem(false)]
	internal class DesignerPageTab : DesignerPageTabBase
	{
		/// <summary>
		/// Blank space on each side of a caption, so each tab is its text width plus 16.
		/// </summary>
		private const int TabPadding = 8;
		/// <summary>
		/// Tab under the last mouse press, or -1 when the press missed every tab; cleared on
		/// release.
		/// </summary>
		private int pressedTab = -1;

		public override int Index
		{
			get { return base.Index; }
			set
			{
				// The highlight depends on the index, so the tabs are repainted.
				base.Index = value;
				Invalidate();
			}
		}

		public override string[] Tabs
		{
			get { return base.Tabs; }
			set
			{
				base.Tabs = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Lays the tabs out from x = 2; captions 40 and 60 wide give tabs 56 wide at x 2 and 76
		/// wide at x 58.
		/// </summary>
		private Rectangle[] TabBounds(Graphics g)
		{
			Rectangle[] bounds = new Rectangle[TabCount];
			int x = 2;
			for (int i = 0; i < TabCount; i++)
			{
				int width = (int)g.MeasureString(Tabs[i], Font).Width + 2 * TabPadding;
				bounds[i] = new Rectangle(x, 0, width, Height - 2);
				x += width;
			}
			return bounds;
		}

		private int TabAt(Point point)
		{
			using (Graphics g = CreateGraphics())
			{
				Rectangle[] bounds = TabBounds(g);
				for (int i = 0; i < bounds.Length; i++)
					if (bounds[i].Contains(point))
						return i;
			}
			return -1;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.Clear(SystemColors.Control);
			Rectangle[] bounds = TabBounds(e.Graphics);
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				for (int i = 0; i < bounds.Length; i++)
				{
					Rectangle r = bounds[i];
					e.Graphics.FillRectangle(i == Index ? Brushes.White : SystemBrushes.ControlLight, r);
					e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
					e.Graphics.DrawString(Tabs[i], Font, i == Index ? SystemBrushes.ControlText : SystemBrushes.GrayText, r, format);
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			pressedTab = TabAt(e.Location);
			if (pressedTab >= 0 && pressedTab != Index)
			{
				Index = pressedTab;
				OnIndexChanged(this, EventArgs.Empty);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			int target = TabAt(e.Location);
			// A tab let go over another one moves its page to that place.
			if (e.Button == MouseButtons.Left && pressedTab >= 0 && target >= 0 && target != pressedTab)
			{
				OnOrderChanged(this, new PageOrderEventArgs(pressedTab, target));
				// The moved page now sits at the target's place, so that tab becomes current.
				Index = target;
				OnIndexChanged(this, EventArgs.Empty);
			}
			pressedTab = -1;
		}
	}
}
