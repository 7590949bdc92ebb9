/*
 * Builds a fixed zoom dialog in code: a percent NumericUpDown bounded by ViewController.MinZoom
 * and MaxZoom times 100, plus OK and Cancel buttons bound to Enter and Escape. The caller writes
 * ZoomScale to preset the box, shows the dialog and reads ZoomScale back. The property converts
 * between a factor and a percent in both directions.
 */
namespace GarteTo.Reporting.Windows.Forms
{
	using System.Windows.Forms;

	using GarteTo.Framework.Windows.Forms;
	using GarteTo.Reporting.View;
	using GarteTo.Framework.Localization;

	/// <summary>
	/// Asks for a zoom in percent; <see cref="ZoomScale"/> holds it as a factor (1 is 100%).
	/// </summary>
	internal class ZoomScaleForm : Form, IZoomScaleForm
	{
		private Label zoomLabel = new Label();
		private NumericUpDown zoomUpDown = new NumericUpDown();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public ZoomScaleForm()
		{
			Language lang = Language.CurrentLanguage;
			Text = lang.GetString("Reporting.Windows.Forms.ZoomScaleForm", "Zoom", "Zoom");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(250, 72);
			zoomLabel.Text = lang.GetString("Reporting.Windows.Forms.ZoomScaleForm", "ZoomPercent", "Zoom, %:");
			zoomLabel.SetBounds(8, 12, 120, 20);
			// The viewer keeps the scale between 0.1 and 100.
			zoomUpDown.Minimum = (decimal)(ViewController.MinZoom * 100);
			// Both limits are set in the constructor, before any ZoomScale write, so the setter's
			// clamp sees the viewer's range rather than the control's default range of 0 to 100.
			zoomUpDown.Maximum = (decimal)(ViewController.MaxZoom * 100);
			zoomUpDown.SetBounds(136, 8, 100, 20);
			okButton.Text = lang.GetString("Common.Dialogs", "OK", "OK");
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(80, 40, 75, 24);
			cancelButton.Text = lang.GetString("Common.Dialogs", "Cancel", "Cancel");
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(161, 40, 75, 24);
			Controls.AddRange(new Control[] { zoomLabel, zoomUpDown, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public double ZoomScale
		{
			// A box value of 150 reads as 1.5.
			get { return (double)zoomUpDown.Value / 100; }
			// The value is rounded to a whole percent and clamped into range, since
			// NumericUpDown.Value throws outside Minimum to Maximum. For example, 1.234 becomes
			// 123 and reads back as 1.23, and Math.Round's default round-to-even rule turns 0.125
			// (12.5) into 12.
			set { zoomUpDown.Value = System.Math.Min(zoomUpDown.Maximum, System.Math.Max(zoomUpDown.Minimum, (decimal)System.Math.Round(value * 100))); }
		}

		#region IFormBase Members

		DialogResult IFormBase.ShowDialog()
		{
			return ShowDialog();
		}

		DialogResult IFormBase.ShowDialog(IWin32Window owner)
		{
			return ShowDialog(owner);
		}

		void IFormBase.Show()
		{
			Show();
		}

		void IFormBase.Show(IWin32Window owner)
		{
			Show(owner);
		}

		void IFormBase.Close()
		{
			Close();
		}

		#endregion
	}
}
