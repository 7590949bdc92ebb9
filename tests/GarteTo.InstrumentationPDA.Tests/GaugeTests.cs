using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.InstrumentationPDA;
using GarteTo.InstrumentationPDA.Mathematics;
using Xunit;

namespace GarteTo.InstrumentationPDA.Tests
{
	public class GaugeTests
	{
		/// <summary>
		/// Probe subclasses exist only to reach the protected mapping and mouse methods.
		/// </summary>
		class ProbeSlider : Slider
		{
			public Vector At(decimal value) { return ToPoint(value); }
			public decimal From(Vector point) { return ToValue(point); }
			public void Tap(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
		}

		class ProbeMeter : Meter
		{
			public Vector At(decimal value) { return ToPoint(value); }
			public decimal From(Vector point) { return ToValue(point); }
		}

		class ProbeToggle : Toggle
		{
			public void Tap(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
		}

		static Bitmap Draw(Control c)
		{
			Bitmap b = new Bitmap(c.Width, c.Height);
			c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
			return b;
		}

		/// <summary>
		/// Assumes both bitmaps have the same size; here both come from the same control.
		/// </summary>
		static bool Same(Bitmap a, Bitmap b)
		{
			for (int x = 0; x < a.Width; x++)
				for (int y = 0; y < a.Height; y++)
					if (a.GetPixel(x, y) != b.GetPixel(x, y))
						return false;
			return true;
		}

		/// <summary>Mean x of the pixels in the given colour, -1 when there are none.</summary>
		static double MeanX(Bitmap b, Color color)
		{
			double sum = 0;
			int n = 0;
			for (int x = 0; x < b.Width; x++)
				for (int y = 0; y < b.Height; y++)
					if (b.GetPixel(x, y).ToArgb() == color.ToArgb())
					{
						sum += x;
						n++;
					}
			return n == 0 ? -1 : sum / n;
		}

		[Fact]
		public void EachGaugeDrawsAChangedValue()
		{
			foreach (ValuePresenter gauge in new ValuePresenter[] { new Dial(), new Meter(), new Slider(), new Thermometer(), new Level() })
				using (gauge)
				{
					gauge.Value = 20;
					Bitmap low = Draw(gauge);
					gauge.Value = 80;
					// Passing the type name makes the failing gauge visible in the assert message.
					Assert.False(Same(low, Draw(gauge)), gauge.GetType().Name);
				}

			foreach (SwitchBase sw in new SwitchBase[] { new Toggle(), new GarteTo.InstrumentationPDA.Switch() })
				using (sw)
				{
					Bitmap off = Draw(sw);
					sw.Checked = true;
					Assert.False(Same(off, Draw(sw)), sw.GetType().Name);
				}

			using (DigitalLED led = new DigitalLED())
			{
				led.Text = "1";
				Bitmap one = Draw(led);
				led.Text = "8";
				Assert.False(Same(one, Draw(led)));
			}
		}

		[Fact]
		public void MeterPointerTurnsClockwiseFromLowerLeftToLowerRight()
		{
			using (Meter meter = new Meter())
			{
				meter.PointerColor = Color.Blue;
				meter.Value = 5;
				double low = MeanX(Draw(meter), Color.Blue);
				meter.Value = 95;
				double high = MeanX(Draw(meter), Color.Blue);

				// A 10-pixel margin either side of the middle keeps the test from passing on a
				// pointer near the centre.
				Assert.InRange(low, 0, meter.Width / 2 - 10);
				Assert.InRange(high, meter.Width / 2 + 10, meter.Width);
			}
		}

		[Fact]
		public void MeterCurrentAngleFollowsTheReversedPointer()
		{
			using (Meter meter = new Meter())
			{
				// Reversed by default: Maximum at the start angle 315, Minimum 270 degrees on.
				meter.Value = 10;
				// Value 10 lies nine tenths of the way from Maximum to Minimum on a 0 to 100
				// scale: 270 * 0.9 = 243. The angle is not reduced modulo 360, so 315 + 243 = 558.
				Assert.Equal(315 + 243, meter.CurrentAngle);
				meter.CurrentAngle = 315;
				Assert.Equal(meter.Maximum, meter.Value);
			}
		}

		[Fact]
		public void SliderMapsValuesAlongTheTrackAndClampsTaps()
		{
			using (ProbeSlider slider = new ProbeSlider())
			{
				slider.Minimum = -40;
				slider.Maximum = 60;
				// The track runs from Indent to Width - Indent.
				Assert.Equal(16m, slider.At(-40).X);
				Assert.Equal(184m, slider.At(60).X);
				Assert.Equal(100m, slider.At(10).X);
				Assert.Equal(10m, slider.From(slider.At(10)));

				// Tap at x 100 maps to 10; 199 lies past the track end at 184 and clamps to
				// Maximum, 0 clamps to Minimum.
				slider.Tap(100, 50);
				Assert.Equal(10m, slider.Value);
				slider.Tap(199, 50);
				Assert.Equal(60m, slider.Value);
				slider.Tap(0, 50);
				Assert.Equal(-40m, slider.Value);
				// A set value is clamped the same way as a tap.
				slider.Value = 500;
				Assert.Equal(60m, slider.Value);

				slider.ReverseScale = true;
				// Reversed, Minimum moves to the right end, and ToValue still inverts ToPoint.
				Assert.Equal(184m, slider.At(-40).X);
				Assert.Equal(-40m, slider.From(slider.At(-40)));
			}
		}

		[Fact]
		public void MeterMapsPointsToValuesAndSnapsTheGapToTheNearerEnd()
		{
			using (ProbeMeter meter = new ProbeMeter())
			{
				foreach (decimal v in new decimal[] { 10, 50, 90 })
					Assert.Equal(v, Math.Round(meter.From(meter.At(v)), 6));

				// Centre (100, 100); the gap of the default 270 degree scale is at the bottom,
				// Minimum on its left and Maximum on its right.
				Assert.Equal(meter.Minimum, meter.From(new Vector(96, 110)));
				Assert.Equal(meter.Maximum, meter.From(new Vector(104, 110)));
			}
		}

		[Fact]
		public void ToggleTapOnAHalfSetsChecked()
		{
			using (ProbeToggle toggle = new ProbeToggle())
			{
				// y 20 is in the upper half and sets Checked, y 80 in the lower half clears it;
				// Reverse swaps the halves.
				toggle.Tap(20, 20);
				Assert.True(toggle.Checked);
				toggle.Tap(20, 80);
				Assert.False(toggle.Checked);
				toggle.Reverse = true;
				toggle.Tap(20, 20);
				Assert.False(toggle.Checked);
			}
		}

		[Fact]
		public void DesignConvertersDescribeTheirConstructors()
		{
			Bevel bevel = new Bevel(BevelStyle.DoubleRaised, true, false);
			// Invoke runs the described constructor, so the copy proves the arguments were
			// recovered in the right order.
			Bevel bevelCopy = (Bevel)Describe(bevel).Invoke();
			Assert.Equal(BevelStyle.DoubleRaised, bevelCopy.Style);
			Assert.True(bevelCopy.OutterBorder);
			Assert.False(bevelCopy.InnerBorder);

			// Each argument gets a distinct value, so a swapped pair in the descriptor would fail
			// an assert.
			DigitsDisplay digits = new DigitsDisplay(Color.Red, 30, 4, 15, Color.Maroon, 2, 3);
			DigitsDisplay digitsCopy = (DigitsDisplay)Describe(digits).Invoke();
			Assert.Equal(Color.Red, digitsCopy.ActiveColor);
			Assert.Equal(30, digitsCopy.DigitHeight);
			Assert.Equal(4, digitsCopy.DigitSpace);
			Assert.Equal(15, digitsCopy.DigitWidth);
			Assert.Equal(Color.Maroon, digitsCopy.InactiveColor);
			Assert.Equal(2, digitsCopy.SegmentSpace);
			Assert.Equal(3, digitsCopy.SegmentThickness);

			ColorSection sectionCopy = (ColorSection)Describe(new ColorSection(Color.Yellow, 75)).Invoke();
			Assert.Equal(Color.Yellow, sectionCopy.Color);
			Assert.Equal(75m, sectionCopy.MaximumPercent);
		}

		static InstanceDescriptor Describe(object value)
		{
			TypeConverter converter = TypeDescriptor.GetConverter(value);
			Assert.True(converter.CanConvertTo(typeof(InstanceDescriptor)));
			return (InstanceDescriptor)converter.ConvertTo(value, typeof(InstanceDescriptor));
		}
	}
}
