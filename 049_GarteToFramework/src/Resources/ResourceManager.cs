using System.Globalization;

namespace GarteTo.Framework.Resources
{
	/// <summary>
	/// Looks up the framework's own images by name (the fallback of <see cref="Drawing.ToolboxImageAttribute"/>).
	/// </summary>
	internal static class ResourceManager
	{
		/// <summary>
		/// Gets the resource of the framework with the name, or null.
		/// </summary>
		public static object GetObject(string name, CultureInfo culture)
		{
			return Properties.Resources.ResourceManager.GetObject(name, culture);
		}
	}
}
