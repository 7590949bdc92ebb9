using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Renderers.Gdi;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A box that shows an instrument (a gauge made in the instrument designer) stretched over its
	/// content.
	/// </summary>
	public class Widget : Box
	{
		private Instrument instrument = new Instrument();

		/// <summary>
		/// Gets or sets the instrument shown.
		/// </summary>
		[XSerializable]
		[Category("Data")]
		public Instrument Instrument
		{
			get { return instrument; }
			set { instrument = value; }
		}

		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			((Widget)production).instrument = instrument;
		}

		protected override void PaintContent(PaintArguments args, RectangleF rect)
		{
			if (instrument != null)
				GdiRenderer.Paint(instrument, args.Graphics, GetContentRectangle(rect));
		}
	}
}
