/*
 * Owns inventory.xml in the installer's folder and the InventoryRoot loaded from it. The
 * constructor loads the file, or writes an empty one if it is absent. Sync and the flag methods
 * change only the in-memory copy until Save rewrites the file, and Delete removes it.
 */
namespace GarteTo.SSRS10Extension.Installer
{
	using System.Collections.Generic;
	using System.IO;
	using System.Xml.Serialization;

	public class InventoryWatcher
	{
		#region Construct

		public InventoryWatcher(string assemblyPath)
		{
			AssemblyPath = assemblyPath;
			Initialize();
		}

		#endregion

		#region Public Properties

		public string AssemblyPath { get; set; }

		#endregion

		public void Sync(List<RsItem> rsItems)
		{
			_inventory.Sync(rsItems);
		}

		public void Save()
		{
			Serialize(Path.Combine(AssemblyPath, "inventory.xml"), _inventory);
		}

		public void SetInstallFlag(RsItem rsItem)
		{
			_inventory.SetInstallFlag(rsItem);
		}

		public void SetUninstallFlag(RsItem rsItem)
		{
			_inventory.SetUninstallFlag(rsItem);
		}

		#region Private Methods

		private InventoryRoot _inventory;

		private void Initialize()
		{
			string path = Path.Combine(AssemblyPath, "inventory.xml");

			if (!File.Exists(path))
			{
				_inventory = new InventoryRoot();
				Serialize(path, _inventory);
				return;
			}
			// Deserialize disposes this stream through its using block.
			_inventory = Deserialize(new FileStream(path, FileMode.Open, FileAccess.Read));
		}

		private void Serialize(string filename, InventoryRoot inventory)
		{
			XmlSerializer serializer = new XmlSerializer(typeof (InventoryRoot));

			// The old file is deleted first because FileMode.CreateNew throws when the file
			// exists.
			if (File.Exists(filename))
			{
				File.Delete(filename);
			}

			using (Stream stream = new FileStream(filename, FileMode.CreateNew, FileAccess.Write))
			{
				serializer.Serialize(stream, inventory);
			}
		}

		private InventoryRoot Deserialize(Stream stream)
		{
			using (stream)
			{
				XmlSerializer serializer = new XmlSerializer(typeof (InventoryRoot));

				return (InventoryRoot) serializer.Deserialize(stream);
			}
		}

		/// <summary>
		/// Errors are swallowed, so uninstall goes on even if the file is locked or cannot be
		/// removed.
		/// </summary>
		public void Delete()
		{
			string filename = Path.Combine(AssemblyPath, "inventory.xml");

			try
			{
				if (File.Exists(filename))
				{
					File.Delete(filename);
				}
			}
			catch { }
		}

		#endregion
	}
}
