using System;

namespace GarteTo.Framework
{
	/// <summary>
	/// Gives the position of a property among the properties shown to the user.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyOrderAttribute : Attribute
	{
		private int order;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyOrderAttribute"/> class.
		/// </summary>
		/// <param name="order">The position of the property; lower comes first.</param>
		public PropertyOrderAttribute(int order)
		{
			this.order = order;
		}

		/// <summary>
		/// Gets the position of the property.
		/// </summary>
		public int Order
		{
			get { return order; }
		}
	}
}
