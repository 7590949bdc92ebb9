using System;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// Names on a data source type the <see cref="IAccessibilityManager"/> that tells whether the
	/// type can be used on this machine.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class AccessibilityManagerAttribute : Attribute
	{
		public AccessibilityManagerAttribute(Type managerType)
		{
		}
	}
}
