using System;
using System.Globalization;
using System.Windows.Forms;
using GarteTo.Instrumentation.Model;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs.SubGroups
{
	/// <summary>
	/// Sets the start and sweep angles, in degrees, of the selected truncated ellipse.
	/// </summary>
	internal class StartAndSweepAngleSubGroup : SubGroup
	{
		private ToolStripComboBox startAngle = CreateAngleBox();
		private ToolStripComboBox sweepAngle = CreateAngleBox();

		public StartAndSweepAngleSubGroup(ContextTabManager contextManager)
			: base(contextManager)
		{
			// Both boxes share one handler. The sender tells which angle is meant.
			startAngle.TextChanged += new EventHandler(angle_TextChanged);
			sweepAngle.TextChanged += new EventHandler(angle_TextChanged);
			Items.AddRange(new ToolStripItem[] {
				new ToolStripLabel(DesignerForm.GetString("StartAngle", "Start angle")), startAngle,
				new ToolStripLabel(DesignerForm.GetString("SweepAngle", "Sweep angle")), sweepAngle });
		}

		private static ToolStripComboBox CreateAngleBox()
		{
			ToolStripComboBox box = new ToolStripComboBox();
			box.Items.AddRange(new object[] { "0", "45", "90", "135", "180", "225", "270", "315", "360" });
			box.Width = 55;
			return box;
		}

		private TruncatedEllipse Ellipse
		{
			get { return (TruncatedEllipse)ContextManager.Element; }
		}

		protected override void OnUpdateValues()
		{
			startAngle.Text = Ellipse.StartAngle.ToString(CultureInfo.InvariantCulture);
			sweepAngle.Text = Ellipse.SweepAngle.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A text that is no number yet (the user is typing) leaves the angle as it is.
		/// </summary>
		private void angle_TextChanged(object sender, EventArgs e)
		{
			double angle;
			// Invariant culture, so "22.5" is read as 22.5. No range is enforced, so "-90" or
			// "400" are stored as given.
			if (updating || !double.TryParse(((ToolStripComboBox)sender).Text, NumberStyles.Float, CultureInfo.InvariantCulture, out angle))
				return;
			if (sender == startAngle)
				Ellipse.StartAngle = angle;
			else
				Ellipse.SweepAngle = angle;
			// Refreshes the other sub-groups, with updating set so that their handlers do not
			// write back.
			UpdateAll();
		}
	}
}
