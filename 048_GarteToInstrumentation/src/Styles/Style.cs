using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;

namespace GarteTo.Instrumentation.Styles
{
	/// <summary>
	/// A named fill and line that the designer offers for an instrument's elements.
	/// </summary>
	public class Style
	{
		private string name = string.Empty;
		private Fill fill;
		private Stroke stroke;

		public Style()
		{
		}

		public Style(string name, Fill fill, Stroke stroke)
		{
			this.name = name;
			this.fill = fill;
			this.stroke = stroke;
		}

		[XSerializable]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[XSerializable]
		public Fill Fill
		{
			get { return fill; }
			set { fill = value; }
		}

		[XSerializable]
		public Stroke Stroke
		{
			get { return stroke; }
			set { stroke = value; }
		}
	}
}
