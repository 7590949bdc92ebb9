using System;

namespace GarteTo.Framework.Licensing
{
	/// <summary>
	/// Names the licence option a component needs.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class LicenseOptionAttribute : Attribute
	{
		private string option;

		/// <summary>
		/// Initializes a new instance of the <see cref="LicenseOptionAttribute"/> class.
		/// </summary>
		/// <param name="option">The name of the licence option.</param>
		public LicenseOptionAttribute(string option)
		{
			this.option = option;
		}

		/// <summary>
		/// Gets the name of the licence option.
		/// </summary>
		public string Option
		{
			get { return option; }
		}
	}
}
