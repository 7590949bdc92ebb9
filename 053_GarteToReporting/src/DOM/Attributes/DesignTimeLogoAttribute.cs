/*
 * Attaches a design-time logo to a control type, read by reflection from a static non-public Image
 * property when the attribute is built. GetImage(Type) tries the attribute on the type itself,
 * then an inherited one, then the framework toolbox image, and caches the outcome per type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace GarteTo.Reporting.DOM.Attributes
{
	public class DesignTimeLogoAttribute : Attribute
	{
		private Image controlLogo;
		private Type resourceContainer;

		/// <summary>
		/// Reads from the reporting assembly's Resources class; a name with no such property makes
		/// GetProperty return null, and the constructor then throws.
		/// </summary>
		internal DesignTimeLogoAttribute(string iconName)
		{
			resourceContainer = typeof(GarteTo.Reporting.Properties.Resources);
			controlLogo = resourceContainer.GetProperty(iconName, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null) as Image;
		}

		public DesignTimeLogoAttribute(string iconName, Type imageContainer)
		{
			resourceContainer = imageContainer;
			controlLogo = imageContainer.GetProperty(iconName, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null) as Image;
		}

		static Dictionary<Type, Image> cache = new Dictionary<Type, Image>();

		/// <summary>
		/// A null result is cached as well, so that type is not searched again.
		/// </summary>
		public static Image GetImage(Type controlType)
		{
			if (cache.ContainsKey(controlType))
				return cache[controlType];
			Image img = null;
			img = GetImage(controlType, false);
			if (img == null)
				img = GetImage(controlType, true);
			if (img == null)
				img = GarteTo.Framework.Drawing.ToolboxImageAttribute.GetImage(controlType, GarteTo.Framework.Drawing.ToolButtonsDisplayMode.Small);			
			cache.Add(controlType, img);
			return img;
		}

		/// <summary>
		/// Returns the logo of the first attribute found, or null when none matches.
		/// </summary>
		public static Image GetImage(Type controlType, bool inherit)
		{
			Image img = null;
			object[] attribs = controlType.GetCustomAttributes(typeof(DesignTimeLogoAttribute), inherit);
			if (attribs.Length > 0)
			{
				DesignTimeLogoAttribute logoAttrib = attribs[0] as DesignTimeLogoAttribute;
				if (logoAttrib != null)
					img = logoAttrib.controlLogo;
			}
			else
				GarteTo.Framework.Drawing.ToolboxImageAttribute.GetImage(controlType, GarteTo.Framework.Drawing.ToolButtonsDisplayMode.Small);

			return img;			
		}		
	}
}
