using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// This is a control which shows its text with segment digits.
	/// <example>
	/// GarteTo.InstrumentationPDA.DLL</example>
	/// </summary>		
	[ToolboxBitmap(typeof(DigitalLED))]
	public class DigitalLED : Widget
	{
		#region Properties

		/// <summary>
		/// A DigitsDisplay instance is created for each control; setting Digits replaces it.
		/// </summary>
		private DigitsDisplay digits = new DigitsDisplay();
		/// <summary>
		/// This properties controls the form of the digits.
		/// </summary>
		[Description("Segment digits"),
		Category("Appearance")]
		public DigitsDisplay Digits
		{
			get
			{
				return digits;
			}
			set
			{
				digits = value;
				// A new Digits instance changes the static layer, so the static layer is redrawn.
				InvalidateStatic();
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Sets the initial parameters 
		/// </summary>
		public DigitalLED()
		{
			BackColor = Color.Black;
			// All ten digits are shown by default, so the segment form can be seen in the
			// designer.
			Text = "0123456789";
		}

		#endregion

		#region Methods
		/// <summary>
		/// This method redraws the control when the text changes
		/// </summary>
		/// <param name="e">Event data</param>
		protected override void OnTextChanged(EventArgs e)
		{
			// The text is drawn in the dynamic layer, so a plain Invalidate is enough and the
			// static layer is kept.
			Invalidate();
			base.OnTextChanged(e);
		}

		/// <summary>
		/// This method draws a changing part of graphics
		/// </summary>
		/// <param name="g">Defines a graphic device(screen)</param>
		protected override void DrawDynamic(Graphics g)
		{
			Rectangle r = WorkRectangle;
			base.DrawDynamic(g);
			// Digits start 5 pixels from the left and are centred vertically. Example: height 40
			// and DigitHeight 20 give a top of r.Top + 10.
			Point point = new Point(r.Left + 5, r.Top + r.Height / 2 - digits.DigitHeight / 2);
			digits.PaintString(g, point, Text);
		}
		#endregion

		/// <summary>
		/// Gets default control size
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				return new Size(200, 40);
			}
		}
	}
}
