using System;

namespace GarteTo.Framework.Localization
{
	/// <summary>
	/// Names a class (a data source type, for one) in lists shown to the user: the section and
	/// string of the current language that hold the name, and the default text.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class), ExcludeDocumentation]
	public class LocalizableItemNameAttribute : Attribute
	{
		public LocalizableItemNameAttribute(string sectionName, string stringName, string defaultValue)
		{
		}
	}
}
