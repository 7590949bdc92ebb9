using System;
using System.Reflection;

namespace GarteTo.Reporting
{
	/// <summary>
	/// The product information the reporting assembly carries: its version and the copyright
	/// of its assembly attributes.
	/// </summary>
	public static class AboutProduct
	{
		/// <summary>
		/// Gets the version of the reporting assembly.
		/// </summary>
		public static Version Version
		{
			get { return typeof(AboutProduct).Assembly.GetName().Version; }
		}

		/// <summary>
		/// Gets the copyright line: the assembly's copyright attribute and its version.
		/// </summary>
		public static string Copyright
		{
			get
			{
				AssemblyCopyrightAttribute attribute = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(
					typeof(AboutProduct).Assembly, typeof(AssemblyCopyrightAttribute));
				string copyright = attribute != null ? attribute.Copyright : string.Empty;
				return (copyright + " " + Version).Trim();
			}
		}
	}
}
