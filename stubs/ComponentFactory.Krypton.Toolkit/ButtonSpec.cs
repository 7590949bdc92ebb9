// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit), which no registry serves:
// the button specifications, small buttons that a host control (a ribbon, a caption, a text box)
// shows for them. A specification keeps its text, image and state; the host shows it and calls
// PerformClick when it is pressed.
using System;
using System.ComponentModel;
using System.Drawing;

namespace ComponentFactory.Krypton.Toolkit
{
	public enum PaletteButtonSpecStyle
	{
		Generic,
		Close,
		DropDown
	}

	public enum ButtonEnabled
	{
		Container,
		True,
		False
	}

	public enum ButtonCheckState
	{
		NotCheckButton,
		Unchecked,
		Checked
	}

	/// <summary>
	/// A button that a host control shows.
	/// </summary>
	public abstract class ButtonSpec : Component
	{
		private string text = string.Empty;
		private string toolTipBody = string.Empty;
		private string uniqueName = Guid.NewGuid().ToString("N").ToUpperInvariant();
		private Image image;
		private PaletteButtonStyle style = PaletteButtonStyle.Standalone;
		private PaletteButtonSpecStyle type = PaletteButtonSpecStyle.Generic;
		private ButtonEnabled enabled = ButtonEnabled.Container;
		private ButtonCheckState checkedState = ButtonCheckState.NotCheckButton;
		private bool visible = true;
		private object tag;

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public string ToolTipBody
		{
			get { return toolTipBody; }
			set { toolTipBody = value; }
		}

		/// <summary>
		/// Gets or sets the name that tells the specification from the others of its host.
		/// </summary>
		public string UniqueName
		{
			get { return uniqueName; }
			set { uniqueName = value; }
		}

		public Image Image
		{
			get { return image; }
			set { image = value; }
		}

		public PaletteButtonStyle Style
		{
			get { return style; }
			set { style = value; }
		}

		/// <summary>
		/// Gets or sets what the button stands for (close, drop-down, ...); it chooses the
		/// glyph when no image is given.
		/// </summary>
		public PaletteButtonSpecStyle Type
		{
			get { return type; }
			set { type = value; }
		}

		public ButtonEnabled Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public ButtonCheckState Checked
		{
			get { return checkedState; }
			set { checkedState = value; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public event EventHandler Click;

		/// <summary>
		/// Presses the button: a check button changes its state, then Click is raised. A
		/// disabled button does nothing.
		/// </summary>
		public void PerformClick()
		{
			if (enabled == ButtonEnabled.False)
				return;
			if (checkedState != ButtonCheckState.NotCheckButton)
				checkedState = checkedState == ButtonCheckState.Checked ? ButtonCheckState.Unchecked : ButtonCheckState.Checked;
			if (Click != null)
				Click(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A button specification for any host.
	/// </summary>
	public class ButtonSpecAny : ButtonSpec
	{
	}
}
