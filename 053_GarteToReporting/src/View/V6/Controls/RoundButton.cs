using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarteTo.Reporting.View.V6.Controls
{
	/// <summary>
	/// A round button with a short title, drawn by <see cref="ButtonVisualSettings"/> of its
	/// <see cref="ButtonState"/>; the zoom slider's + and -.
	/// </summary>
	internal class RoundButton : Control
	{
		private string title = string.Empty;
		private ButtonState state = ButtonState.Normal;
		private ButtonVisualSettings normal = new ButtonVisualSettings(SystemBrushes.Control, SystemPens.ControlDark, SystemBrushes.ControlText);
		private ButtonVisualSettings hover = new ButtonVisualSettings(SystemBrushes.ControlLight, SystemPens.ControlDarkDark, SystemBrushes.ControlText);
		private ButtonVisualSettings pressed = new ButtonVisualSettings(SystemBrushes.ControlDark, SystemPens.ControlDarkDark, SystemBrushes.ControlLightLight);

		public RoundButton()
		{
			// UserPaint routes all drawing through OnPaint, and double buffering avoids flicker on
			// each state change.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// Gets or sets the text drawn in the button.
		/// </summary>
		[DefaultValue("")]
		public string Title
		{
			get { return title; }
			set
			{
				title = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Occurs when the button is pressed and released over it.
		/// </summary>
		public event EventHandler ButtonClick;

		private void SetState(ButtonState value)
		{
			state = value;
			Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			SetState(ButtonState.Hover);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			SetState(ButtonState.Normal);
		}

		/// <summary>
		/// Only the left button presses; others leave the state as it is.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
				SetState(ButtonState.Pressed);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Read before SetState overwrites the state. Leaving the button resets it to Normal,
			// so a press that left and came back no longer clicks.
			bool click = state == ButtonState.Pressed && ClientRectangle.Contains(e.Location);
			SetState(ClientRectangle.Contains(e.Location) ? ButtonState.Hover : ButtonState.Normal);
			if (click && ButtonClick != null)
				ButtonClick(this, EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			ButtonVisualSettings settings = state == ButtonState.Pressed ? pressed : state == ButtonState.Hover ? hover : normal;
			// One pixel less than the size keeps the right and bottom of the border inside the
			// control.
			Rectangle circle = new Rectangle(0, 0, Width - 1, Height - 1);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			e.Graphics.FillEllipse(settings.FillBrush, circle);
			e.Graphics.DrawEllipse(settings.BorderPen, circle);
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(title, Font, settings.TextBrush, circle, format);
			}
		}
	}
}
