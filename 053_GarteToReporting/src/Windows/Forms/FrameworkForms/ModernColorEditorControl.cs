/*
 * Shows a colour as a bordered swatch beside a narrow button that opens the system colour dialog;
 * picking OK there goes through the Color setter, which repaints the swatch and raises
 * ValueChanged only when the value differs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Windows.Forms.FrameworkForms
{
	/// <summary>
	/// Edits a colour: a swatch of the colour and a button that opens the colour dialog.
	/// </summary>
	[ToolboxItem(false)]
	internal class ModernColorEditorControl : UserControl
	{
		private Panel swatch = new Panel();
		private KryptonButton chooseButton = new KryptonButton();
		private Color color = Color.Empty;

		public ModernColorEditorControl()
		{
			swatch.BorderStyle = BorderStyle.FixedSingle;
			swatch.Dock = DockStyle.Fill;
			chooseButton.Values.Text = Language.CurrentLanguage.GetString("Framework.Drawing.Design.ColorEditor", "Choose", "...");
			chooseButton.Dock = DockStyle.Right;
			chooseButton.Width = 32;
			chooseButton.Click += new EventHandler(ChooseButtonClick);
			// The swatch is added before the button so the Right-docked button takes its strip
			// first and the Fill swatch gets the rest.
			Controls.Add(swatch);
			Controls.Add(chooseButton);
		}

		/// <summary>
		/// Gets or sets the colour; a change raises <see cref="ValueChanged"/>.
		/// </summary>
		public Color Color
		{
			get { return color; }
			set
			{
				// Equal values return early, so no event fires; System.Drawing.Color equality also
				// compares names, so Color.Red and FromArgb(255, 0, 0) count as a change.
				if (color == value)
					return;
				color = value;
				// An empty colour has no paint of its own, so the swatch shows the control
				// background.
				swatch.BackColor = value.IsEmpty ? SystemColors.Control : value;
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler ValueChanged;

		private void ChooseButtonClick(object sender, EventArgs e)
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.FullOpen = true;
				dialog.Color = color;
				// Cancel leaves the colour as it was and raises nothing.
				if (dialog.ShowDialog(this) == DialogResult.OK)
					Color = dialog.Color;
			}
		}
	}
}
