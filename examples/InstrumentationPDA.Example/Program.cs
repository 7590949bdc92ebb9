using System;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.InstrumentationPDA;

namespace InstrumentationPDA.Example
{
	/// <summary>
	/// Shows one of each gauge. The slider drives the other gauges' values; the toggle
	/// switches the LED display.
	/// </summary>
	public class GaugesForm : Form
	{
		private Dial dial = new Dial();
		private Meter meter = new Meter();
		private Slider slider = new Slider();
		private Thermometer thermometer = new Thermometer();
		private Level level = new Level();
		private Toggle toggle = new Toggle();
		private GarteTo.InstrumentationPDA.Switch sw = new GarteTo.InstrumentationPDA.Switch();
		private DigitalLED led = new DigitalLED();

		public GaugesForm()
		{
			Text = "InstrumentationPDA gauges";
			ClientSize = new Size(720, 480);

			dial.Location = new Point(10, 10);
			meter.Location = new Point(220, 10);
			meter.Bevel = new Bevel(BevelStyle.Raised, true, false);
			toggle.Location = new Point(440, 10);
			sw.Location = new Point(500, 10);
			sw.Checked = true;
			led.Location = new Point(440, 160);
			slider.Location = new Point(10, 230);
			thermometer.Location = new Point(220, 230);
			thermometer.Minimum = -40;
			thermometer.Maximum = 60;
			level.Location = new Point(460, 230);
			level.Orientation = GarteTo.InstrumentationPDA.Orientation.Horizontal;

			Controls.AddRange(new Control[] { dial, meter, toggle, sw, led, slider, thermometer, level });

			// MouseMove updates the gauges while dragging, and MouseUp applies the final value.
			slider.MouseUp += new MouseEventHandler(SliderMoved);
			slider.MouseMove += new MouseEventHandler(SliderMoved);
			toggle.CheckedChanged += new EventHandler(ToggleChanged);

			// Both handlers are called directly so the gauges and LED colour match before any user
			// input. They ignore sender and args, so null is passed.
			slider.Value = 65;
			SliderMoved(null, null);
			ToggleChanged(null, null);
		}

		private void SliderMoved(object sender, MouseEventArgs e)
		{
			decimal v = slider.Value;
			dial.Value = v;
			meter.Value = v;
			level.Value = v;
			// The slider value is taken as a percentage of the thermometer range: 65 gives -40 +
			// 100 * 65 / 100 = 25.
			thermometer.Value = thermometer.Minimum + (thermometer.Maximum - thermometer.Minimum) * v / 100;
			// Pads to three integer digits: 65 shows as "065.0".
			led.Text = v.ToString("000.0");
		}

		private void ToggleChanged(object sender, EventArgs e)
		{
			led.Digits.ActiveColor = toggle.Checked ? Color.Lime : Color.Red;
			// Repaints so the new digit colour shows.
			led.Invalidate();
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new GaugesForm());
		}
	}
}
