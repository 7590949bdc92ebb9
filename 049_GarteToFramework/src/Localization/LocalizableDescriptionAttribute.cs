using System;
using System.ComponentModel;

namespace GarteTo.Framework.Localization
{
    /// <summary>
    /// Description is resolved on each read through the current language, so a language switch
    /// shows up without re-creating the attribute; the base stores only the fallback text.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property ), ExcludeDocumentation]
	public class LocalizableDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		private string sectionName;
		private string stringName;

		public LocalizableDescriptionAttribute(string sectionName, string stringName, string defaultValue) : base( defaultValue ) 
		{
			this.sectionName = sectionName;
			this.stringName = stringName;
		}

		/// <summary>
		/// Gets the section name with string resource.
		/// </summary>
		public string SectionName
		{
			get{ return sectionName; }
		}

		/// <summary>
		/// Gest the string identifier.
		/// </summary>
		public string StringName
		{
			get{ return stringName; }
		}

		/// <summary>
		/// Gets the default value.
		/// </summary>
		public string DefaultValue
		{
			get{ return DescriptionValue; }
		}

		/// <summary>
		/// Returns localized string if it exists in current language, otherwise default string.
		/// </summary>
		public override string Description
		{
			get
			{
				// A missing section or string yields DefaultValue, so a property always has some
				// description.
				return Language.CurrentLanguage.GetString( SectionName, StringName, DefaultValue );
			}
		}

	}
}
