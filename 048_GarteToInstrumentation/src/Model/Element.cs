using System.ComponentModel;
using GarteTo.Framework.Serialization;

namespace GarteTo.Instrumentation.Model
{
	/// <summary>
	/// A part of an instrument. It paints itself in the instrument's coordinates (the internal
	/// unit, 1/300 inch) and is found by its name.
	/// </summary>
	public abstract class Element : GarteTo.Framework.Model.Implementation.Element
	{
		private string name = string.Empty;

		/// <summary>
		/// Gets or sets the name by which the instrument finds the element.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		public string Name
		{
			get { return name; }
			set { name = value == null ? string.Empty : value; }
		}
	}
}
