/*
 * Stores the section name, string identifier, property name and default value given to the
 * constructor, with no setters to change them later. The TypeConverter attribute links the class
 * to LocalizationBindConverter, and ToString reports only the property name.
 */
using System.ComponentModel;

using GarteTo.Framework.Localization.Design;

namespace GarteTo.Framework.Localization
{
	/// <summary>
	/// Contains localization descriptor.
	/// </summary>
    [TypeConverter( typeof( LocalizationBindConverter ) ), ExcludeDocumentation]
	public class LocalizationBind
	{
		private string sectionName;
		private string stringName;
		private string defaultValue;
		private string propertyName;
		/// <summary>
		/// Note the argument order: propertyName comes before defaultValue here, unlike the field
		/// order.
		/// </summary>
		public LocalizationBind( string sectionName, string stringName, string propertyName, string defaultValue )
		{
			this.sectionName = sectionName;
			this.stringName = stringName;
			this.propertyName = propertyName;
			this.defaultValue = defaultValue;
		}

		public string SectionName
		{
			get{ return sectionName; }
		}

		public string StringName
		{
			get{ return stringName; }
		}

		public string DefaultValue
		{
			get{ return defaultValue; }
		}

		public string ProperyName
		{
			get{ return propertyName; }
		}

		/// <summary>
		/// The property name is the text this object shows wherever it is turned into a string.
		/// </summary>
		public override string ToString()
		{
			return ProperyName;
		}
	}
}
