using System;

namespace GarteTo.Reporting
{
	/// <summary>
	/// Informaci´ o o versi´ o dll.
	/// </summary>
	/// <remarks>
	/// Informaci´ o o versi´ o dll.
	/// </remarks>
	public class VersionInfo
	{
		/// <summary>
		/// Versi´ o dll.
		/// </summary>
		public const string Version="2.0.4.0";
	}
}
