using System.IO;

namespace Cyrevik.V8x1C.Samples.License
{
	/// <summary>
	/// Источник ключа лицензии
	/// </summary>
	static class LicenseKeySource
	{
		public static string LicenseKeyFilePath
		{
			get
			{
				return Path.Combine(FilePathManager.ProductDataPath, "License.lic");
			}
		}
		/// <summary>
		/// Чтение ключа лицензии
		/// </summary>
		public static string ReadLicenseKey()
		{
			// A missing file reads as an empty string, never null.
			if(!File.Exists(LicenseKeyFilePath))
				return string.Empty;

			return File.ReadAllText(LicenseKeyFilePath);
		}

		/// <summary>
		/// Запись ключа лицензии
		/// </summary>
		public static void WriteLicenseKey(string key)
		{
			string dir = Path.GetDirectoryName(LicenseKeyFilePath);
			// On first install the product folder may not exist yet; nested folders are created
			// too.
			if(!Directory.Exists(dir))
				Directory.CreateDirectory(dir);

			File.WriteAllText(LicenseKeyFilePath, key);
		}
	}
}
