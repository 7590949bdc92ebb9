using System;
using System.Drawing;

namespace GarteTo.Framework.Drawing.QRBarCode.LinearMatrix.EAN
{
	/// <summary>
	/// One module of a barcode matrix: its colour, whether it belongs to a function pattern, and
	/// whether it is still free for data (Clear).
	/// </summary>
	internal class BarContent : ICloneable
	{
		private Color colorBar;
		private bool functional;
		private bool clear = true;

		public BarContent(Color colorBar)
		{
			this.colorBar = colorBar;
		}

		public Color ColorBar
		{
			get { return colorBar; }
			set { colorBar = value; }
		}

		public bool Functional
		{
			get { return functional; }
			set { functional = value; }
		}

		public bool Clear
		{
			get { return clear; }
			set { clear = value; }
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
