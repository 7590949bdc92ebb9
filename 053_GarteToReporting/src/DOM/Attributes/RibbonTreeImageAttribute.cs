/*
 * Attaches a ribbon tree icon to a control type, read by reflection from a static non-public Image
 * property when the attribute is built. GetImage(Type) tries the attribute on the type itself,
 * then an inherited one, then the framework toolbox image; it keeps no cache, so each call repeats
 * the reflection.
 */
using System;
using System.Drawing;
using System.Reflection;

namespace GarteTo.Reporting.DOM.Attributes
{
	public class RibbonTreeImageAttribute : Attribute
	{
		private Image ribbonIcon;
		private Type resourceContainer;

		/// <summary>
		/// Defaults to the RibbonResources class in the designer's ribbon namespace, so only the
		/// icon name is given.
		/// </summary>
		internal RibbonTreeImageAttribute(string iconName)
		{
			resourceContainer = typeof(GarteTo.Reporting.Designer.RibbonUI.RibbonResources);
			ribbonIcon = resourceContainer.GetProperty(iconName, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null) as Image;
		}

		public RibbonTreeImageAttribute(string iconName, Type imageContainer)
		{
			resourceContainer = imageContainer;
			ribbonIcon = imageContainer.GetProperty(iconName, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null) as Image;
		}
				
		public static Image GetImage(Type controlType)
		{
			Image img = null;
			img = GetImage(controlType, false);
			if (img == null)				
				img = GetImage(controlType, true);			
			if (img == null)
				img = GarteTo.Framework.Drawing.ToolboxImageAttribute.GetImage(controlType, GarteTo.Framework.Drawing.ToolButtonsDisplayMode.Small);
			return img;
		}

		public static Image GetImage(Type controlType, bool inherit)
		{
			Image img = null;
			object[] attribs = controlType.GetCustomAttributes(typeof(RibbonTreeImageAttribute), inherit);
			if (attribs.Length > 0)
			{
				RibbonTreeImageAttribute ribbonAttrib = attribs[0] as RibbonTreeImageAttribute;
				if (ribbonAttrib != null)
					img = ribbonAttrib.ribbonIcon;
			}
			else
				GarteTo.Framework.Drawing.ToolboxImageAttribute.GetImage(controlType, GarteTo.Framework.Drawing.ToolButtonsDisplayMode.Small);

			return img;
		}
	}
}
