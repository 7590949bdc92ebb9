using System.Collections.Generic;
using System.ComponentModel;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Designer.RibbonUI.Localization
{
	/// <summary>
	/// Localizes properties of the ribbon's items, menu items and wrapped values that the
	/// designer builds in code: each added property gets the string of its section and key, or
	/// its default text, when <see cref="Localize"/> runs.
	/// </summary>
	internal class ObjectLocalizer : ILocalize
	{
		/// <summary>
		/// The section of the ribbon's own strings.
		/// </summary>
		private const string RibbonSection = "Reporting.Designer.RibbonUI.RibbonDesignerForm";

		private class Entry
		{
			public object Target;
			public string Section;
			public string Key;
			public string Property;
			public string DefaultValue;
		}

		private List<Entry> entries = new List<Entry>();

		/// <summary>
		/// Adds a property localized with a string of the ribbon's section.
		/// </summary>
		public void Add(object target, string key, string property, string defaultValue)
		{
			Add(target, RibbonSection, key, property, defaultValue, false);
		}

		/// <summary>
		/// Adds a property localized with a string of a section; it is localized at once only when
		/// asked, else with the others at the next <see cref="Localize"/>.
		/// </summary>
		public void Add(object target, string section, string key, string property, string defaultValue, bool localizeNow)
		{
			Entry entry = new Entry();
			entry.Target = target;
			entry.Section = section;
			entry.Key = key;
			entry.Property = property;
			entry.DefaultValue = defaultValue;
			entries.Add(entry);
			if (localizeNow)
				Localize(entry);
		}

		public void Localize()
		{
			foreach (Entry entry in entries.ToArray())
				Localize(entry);
		}

		private static void Localize(Entry entry)
		{
			PropertyDescriptor property = TypeDescriptor.GetProperties(entry.Target)[entry.Property];
			if (property != null && !property.IsReadOnly)
				property.SetValue(entry.Target, Language.CurrentLanguage.GetString(entry.Section, entry.Key, entry.DefaultValue));
		}
	}
}
