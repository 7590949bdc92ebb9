using System;
using System.Collections.Generic;

namespace GarteTo.Framework.Localization
{
	/// <summary>
	/// A set of localization files that strings are looked up in. The static
	/// <see cref="CurrentLanguage"/> is the language the program shows; <see cref="DefaultLanguage"/>
	/// is the language the program was written in.
	/// </summary>
	public class Language : ILanguage
	{
		private static Language defaultLanguage = new Language();
		private static Language currentLanguage = defaultLanguage;
		private static bool localizeProperties = true;

		/// <summary>
		/// Files searched in the order they were added.
		/// </summary>
		private List<LocalizationFile> files = new List<LocalizationFile>();

		/// <summary>
		/// The file searched after all the others.
		/// </summary>
		private LocalizationFile defaultLocalizationFile;

		/// <summary>
		/// Occurs when <see cref="CurrentLanguage"/> is replaced.
		/// </summary>
		public static event EventHandler CurrentLangugeChanged;

		/// <summary>
		/// Occurs when <see cref="LocalizeProperties"/> changes.
		/// </summary>
		public static event EventHandler LocalizePropertiesChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="Language"/> class with no files, so every
		/// lookup gives its default value.
		/// </summary>
		public Language()
		{
		}

		/// <summary>
		/// Gets or sets the language the program shows.
		/// </summary>
		public static Language CurrentLanguage
		{
			get { return currentLanguage; }
			set
			{
				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");
				if (currentLanguage != value)
				{
					currentLanguage = value;
					if (CurrentLangugeChanged != null)
						CurrentLangugeChanged(null, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets the language the program was written in.
		/// </summary>
		public static Language DefaultLanguage
		{
			get { return defaultLanguage; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether property names and descriptions are shown localized.
		/// </summary>
		public static bool LocalizeProperties
		{
			get { return localizeProperties; }
			set
			{
				if (localizeProperties != value)
				{
					localizeProperties = value;
					if (LocalizePropertiesChanged != null)
						LocalizePropertiesChanged(null, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Adds a file to search; files added earlier win.
		/// </summary>
		public void AddLocalizationFile(LocalizationFile file)
		{
			if (file == null)
				throw ExceptionBuilder.ArgumentNull("file");
			files.Add(file);
		}

		/// <summary>
		/// Sets the file searched when none of the added files holds a string.
		/// </summary>
		public void SetDefaultLocalizationFile(LocalizationFile defaultLocalizationFile)
		{
			this.defaultLocalizationFile = defaultLocalizationFile;
		}

		/// <summary>
		/// Determines whether one of the files holds the string.
		/// </summary>
		public bool HasString(string sectionName, string stringName)
		{
			foreach (LocalizationFile file in files)
				if (file.HasString(sectionName, stringName))
					return true;
			return defaultLocalizationFile != null && defaultLocalizationFile.HasString(sectionName, stringName);
		}

		/// <summary>
		/// Gets the string from the first file that holds it, or <paramref name="defaultValue"/>.
		/// </summary>
		public string GetString(string sectionName, string stringName, string defaultValue)
		{
			foreach (LocalizationFile file in files)
				if (file.HasString(sectionName, stringName))
					return file.GetString(sectionName, stringName, defaultValue);
			if (defaultLocalizationFile != null)
				return defaultLocalizationFile.GetString(sectionName, stringName, defaultValue);
			return defaultValue;
		}

		/// <summary>
		/// Gets the string as <see cref="GetString(string, string, string)"/> does and formats it with the arguments.
		/// </summary>
		public string GetString(string sectionName, string stringName, string defaultValue, params object[] prms)
		{
			return string.Format(GetString(sectionName, stringName, defaultValue), prms);
		}
	}
}
