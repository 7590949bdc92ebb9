/*
 * Keeps a linked control placed beside a label as the label's width changes, only in left-to-right
 * layout. Each resize compares the label's width with the last recorded width. A right-anchored
 * control is shifted and shrunk by that difference; any other control is moved to the label's
 * right edge. The link is dropped when the label or the linked control is disposed.
 */
namespace GarteTo.Framework.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using GarteTo.Framework.Drawing;

	[ToolboxItem(false)]
	public class AdvancedLabel : Label
	{
		private Control linkControl;
		/// <summary>
		/// A value of -1 means no width has been recorded yet, so the first resize uses the current
		/// width and sees a change of zero.
		/// </summary>
		private int oldWidth = -1;		
		private int controlMinWidth;
		/// <summary>
		/// Set while ChangeBounds runs, so any nested call returns without moving the control
		/// again.
		/// </summary>
		private bool inResize;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				LinkControl = null;
			}
			base.Dispose (disposing);
		}

		public Control LinkControl
		{
			get
			{
				return linkControl;
			}
			set
			{
				if (linkControl != value)
				{
					if (linkControl != null)
					{
						RemoveEvents();
					}
					this.linkControl = value;
					if (linkControl != null)
					{
						AddEvents();
					}
				}
			}
		}

		public int ControlMinWidth
		{
			get
			{
				return controlMinWidth;
			}
			set
			{
				controlMinWidth = value;
			}
		}

		private void AddEvents()
		{
			LinkControl.Disposed += new EventHandler(LinkControl_Disposed);
		}

		private void RemoveEvents()
		{
			LinkControl.Disposed -= new EventHandler(LinkControl_Disposed);
		}

		private void ChangeBounds()
		{
			if (LinkControl != null && !inResize)
			{
				if (oldWidth == -1)
				{
					oldWidth = this.Width;
				}
				inResize = true;
				if (RightToLeft == RightToLeft.No)
				{
					if ((LinkControl.Anchor & AnchorStyles.Right) != 0)
					{
						int dx = this.Width - oldWidth;
						// Caps shrinking at ControlMinWidth: a control 100 wide with a minimum of
						// 80 and dx of 30 gets dx of 20 and ends 80 wide.
						if (LinkControl.Width - dx < ControlMinWidth)
						{
							dx = LinkControl.Width - ControlMinWidth;
						}
						LinkControl.Location = (Point)(new Vector(LinkControl.Location) + new Vector(dx, 0));
						LinkControl.Size = (Size)(new Vector(LinkControl.Size) + new Vector(-dx, 0));
					}
					else if ((LinkControl.Anchor & AnchorStyles.Right) == 0)
					{
						LinkControl.Location = (Point)new Vector(this.Left + this.Width, LinkControl.Top);
					}
				}
				oldWidth = this.Width;
				inResize = false;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			ChangeBounds ();
		}

		private void LinkControl_Disposed(object sender, EventArgs e)
		{
			LinkControl = null;
		}
	}
}
