using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.InstrumentationPDA.Mathematics;

namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// Base class for controls that show a value between Minimum and Maximum.
	/// A subclass maps a value to a point of the control and a point back to a value,
	/// so a touch on the control sets the value.
	/// </summary>
	[DefaultProperty("Value")]
	public abstract class ValuePresenter : Widget
	{
		#region Properties

		private decimal minimum = 0;
		/// <summary>
		/// Value at the start of the scale.
		/// </summary>
		[Category("Behavior"),
		DefaultValue(typeof(decimal), "0"),
		Description("Value at the start of the scale")]
		public decimal Minimum
		{
			get
			{
				return minimum;
			}
			set
			{
				if (minimum != value)
				{
					minimum = value;
					// The scale labels are drawn in the static layer.
					InvalidateStatic();
				}
			}
		}

		private decimal maximum = 100;
		/// <summary>
		/// Value at the end of the scale.
		/// </summary>
		[Category("Behavior"),
		DefaultValue(typeof(decimal), "100"),
		Description("Value at the end of the scale")]
		public decimal Maximum
		{
			get
			{
				return maximum;
			}
			set
			{
				if (maximum != value)
				{
					maximum = value;
					InvalidateStatic();
				}
			}
		}

		private decimal _value = 0;
		/// <summary>
		/// Current value. A value outside Minimum..Maximum is set to the nearer bound.
		/// </summary>
		[Category("Behavior"),
		DefaultValue(typeof(decimal), "0"),
		Description("Current value")]
		public decimal Value
		{
			get
			{
				return _value;
			}
			set
			{
				if (value < minimum)
					value = minimum;
				if (value > maximum)
					value = maximum;

				if (_value != value)
				{
					_value = value;
					// The value is drawn in the dynamic layer only.
					Invalidate();
				}
			}
		}

		private string format = "0";
		/// <summary>
		/// Format string of the values shown on the scale and of the current value.
		/// </summary>
		[Category("Appearance"),
		DefaultValue("0"),
		Description("Format string of the values")]
		public string Format
		{
			get
			{
				return format;
			}
			set
			{
				if (format != value)
				{
					format = value;
					InvalidateStatic();
				}
			}
		}

		#endregion

		#region Value mapping

		/// <summary>
		/// Returns the value as text in the Format.
		/// </summary>
		protected string FormatValue(decimal value)
		{
			return value.ToString(format);
		}

		/// <summary>
		/// Converts a value to its fraction of the scale: Minimum gives 0, Maximum gives 1.
		/// </summary>
		protected decimal ValueToPercent(decimal value)
		{
			return (value - minimum) / (maximum - minimum);
		}

		/// <summary>
		/// Converts a fraction of the scale (0..1) to a value.
		/// </summary>
		protected decimal PercentToValue(decimal percent)
		{
			return minimum + (maximum - minimum) * percent;
		}

		/// <summary>
		/// Returns the point of the control that shows the value.
		/// </summary>
		protected abstract Vector ToPoint(decimal value);

		/// <summary>
		/// Returns the value shown at a point of the control.
		/// </summary>
		protected abstract decimal ToValue(Vector v);

		#endregion

		#region Protected methods

		/// <summary>
		/// A tap sets the value shown at the tapped point.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			if (mevent.Button == MouseButtons.Left)
			{
				this.Value = ToValue(new Vector(mevent.X, mevent.Y));
			}
			base.OnMouseDown(mevent);
		}

		/// <summary>
		/// Dragging after a tap moves the value with the pointer.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (Capture)
			{
				this.Value = ToValue(new Vector(e.X, e.Y));
			}
			base.OnMouseMove(e);
		}

		#endregion
	}
}
