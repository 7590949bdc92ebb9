using System.Collections.Generic;
using System.IO;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	/// <summary>
	/// A library of pivot table style sets kept as style sheet files (*.rss) in a folder, one file
	/// per set, named after its title.
	/// </summary>
	public class FolderPivotTableStyleLibrary : PivotTableStylesLibrary
	{
		private string folder;

		public FolderPivotTableStyleLibrary(string folder)
		{
			this.folder = folder;
		}

		/// <summary>
		/// Sets can be added unless the folder is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return Directory.Exists(folder) && (new DirectoryInfo(folder).Attributes & FileAttributes.ReadOnly) != 0; }
		}

		protected override void Load(List<StyleSheet> list)
		{
			if (!Directory.Exists(folder))
				return;
			string[] files = Directory.GetFiles(folder, "*." + StyleSheet.StyleSheetExt);
			System.Array.Sort(files);
			foreach (string file in files)
				list.Add((StyleSheet)XSerializationManager.Read(file));
		}

		protected override void Save(StyleSheet styleSheet)
		{
			Directory.CreateDirectory(folder);
			string name = styleSheet.Title;
			foreach (char c in Path.GetInvalidFileNameChars())
				name = name.Replace(c, '_');
			XSerializationManager.Write(styleSheet, Path.Combine(folder, name + "." + StyleSheet.StyleSheetExt));
		}
	}
}
