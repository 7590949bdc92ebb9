/*
 * Attribute for enums that holds a section name, which is given at construction and can be
 * replaced later through SectionName.
 */
using System;


namespace GarteTo.Framework.Localization
{
	[AttributeUsage(AttributeTargets.Enum), ExcludeDocumentation]
	public class LocalizationSectionNameAttribute : Attribute 
	{
		public LocalizationSectionNameAttribute(string sectionName)
		{
			this.sectionName = sectionName;
		}

		private string sectionName;

		public string SectionName
		{
			get{return sectionName;}
			set{sectionName = value;}
		}
	}
}
