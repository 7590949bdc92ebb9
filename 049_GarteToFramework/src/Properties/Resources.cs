using System.Drawing;
using System.Globalization;

namespace GarteTo.Framework.Properties
{
	/// <summary>
	/// The images of the framework: the fill-type buttons of the fill editor and the
	/// tool buttons of the expression editor.
	/// </summary>
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		private Resources()
		{
		}

		/// <summary>
		/// Gets the manager of the "GarteTo.Framework.Properties.Resources" resources.
		/// </summary>
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// The manager is created on first use and then kept in the static field.
				if (resourceMan == null)
					resourceMan = new System.Resources.ResourceManager("GarteTo.Framework.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		private static Bitmap GetBitmap(string name)
		{
			// The current UI culture picks the image, with the usual ResourceManager fallback; a
			// name with no entry yields null.
			return (Bitmap)ResourceManager.GetObject(name, CultureInfo.CurrentUICulture);
		}

		internal static Bitmap EmptyFill1
		{
			get { return GetBitmap("EmptyFill1"); }
		}

		internal static Bitmap solidFill
		{
			get { return GetBitmap("solidFill"); }
		}

		internal static Bitmap LinearGradientFill
		{
			get { return GetBitmap("LinearGradientFill"); }
		}

		/// <summary>
		/// The property name must match the resource entry name exactly as spelled.
		/// </summary>
		internal static Bitmap MultiGerdientFill
		{
			get { return GetBitmap("MultiGerdientFill"); }
		}

		internal static Bitmap SphericalFill
		{
			get { return GetBitmap("SphericalFill"); }
		}

		internal static Bitmap HatchFill
		{
			get { return GetBitmap("HatchFill"); }
		}

		internal static Bitmap ConicalFill
		{
			get { return GetBitmap("ConicalFill"); }
		}
		internal static Bitmap Open
		{
			get { return GetBitmap("Open"); }
		}

		internal static Bitmap Save
		{
			get { return GetBitmap("Save"); }
		}

		internal static Bitmap CheckScript
		{
			get { return GetBitmap("CheckScript"); }
		}
	}
}
