using System.Configuration;

namespace GarteTo.Reporting.Export.Pdf
{
	/// <summary>
	/// The CustomFontFactory section of the configuration (in the GarteTo.Reporting.Export.Pdf
	/// section group): with fileMode on, the fonts of the listed folders are embedded before the
	/// installed ones.
	/// <code>
	/// &lt;CustomFontFactory fileMode="true"&gt;
	///   &lt;fontFolders&gt;&lt;add virtualPath="~/Fonts" includeSubfolders="true" /&gt;&lt;/fontFolders&gt;
	/// &lt;/CustomFontFactory&gt;
	/// </code>
	/// </summary>
	public class FontFactoryConfigurationSection : ConfigurationSection
	{
		/// <summary>
		/// Gets or sets whether the fonts are taken from the files of the font folders.
		/// </summary>
		[ConfigurationProperty("fileMode", DefaultValue = false)]
		public bool FileMode
		{
			get { return (bool)this["fileMode"]; }
			set { this["fileMode"] = value; }
		}

		/// <summary>
		/// Gets the font folders.
		/// </summary>
		[ConfigurationProperty("fontFolders")]
		[ConfigurationCollection(typeof(FolderConfigurationElement))]
		public FolderConfigurationElementCollection FontFolders
		{
			get { return (FolderConfigurationElementCollection)this["fontFolders"]; }
		}
	}

	/// <summary>
	/// A font folder of the CustomFontFactory section, by its virtual path.
	/// </summary>
	public class FolderConfigurationElement : ConfigurationElement
	{
		/// <summary>
		/// Gets or sets the virtual path of the folder, such as ~/Fonts.
		/// </summary>
		[ConfigurationProperty("virtualPath", IsKey = true, IsRequired = true)]
		public string VirtualPath
		{
			get { return (string)this["virtualPath"]; }
			set { this["virtualPath"] = value; }
		}

		/// <summary>
		/// Gets or sets whether the fonts of the subfolders are taken too.
		/// </summary>
		[ConfigurationProperty("includeSubfolders", DefaultValue = false)]
		public bool IncludeSubfolders
		{
			get { return (bool)this["includeSubfolders"]; }
			set { this["includeSubfolders"] = value; }
		}
	}

	/// <summary>
	/// The font folders of the CustomFontFactory section.
	/// </summary>
	public class FolderConfigurationElementCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new FolderConfigurationElement();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((FolderConfigurationElement)element).VirtualPath;
		}
	}
}
