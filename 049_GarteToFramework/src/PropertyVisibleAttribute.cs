using System;

namespace GarteTo.Framework
{
	/// <summary>
	/// Tells whether a property is shown to the user.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyVisibleAttribute : Attribute
	{
		private bool _visible;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyVisibleAttribute"/> class.
		/// </summary>
		/// <param name="visible">True when the property is shown.</param>
		public PropertyVisibleAttribute(bool visible)
		{
			_visible = visible;
		}

		/// <summary>
		/// Gets a value indicating whether the property is shown.
		/// </summary>
		public bool Visible
		{
			get { return _visible; }
		}
	}
}
