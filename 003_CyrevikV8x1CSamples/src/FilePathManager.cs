namespace Cyrevik.V8x1C.Samples {
	using System;
	using System.IO;
	using System.Reflection;

	/// <summary>
	///   Менеджер путей.
	/// </summary>
	public static class FilePathManager {
		// Название производителя.
		private const string Manufacturer = "Cyrevik";

		#region Properties

		/// <summary>
		///   Возвращает путь к папке с данными Cyrevik.
		/// </summary>
		public static string CyrevikDataPath {
			get {
				// Data shared by all users, placed under the manufacturer's folder.
				return Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Manufacturer);
			}
		}

		/// <summary>
		///   Возвращает путь к папке с данными продукта.
		/// </summary>
		public static string ProductDataPath {
			get {
				return Path.Combine(CyrevikDataPath, ProductName);
			}
		}

		/// <summary>
		///   Возвращает имя продукта.
		/// </summary>
		private static string ProductName {
			get {
				// Requires AssemblyProductAttribute on the executing assembly; without it indexing
				// [0] throws IndexOutOfRangeException.
				AssemblyProductAttribute product = (AssemblyProductAttribute)Assembly.GetExecutingAssembly()
					.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0];
				return product.Product;
			}
		}

		#endregion
	}
}
